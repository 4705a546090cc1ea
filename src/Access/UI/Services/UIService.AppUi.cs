using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages.Passcode;

namespace com.cyrodor.Access.UI.Services
{
    // UIService is the app's IAppUi (the UI SessionState hands the managers; the App sets it at
    // its start): its members match the interface but for the three checks below, whose pages
    // answer with their own results; these give the managers the AuthResult the interface asks.
    public partial class UIService : IAppUi
    {
        async Task<AuthResult> IAppUi.ChangePassCode()
        {
            return toAuthResult(await ChangePassCode());
        }

        async Task<AuthResult> IAppUi.CheckPasscode(BuildingAccess ba, Reader reader, bool forceFingerPrint)
        {
            return toAuthResult(await CheckPasscode(ba, reader, forceFingerPrint));
        }

        async Task<AuthResult> IAppUi.CheckBioAuth(BuildingAccess ba)
        {
            return (await CheckBioAuth(ba))?.AccessRuleResult?.Response ?? AuthResult.Cancelled;
        }

        private static AuthResult toAuthResult(Response response)
        {
            switch (response)
            {
                case Response.Verified:
                    return AuthResult.Success;
                case Response.Locked:
                    return AuthResult.LockedOut;
                case Response.Timeout:
                    return AuthResult.Timeout;
                default:
                    return AuthResult.Cancelled;
            }
        }
    }
}
