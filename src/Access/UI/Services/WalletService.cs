using System;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The wallet's sign-in calls the sign-in page makes (single sign-on address, password
    /// sign-in); they hand on to the authentication manager.
    /// </summary>
    public class WalletService
    {
        private static WalletService instance;

        public static WalletService GetInstance()
        {
            if (instance == null)
            {
                instance = new WalletService();
            }
            return instance;
        }

        /// <summary>
        /// The address of the organisation's single sign-on page for this user name.
        /// </summary>
        public Task<string> getOAuthSSOReDirectURL(string userName)
        {
            return global::Platform.ManagerRegistry.Authentication.getOAuthSSOReDirectURL(userName);
        }

        /// <summary>
        /// Signs the wallet in with the user name and password (PIN); the sign-in is given up
        /// after timeoutSeconds.
        /// </summary>
        public Task<Account> RigisterWallet(string userName, string pin, int timeoutSeconds)
        {
            var cts = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds));
            return global::Platform.ManagerRegistry.Authentication.Authenticate(new BasicCredential(userName, pin), false, cts.Token);
        }
    }
}
