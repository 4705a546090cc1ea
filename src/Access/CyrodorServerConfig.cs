using com.cyrodor.Access.UI.Commons;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The app build's configuration that the agreement pages read their button styles from
    /// (used by AgreementPage and AgreementPopupPage): one shared instance holding the build's
    /// common constants.
    /// </summary>
    public class CyrodorServerConfig
    {
        private static CyrodorServerConfig instance;

        public static CyrodorServerConfig Instance
        {
            get
            {
                return instance ?? (instance = new CyrodorServerConfig());
            }
        }

        private ICommonConstant iCommonConstant;

        public ICommonConstant CommonConstant
        {
            get
            {
                return iCommonConstant ?? (iCommonConstant = new CommonConstant());
            }
        }
    }
}
