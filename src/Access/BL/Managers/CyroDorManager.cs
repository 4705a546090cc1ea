using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The server's account calls as AuthenticateManager names them: each hands on to the
    /// AccountApi of the app's main PortalClient (ClientRegistry).
    /// </summary>
    public class CyroDorManager
    {
        /// <summary>
        /// What a token is asked for (APIRes.UseToken): the account's token on this device.
        /// </summary>
        public enum TokenUsingCase
        {
            ACCOUNT
        }

        /// <summary>
        /// Finds the stored user of an account.
        /// </summary>
        public class IdentityManager
        {
            /// <summary>
            /// The stored user whose AccountID is the account's ID; null when none is stored.
            /// </summary>
            public async Task<User> Identify(Account acc)
            {
                var users = await ManagerRegistry.Users.GetAllAsync(u => u.AccountID == acc.ID);
                return users?.FirstOrDefault();
            }
        }

        static readonly CyroDorManager instance = new CyroDorManager();

        public static CyroDorManager Instance
        {
            get { return instance; }
        }

        public static CyroDorManager Get()
        {
            return instance;
        }

        public IdentityManager IdentityMan { get; } = new IdentityManager();

        static AccountClient.AccountApi Accounts
        {
            get { return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore(); }
        }

        /// <summary>
        /// Activates the device for the account with the PIN it was sent. AccountApi sends the PIN
        /// itself; the hashed form is not part of its request.
        /// </summary>
        public Task<Account> Active(Account acc, string pin, string hashedPin, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.Active(acc, acc.Credential, pin, cancellationToken);
        }

        /// <summary>
        /// The last deep link's data is not part of AccountApi's request.
        /// </summary>
        public Task<ActivationCheckingResult> ActiveChecking(string username, string pin, string lastDeepLinkData, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.ActiveChecking(username, pin, cancellationToken);
        }

        public Task<string> getSSOReDirectURL(string username, JSONObject request, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.getSSOReDirectURL(username, request, cancellationToken);
        }

        /// <summary>
        /// The request body is the default SAML object of the username (AuthenticateManager).
        /// </summary>
        public Task<string> getOAuthSSOReDirectURL(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.getOAuthSSOReDirectURL(username, ManagerRegistry.Authentication.GenerateDefaultSamlObject(username), cancellationToken);
        }

        public Task<bool> AcceptPrivacy(Account acc)
        {
            return Accounts.AcceptPrivacy(acc, acc.Credential);
        }

        public Task<PrivacyPolicy> RetrievePrivacyPolicy(Account acc)
        {
            return Accounts.RetrievePrivacyPolicy(acc, acc.Credential);
        }

        public Task<PrivacyStatus> ValidatePrivacyPolicyStatus(Account acc)
        {
            return Accounts.ValidatePrivacyPolicyStatus(acc, acc.Credential);
        }

        public Task<Account> CreateAccount(Account acc, AccountDetail detail, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.Register(acc.Credential, detail, acc.CountryID, cancellationToken);
        }

        public Task<bool> Existing(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.Existing(username, cancellationToken);
        }

        public Task<SamlServer> GetSamlServer(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.GetSamlServer(username, cancellationToken);
        }

        public Task<SsoServerInfo> GetSupportSsoServer(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.GetSupportSsoServer(username, cancellationToken);
        }

        public Task<bool> PendingActivation(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.PendingActivation(username, cancellationToken);
        }

        public Task<RequestCallResult> requestCallOtpToActive(string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.requestCallOtpToActive(phoneNumber, captchaKey, captchaCode, cancellationToken);
        }

        public Task<RequestCallResult> requestCallOtpToLogin(string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.requestCallOtpToLogin(phoneNumber, captchaKey, captchaCode, cancellationToken);
        }

        public Task<Captcha> RequestCapcha(string phoneNumber, long captchaKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.RequestCaptcha(phoneNumber, captchaKey, cancellationToken);
        }

        public Task<Captcha> RefreshCapcha(string phoneNumber, long captchaKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.RefreshCaptcha(phoneNumber, captchaKey, cancellationToken);
        }

        public Task<bool> VerifyCapcha(string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Accounts.VerifyCaptcha(phoneNumber, captchaKey, captchaCode, cancellationToken);
        }
    }
}
