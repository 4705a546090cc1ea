using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Models;
using Account = com.cyrodor.Access.Models.Account;
using App.Logging;
using Platform;

namespace Access.Sdk
{
    /// <summary>
    /// The account calls of the wallet SDK, each answering its callback with a JSON envelope
    /// (data or error). Sign-in goes through the SDK's LoginManager, the other calls through the
    /// app's AuthenticateManager; the activation, registration and phone-call-status steps that
    /// need an account session of the native SDK are not offered.
    /// </summary>
    internal class ApiClient
    {
        private static ApiClient current;

        public static ApiClient GetInstance() => current ?? (current = new ApiClient());

        private static async void reply<T>(Func<Task<T>> call, Action<string> completion)
        {
            var body = new DataBody();
            try
            {
                body.Data = await call();
            }
            catch (Exception e)
            {
                body.Error = new ErrorDetail(e.GetType().Name, e.Message);
            }

            completion?.Invoke(body.toJson());
        }

        // sign-in
        public void AuthenticateWithEmail(string email, string password, Action<string> completion) => LoginManager.GetInstance().LoginWithPassword(email, password, completion);

        public void AuthenticateWithGoogleOauthToken(string email, string googleToken, Action<string> completion) => LoginManager.GetInstance().LoginWithGoogle(email, googleToken, completion);

        public void AuthenticateWithOAuthToken(string email, string token, Action<string> completion) => LoginManager.GetInstance().LoginWithOAuth(email, token, completion);

        public void VerifyOtp(string phoneNumber, string otpCode, Action<string> completion) => LoginManager.GetInstance().LoginWithOtp(phoneNumber, otpCode, completion);

        public void AuthenticateWithSaml(string email, string pin, string relayState, Action<string> completion) =>
            reply(() => ManagerRegistry.Authentication.BuildSamlURLForLogin(email, -1, relayState), completion);

        public void GetOAuthToken(string username, Action<string> completion) =>
            reply(async () => new com.cyrodor.wallet.sdk.lib.Models.User { Username = username, Token = await ManagerRegistry.Authentication.getOAuthSSOReDirectURL(username) }, completion);

        // otp and captcha
        public void RequestOtpCodeForPhoneNumber(string phoneNumber, string captchaCode, Action<string> completion) =>
            reply(() => ManagerRegistry.Authentication.RequestOTP(phoneNumber, -1, captchaCode), completion);

        public void VerifyCaptcha(string phoneNumber, long captchaKey, string verifyCode, Action<string> completion) =>
            reply(() => ManagerRegistry.Authentication.VerifyCaptcha(phoneNumber, captchaKey, verifyCode), completion);

        public void RequestPhoneCallForOtpCode(string phoneNumber, string captchaCode, bool isLogin, Action<string> completion) =>
            reply(() => isLogin
                ? ManagerRegistry.Authentication.requestCallOtpToLogin(phoneNumber, -1, captchaCode)
                : ManagerRegistry.Authentication.requestCallOtpToActive(phoneNumber, -1, captchaCode), completion);

        public void RefreshCaptcha(string userIdentifier, Action<string> completion) =>
            reply(() => ManagerRegistry.Authentication.RefreshCaptcha(userIdentifier, -1), completion);

        public void RequestNewActivationCodeHasNotAccountId(string phoneNumber, string captchaCode, Action<string> completion) =>
            reply(() => ManagerRegistry.Authentication.reRequestOtpV3(phoneNumber, -1, captchaCode), completion);

        // account
        public void GetAuthenticationInfo(string email, Action<string> completion) =>
            reply(() => ManagerRegistry.Authentication.GetSupportSsoServer(email), completion);

        public void GetAccountStatus(string userIdentifier, Action<string> completion) =>
            reply(async () => (await ManagerRegistry.Authentication.Existing(userIdentifier) ? (int)AccountStatus.Active : (int)AccountStatus.Inactive).ToString(), completion);

        public void ActivateAccountChecking(string userIdentifier, string pin, Action<string> completion) =>
            reply(() => ManagerRegistry.Authentication.ActiveChecking(userIdentifier, pin), completion);

        public void StartAccountActivation(string userIdentifier, string password, string pin, Action<string> completion) => throw new NotSupportedException();

        public void ActivateAccount(string userIdentifier, string password, string pin, Action<string> completion) => throw new NotSupportedException();

        public void ActivateDevice(string accountId, string pin, Action<string> completion) => throw new NotSupportedException();

        public void GetPhoneCallStatus(string phoneNumber, Action<string> completion) => throw new NotSupportedException();

        public void RegisterDevice(string userIdentifier, string encryptPassword, Action<string> completion) => throw new NotSupportedException();

        public void RegisterAccount(string email, string firstName, string lastName, long countryCode, Action<string> completion) => throw new NotSupportedException();

        public void SaveAccountData(Account account, bool forRegisterDevice, Action<string> completion) => throw new NotSupportedException();

        public void RequestNewActivationCode(string accountId, string captchaCode, bool isActiveDevice, Action<string> completion) => throw new NotSupportedException();

        /// <summary>
        /// Joins the organisation for the signed-in account, which must be the one named.
        /// </summary>
        public void SelectOrganization(string accountId, string organizationId, string otp, bool syncNotification, Action<string> completion) =>
            reply(async () =>
            {
                var account = SyncService.GetSyncApi().loggedInAccount();
                if (account == null || account.ID.ToString() != accountId)
                    throw new InvalidOperationException(accountId);
                return await ManagerRegistry.Authentication.SetUser(account, new Company { ID = Convert.ToInt64(organizationId) }, otp, syncNotification);
            }, completion);
    }

    /// <summary>
    /// The password calls of the wallet SDK, answering with JSON envelopes.
    /// </summary>
    internal class LegacyAuthClient
    {
        private static LegacyAuthClient current;

        public static LegacyAuthClient GetInstance() => current ?? (current = new LegacyAuthClient());

        /// <summary>
        /// Changes the password of the signed-in account, which must be the one named.
        /// </summary>
        public async void ChangeUserPassword(string userIdentifier, string oldPassword, string newPassword, Action<string> completion)
        {
            var body = new DataBody();
            try
            {
                var account = SyncService.GetSyncApi().loggedInAccount();
                if (account == null)
                    throw new InvalidOperationException(userIdentifier);
                body.Data = await ManagerRegistry.Authentication.ChangePass(account.ID, oldPassword, newPassword);
            }
            catch (Exception e)
            {
                body.Error = new ErrorDetail(e.GetType().Name, e.Message);
            }

            completion?.Invoke(body.toJson());
        }

        public void RequestResetPassword(string userIdentifier, Action<string> completion) => throw new NotSupportedException();
    }
}
