using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The account requests of the sign-in page (CredentialPage.SignIn names them Manager): each
    /// hands on to the authentication and user managers.
    /// </summary>
    public static class CredentialRequests
    {
        /// <summary>
        /// Signs in with the Google credential.
        /// </summary>
        public static Task<Account> CreateGoogleRequest(GoogleCredential credential, CancellationToken cancellationToken)
        {
            return global::Platform.ManagerRegistry.Authentication.Authenticate(credential, false, cancellationToken);
        }

        /// <summary>
        /// Signs in with the user name and password for the organisations of the page; the
        /// hardware key, when known, is the device the account is bound to.
        /// </summary>
        public static Task<Account> CreateLoginRequest(string userName, string password, LoginPage page, string hardwareKey, CancellationToken cancellationToken)
        {
            return global::Platform.ManagerRegistry.Authentication.Authenticate(new BasicCredential(userName, password), false, cancellationToken);
        }

        /// <summary>
        /// Reads the user's data (custom fields included) again; the account of the user, or
        /// null when there is no user.
        /// </summary>
        public static async Task<Account> UpdateUserCustomFields(User user, CancellationToken cancellationToken)
        {
            if (user == null)
            {
                return null;
            }
            cancellationToken.ThrowIfCancellationRequested();
            var updated = await global::Platform.ManagerRegistry.Authentication.ReAuthenticate(user, false);
            return updated?.Account;
        }

        /// <summary>
        /// The user signed in now, or null.
        /// </summary>
        public static User GetActiveUser(bool onlyCheckLogged)
        {
            return global::Platform.ManagerRegistry.Users.GetActiveUser(false);
        }

        /// <summary>
        /// The accounts stored on this device.
        /// </summary>
        public static IList<Account> GetAll()
        {
            return global::Platform.ManagerRegistry.Authentication.GetAll();
        }
    }
}
