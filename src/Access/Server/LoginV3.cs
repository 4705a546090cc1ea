using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Platform;

namespace com.cyrodor.Access.Server
{
    /// <summary>
    /// The sign-in calls of the login pages (used by LoginPage): a credential is exchanged
    /// for the account through the authentication manager.
    /// </summary>
    public class LoginV3
    {
        // The keys of the OAuth sign-in data the web page hands back (the API's own names).
        public const string USERNAME_KEY = global::App.Auth.ApiKeys.username;
        public const string TOKEN_KEY = global::App.Auth.ApiKeys.TOKEN;

        private static readonly LoginV3 iInstance = new LoginV3();

        public static LoginV3 GetInstance()
        {
            return iInstance;
        }

        /// <summary>
        /// Signs the credential in; the account the server answered.
        /// </summary>
        public static Task<Account> Login(Credential credential)
        {
            return ManagerRegistry.Authentication.Authenticate(credential);
        }

        /// <summary>
        /// The account of the OAuth sign-in data (user name and token); null when either is
        /// missing.
        /// </summary>
        public async Task<Account> ExtractOAuthDataV2(JSONObject json)
        {
            var userName = json?.GetString(USERNAME_KEY);
            var token = json?.GetString(TOKEN_KEY);
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(token))
            {
                return null;
            }
            return await Login(new OAuthCredential(userName, token));
        }
    }

    /// <summary>
    /// The device registration of the login pages (used by LoginPage.RegisterDevice).
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// Registers this device for the identity and gets its account to activate (the SDK's
        /// account service: registerDevice). The server of this build takes no client id and
        /// nothing to pop, so both are only carried.
        /// </summary>
        public static Task<Account> RegisterDeviceAndGetActivateAccountV2(string identity, string clientId, string encryptPassword, bool needToPop)
        {
            return global::Access.Sdk.ServiceLocator.get<global::Access.Sdk.IAccountService>().registerDevice(identity, encryptPassword);
        }
    }
}
