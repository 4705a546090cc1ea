using AccessUtilities;
using com.cyrodor.Access.UI.Commons;
using com.cyrodor.Access.UI.Commons.CompanyCell;
using com.cyrodor.Access.UI.Commons.CompanyPage;

namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// The actions the sign-in pages take from the app: the company page and cell helpers of
    /// CommonManager, and the app's UI (the IAppUi the session state holds) for action sheets.
    /// </summary>
    public static class CyroDorUI
    {
        public static Actions CurrentActions { get; } = new Actions();

        public class Actions
        {
            private readonly ICommonManager iCommonManager = new CommonManager();

            public ICompanyPageAction CompanyPageAction => iCommonManager.CompanyPageAction;

            public ICompanyCellAction CompanyCellAction => iCommonManager.CompanyCellAction;

            public IAppUi App => SessionState.GetInstance().GetPrimaryCredentials();
        }
    }
}
