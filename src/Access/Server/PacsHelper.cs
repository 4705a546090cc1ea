using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Platform;

namespace com.cyrodor.Access.Server
{
    // The sign-in layer AuthVerificationPage is written against: each member hands on to the
    // sign-in layer of this build (the authentication and user managers, the user service's
    // organisation list, the activation page, the wallet passcode, the stored preferences).

    /// <summary>
    /// The values the sign-in page reads back (AuthVerificationPage.getString): the identity of
    /// the last sign-in and the wallet's PIN code.
    /// </summary>
    public enum PreferenceName
    {
        Email,
        PinCode
    }

    /// <summary>
    /// The error codes of a refused sign-in that the page handles itself.
    /// </summary>
    public static class PacsResult
    {
        // The account is in no organisation yet but was invited to one (the server's "not
        // attached to any customer").
        public const int ERROR_USER_NEED_JOIN_COMPANY = (int) ErrorCodes.USER_HAS_NO_COMPANY;
        // The account is not active yet (the server's "user not active").
        public const int ERROR_USER_NEED_APPROVE = (int) ErrorCodes.NOT_ACTIVATION;
    }

    /// <summary>
    /// A sign-in the server refused: its error code, the HTTP status when one is known, and the
    /// organisation to join for ERROR_USER_NEED_JOIN_COMPANY. A refusal of access, so the page's
    /// handler also sees it as an UnauthorizedAccessException.
    /// </summary>
    public class PACSException : UnauthorizedAccessException
    {
        public PACSException(int code, string message, object data = null, HttpStatusCode httpCode = default(HttpStatusCode), Exception inner = null)
            : base(message, inner)
        {
            this.code = code;
            this.data = data;
            this.httpCode = httpCode;
        }

        public int code { get; }

        public HttpStatusCode httpCode { get; }

        public object data { get; }

        /// <summary>
        /// The error as the analytics event reports it.
        /// </summary>
        public JSONObject toMap()
        {
            var map = new JSONObject();
            map.Put("code", code);
            map.Put("httpCode", (int) httpCode);
            map.Put("message", Message);
            return map;
        }

        /// <summary>
        /// The refusal of the authentication manager as a PACSException (its error code and
        /// message); other errors stay as they are.
        /// </summary>
        public static Exception From(Exception ex)
        {
            if (ex is global::App.Auth.ServiceException serviceException)
            {
                return new PACSException((int) serviceException.GetExceptionCode(), serviceException.Message, null, default(HttpStatusCode), serviceException);
            }
            return ex;
        }
    }

    /// <summary>
    /// The answer of a sign-in request: what it carries (a token, the verified account) and the
    /// server that answered.
    /// </summary>
    public class PacsRequestResult
    {
        public object data { get; set; }

        public string server { get; set; }
    }

    public static class PacsHelper
    {
        private const string CREDENTIAL_FOLDER = "credentials";

        // The kind of the credential a verified account signs in with again (a guess: no file
        // gives its value).
        public const string SYSTEM_VERIFIED = "vf";

        private static string credentialFolder(string account)
        {
            return Cyteno.Core.Services.Device.PathCombine(CREDENTIAL_FOLDER, account ?? string.Empty);
        }

        /// <summary>
        /// Removes the folder of the account's access credentials (a sign-in makes it again).
        /// </summary>
        public static void DeleteAccountAccessCredentialFolder(string account)
        {
            var folder = credentialFolder(account);
            if (Cyteno.Core.Services.Device.DirectoryExists(folder))
            {
                Cyteno.Core.Services.Device.DirectoryRemove(folder);
            }
        }

        /// <summary>
        /// Makes the folder of the account's access credentials.
        /// </summary>
        public static void CreateAccountAccessCredentialFolder(string account)
        {
            Cyteno.Core.Services.Device.DirectoryCreate(credentialFolder(account));
        }

        /// <summary>
        /// Verifies the identity by the code the server sends to its e-mail or phone (the
        /// device activation page, as the running UI activates a user); data is the verified
        /// account, null when the user left the page.
        /// </summary>
        public static async Task<PacsRequestResult> DoVerifyByEmailOrPhone(string account, string system, string token)
        {
            var acc = new Account();
            acc.UserName = account;
            acc.RegistrationToken = token;
            var verified = await new UI.Services.UIAccountService(UI.Services.UIApplication.GetInstance())
                .ActivateUser(acc, default(System.Threading.CancellationToken));
            return new PacsRequestResult { data = verified, server = Configuration.Get().ServerUrl };
        }

        /// <summary>
        /// The credential an account signs in with after it was verified: its e-mail and the
        /// wallet PIN as password. This build signs in to the configured server only, so the
        /// server is not part of the credential.
        /// </summary>
        public static Credential CreateCredential(string email, string server, string system, string password)
        {
            return new BasicCredential(email, password);
        }
    }

    public static class PacsT1Api
    {
        /// <summary>
        /// Joins the verified account to the organisation (its code, the verified account under
        /// the verification code): the invitation is accepted as the company page does it. Null
        /// when the organisation is not among the account's or the server refused.
        /// </summary>
        public static async Task<PacsRequestResult> AccountJoinOrganization(IDictionary<string, object> parameters)
        {
            parameters.TryGetValue(Constants.PARAM_ORGANIZATION_CODE, out var code);
            parameters.TryGetValue(Constants.PARAM_VERIFICATION_CODE, out var verified);
            var account = verified as Account;
            if (account == null || code == null)
            {
                return null;
            }
            var companies = await new UserService().LoadUserCompanies(account.ID, Translator.Locale);
            var company = companies?.FirstOrDefault(item => item.code == Convert.ToString(code));
            if (company == null || !await ManagerRegistry.Users.AcceptInvitation(account, company, Company.ACCEPTED_STATUS))
            {
                return null;
            }
            return new PacsRequestResult { data = company, server = Configuration.Get().ServerUrl };
        }
    }

    /// <summary>
    /// The sign-in events of the page. No analytics service is part of this build: an event goes
    /// to the log.
    /// </summary>
    public static class Analytics
    {
        private const string TAG = "Analytics";

        public static class Event
        {
            public const string LOGIN_FB_SUCCESS_PAGE = "LOGIN_FB_SUCCESS_PAGE";
            public const string LOGIN_EMAIL_SUCCESS_PAGE = "LOGIN_EMAIL_SUCCESS_PAGE";
            public const string LOGIN_FB_ERROR_PAGE = "LOGIN_FB_ERROR_PAGE";
            public const string LOGIN_EMAIL_ERROR_PAGE = "LOGIN_EMAIL_ERROR_PAGE";
        }

        public static class Properties
        {
            public const string Login_success_COMPANYCODE = "Login_success_COMPANYCODE";
            public const string Login_success_COMPANYNAME = "Login_success_COMPANYNAME";
            public const string Login_success_COMPANY_ID = "Login_success_COMPANY_ID";
            public const string Login_success_ACCOUNT_HASH = "Login_success_ACCOUNT_HASH";
            public const string Login_error_REASON = "Login_error_REASON";
        }

        /// <summary>
        /// The account's e-mail as the events carry it: its SHA-256 (hex) of the lower-case
        /// address, so that no address is recorded (a guess: no file says how it is formed).
        /// </summary>
        public static string AccountHash(string email)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes((email ?? string.Empty).ToLowerInvariant()));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        public static void TrackEvent(string eventName, IDictionary<string, string> properties)
        {
            var text = properties == null ? string.Empty : string.Join(", ", properties.Select(pair => $"{pair.Key}={pair.Value}"));
            Log.Info(TAG, $"{eventName}: {text}");
        }
    }

    public static class CommonDataManager
    {
        /// <summary>
        /// Records now as the active user's last sign-in.
        /// </summary>
        public static void SetLastLogin()
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null)
            {
                return;
            }
            user.lastLoggedInAt = DateTime.UtcNow.Ticks;
            _ = ManagerRegistry.Users.CreateOrUpdateAsync(user);
        }
    }

    /// <summary>
    /// The sign-in page's messages and the credential it signed in with last.
    /// </summary>
    public static class AppConfig
    {
        private static AccountDetail iLatestCredentialDetail;

        public static string NETWORK_ERROR_MESSAGE => TranslationData.NETWORK_NOT_AVAILABLE;

        // The message when the account's organisations rejected it (the page shows it as it is).
        public static string USER_ACCOUNT_IS_REJETED_OF_THE_CURRENT_ORG => TranslationData.INVIATION_REJECT_FAILED;

        /// <summary>
        /// The account and credential of the last sign-in (LoginWithCache/LoginWithoutCache).
        /// </summary>
        public static AccountDetail GetLatestCredentialDetail()
        {
            return iLatestCredentialDetail;
        }

        internal static void SetLatestCredentialDetail(AccountDetail detail)
        {
            iLatestCredentialDetail = detail;
        }
    }

    /// <summary>
    /// The sign-in of a credential as the page calls it.
    /// </summary>
    public static class PacsCredentialExtensions
    {
        /// <summary>
        /// The identity the credential signs in (its API user name).
        /// </summary>
        public static string GetAccount(this Credential credential)
        {
            return credential.ApiUserName;
        }

        /// <summary>
        /// The kind of the credential as the server names the sign-in methods.
        /// </summary>
        public static string GetSystem(this Credential credential)
        {
            if (credential is GoogleCredential) return ActivationCheckingResult.AUTHENTICATE_GOOGLE_PLUS;
            if (credential is CertificateCredential) return ActivationCheckingResult.AUTHENTICATE_CERTIFICATE;
            if (credential is OAuthCredential) return ActivationCheckingResult.AUTHENTICATE_OA;
            if (credential is BasicCredential) return ActivationCheckingResult.AUTHENTICATE_EMAIL;
            return PacsHelper.SYSTEM_VERIFIED;
        }

        /// <summary>
        /// Asks the server for the account of the credential's identity on this device (device
        /// registration); data is its registration token, which the verification carries. The
        /// organisation is joined later, by its code.
        /// </summary>
        public static async Task<PacsRequestResult> CreateAccountRequestAsync(this Credential credential, string companyCode)
        {
            var account = await Api.RegisterDeviceAndGetActivateAccountV2(credential.GetAccount(),
                Configuration.Get().OAuthClientIDV2, null, false);
            return new PacsRequestResult { data = account?.RegistrationToken, server = Configuration.Get().ServerUrl };
        }

        /// <summary>
        /// Signs in with a user of the account that is stored on this device when there is one,
        /// else as LoginWithoutCache.
        /// </summary>
        public static async Task<AccountDetail> LoginWithCache(this Credential credential, Account account = null, bool enableKeychain = false)
        {
            var identity = account?.UserName ?? credential.GetAccount();
            var users = await ManagerRegistry.Users.GetAllAsync(null);
            var user = users?.FirstOrDefault(item => item.Account != null && string.Equals(item.Account.UserName, identity, StringComparison.OrdinalIgnoreCase));
            if (user == null)
            {
                return await credential.LoginWithoutCache(account, enableKeychain);
            }
            user = await ManagerRegistry.Users.SetActiveUser(user, false);
            return detailOf(credential, user.Account, user);
        }

        /// <summary>
        /// Signs the credential in at the server (as the account, when one is given) and makes the account's user
        /// of its first organisation the active user. An account in no organisation that was
        /// invited to one is refused with ERROR_USER_NEED_JOIN_COMPANY and that organisation (the
        /// account among its employees); one that only organisations rejected is refused with
        /// USER_ACCOUNT_IS_REJETED_OF_THE_CURRENT_ORG. enableKeychain: the keychain is the iOS store of the
        /// credential; this Android build keeps none, so it is only carried.
        /// </summary>
        public static async Task<AccountDetail> LoginWithoutCache(this Credential credential, Account account = null, bool enableKeychain = false)
        {
            Account acc;
            IList<Company> companies;
            try
            {
                acc = await LoginV3.Login(credential);
                acc.UserName = acc.UserName ?? account?.UserName ?? credential.GetAccount();
                companies = await new UserService().LoadUserCompanies(acc.ID, Translator.Locale);
            }
            catch (Exception ex)
            {
                var error = PACSException.From(ex);
                if (error == ex) throw;
                throw error;
            }

            var company = companies?.FirstOrDefault(item => item.UserAcceptanceStatus == AcceptanceStatus.ACCEPTED)
                          ?? companies?.FirstOrDefault(item => item.UserAcceptanceStatus != AcceptanceStatus.PENDING_ACCEPTANCE
                                                               && item.UserAcceptanceStatus != AcceptanceStatus.REJECTED);
            if (company == null)
            {
                var invited = companies?.FirstOrDefault(item => item.UserAcceptanceStatus == AcceptanceStatus.PENDING_ACCEPTANCE);
                if (invited == null && companies != null && companies.Any(item => item.UserAcceptanceStatus == AcceptanceStatus.REJECTED))
                {
                    throw new Exception(AppConfig.USER_ACCOUNT_IS_REJETED_OF_THE_CURRENT_ORG);
                }
                invited?.employees.Add(acc);
                throw new PACSException(PacsResult.ERROR_USER_NEED_JOIN_COMPANY, TranslationData.ERROR_USER_HAS_NO_COMPANY, invited);
            }

            var user = await ManagerRegistry.Authentication.SetUser(acc, company, null, true);
            return detailOf(credential, acc, user);
        }

        private static AccountDetail detailOf(Credential credential, Account account, User user)
        {
            var detail = new AccountDetail();
            detail.credential = credential;
            detail.account = account;
            detail.accountInfo = new AccountInfo(user?.Company, string.IsNullOrEmpty(user?.Email) ? account?.Email : user.Email);
            detail.CompanyID = user?.CompanyID ?? -1;
            AppConfig.SetLatestCredentialDetail(detail);
            return detail;
        }
    }
}
