using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.BL.Managers;
using Platform;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the sign-in page that its pieces Sso, Animation and OtpFlow use and none of them
    /// declares.
    /// </summary>
    public partial class CredentialPage
    {
        // The row of wallet labels above the centre part (Initialize creates it; the initial
        // animation shows it).
        protected View walletLabelStack;

        // The account service of the SDK: OTP requests, one-time code and e-mail sign-in.
        protected global::Access.Sdk.IAccountService authService => global::Access.Sdk.ServiceLocator.get<global::Access.Sdk.IAccountService>();

        /// <summary>
        /// The OAuth manager of the organisation sign-in: the redirect address of the browser
        /// sign-in and the check of the server address.
        /// </summary>
        protected AuthenticateManager getOrgGenericOAuthMgr()
        {
            return ManagerRegistry.Authentication;
        }

        /// <summary>
        /// The page's content is refreshed as on every appearance.
        /// </summary>
        Task refreshContent()
        {
            return base.doAppearing();
        }

        /// <summary>
        /// Once the centre part is back in place the keyboard comes up on the e-mail or phone
        /// entry.
        /// </summary>
        void keyboardWillAppeared()
        {
            if (iEmailPhoneEntry != null && iEmailPhoneEntry.IsVisible)
            {
                iEmailPhoneEntry.Focus();
            }
        }

        /// <summary>
        /// The failed sign-in attempts the server reported for the identity being signed in
        /// (kept on its stored account); -1 when the lookup fails.
        /// </summary>
        Task<int> GetAttemptCountByEmailAsync(CancellationTokenSource cts)
        {
            return getAttemptCount(currentIdentity, cts.Token);
        }

        Task<int> GetAttemptCountByPhoneAsync(CancellationTokenSource cts)
        {
            return getAttemptCount(currentIdentity, cts.Token);
        }

        async Task<int> getAttemptCount(string identity, CancellationToken cancellationToken)
        {
            try
            {
                var accounts = await ManagerRegistry.Authentication.CacheGetAsync();
                cancellationToken.ThrowIfCancellationRequested();
                var account = accounts.Values.FirstOrDefault(acc => acc != null && string.Equals(acc.UserName, identity, StringComparison.OrdinalIgnoreCase));
                return account?.Attempt ?? 0;
            }
            catch (Exception e)
            {
                Cyteno.Core.Services.Log.Error(TagLog, $"attempt count of {identity}: {e.Message}");
                return -1;
            }
        }
    }
}
