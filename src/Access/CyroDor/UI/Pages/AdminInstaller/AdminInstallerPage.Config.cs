using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class AdminInstallerPage
    {
        /// <summary>
        /// Leaves configuration mode: an LF session the context still holds is ended (told whether
        /// the run was cancelled), the app is no longer busy and its authentication mode is applied
        /// again.
        /// </summary>
        private async Task<bool> stopConfig(object lfContext, CancellationToken cancellationToken)
        {
            try
            {
                if (lfContext is LfRequestContext requestContext)
                {
                    await ReaderSessionHelper.EndLF(requestContext, cancellationToken.IsCancellationRequested);
                }
            }
            finally
            {
                Scenario.geteBl().setIsBusy(false);
                await AppManager.GetInstance().ApplyState();
            }
            return true;
        }
    }
}
