using com.cyrodor.Access.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Text;
using com.cyrodor;
using Cyteno.Core.JSON;
using Cyteno.Core.Extensions;
using Xamarin.Essentials;
using Polly;
using System.Net.Http;
using Cyteno.Core.Services;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class AuthenticateManager : GenericManager<Account>
    {
        const string ALPHA_NUMBERIC_PATTERN = @"^(?=.*[a-zA-Z])(?=.*[0-9])";
        const string MIXED_CASE_PATTERN = @"^(?=.*[a-z])(?=.*[A-Z])";
        const string SPECIAL_SYMBOL_PATTERN = @"[`!@#%&_;':,<>~\\\.\[\{\(\*\+\-\=\?\^\$\|\{\}]";
        const long DEFAULT_COUNTRY = 1;

        public LinkType OpenFromUrlType { get; set; }

        public bool OpenFromUrlDemoMode { get; set; }

        public String OpenFromUrlData { get; set; } = String.Empty;

        public String OpenFromUrlHost { get; set; } = String.Empty;

        public String LastDeepLinkData { private get; set; } = String.Empty;

        #region saml

        public String SAML_TAG_PREFIX { get => "ssoActivate/?"; }
        public String SAML_USERNAME_TAG { get => "USERNAME"; }
        public String SAML_DEVICE_TYEPE_TAG { get => "TYPE"; }
        public String SAML_DEVICE_NAME_TAG { get => "NAME"; }
        public String SAML_APP_PACKAGE_NAME_TAG { get => "APP_PACKAGE_NAME"; }
        public String SAML_U_D_I_D_TAG { get => "U_D_I_D"; }
        public String SAML_ACTIVATION_CODE_TAG { get => "ACTIVATION_CODE"; }
        public String SAML_IS_ACTIVATED_ACCOUNT_TAG { get => "IS_ACTIVATED_ACCOUNT"; }
        public String SAML_BY_PASS_ACTIVATE_ACCOUNT_TAG { get => "SAML_BY_PASS_ACTIVATE_ACCOUNT"; }
        public String SAML_IS_LOGIN_ACCOUNT_TAG { get => "IS_LOGIN_ACCOUNT"; }
        public String SAML_VERSION_TAG { get => "VERSION"; }
        public String SAML_IS_GET_LOCATION_TAG { get => "IS_GET_LOCATION"; }
        public String SAML_COMPANY_KEY_TAG { get => "COMPANY_KEY"; }
        public String SAML_EXTRA_RELAY_STATE_TAG { get => "EXTRA_RELAY_STATE"; }
        public String SAML_SWDK_UUID_TAG { get => "SWDK_UUID"; }


        readonly String[] KEY_WORDS = { "cyrodor", "credential", "manager" };
        #endregion


        public async Task<User> Active(User user, String activationPin, ActivationCheckingResult activationCheckingResult, CancellationToken cancellationToken = default(CancellationToken))
        {
            //Get full account information from ActivationCheckingResult
            Account accInfo = user.Account;
            accInfo.ActivateOneTime = activationCheckingResult.ActivateOneTime;
            accInfo.AuthenticationMethods = activationCheckingResult.AuthenticationMethods;
            if (activationCheckingResult.Info != null)
            {
                if (accInfo.Detail == null) {
                    accInfo.Detail = new AccountDetail();
                }
                accInfo.Detail.CompanyID = activationCheckingResult.Info.CompanyKey;
                accInfo.Detail.FullName = activationCheckingResult.Info.Name;
                accInfo.CountryID = activationCheckingResult.Info.CountryID;
            }
            var accRsp = await Active(accInfo, accInfo.Credential, activationPin, cancellationToken);
            if (accRsp != null) {
                return user;
            }
            return null;
        }

        public async Task<Account> Active(Account acc, Credential credential, String pin, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            acc.Credential = credential;
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().Active(acc, credential, pin, cancellationToken);
        }

        public async Task<ActivationCheckingResult> ActiveChecking(string username, string pin, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            ActivationCheckingResult rsp = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().ActiveChecking(username, pin, cancellationToken);

            return rsp;
        }

        public async Task<String> getSSOReDirectURL(string username, JSONObject request, CancellationToken cancellationToken = default(CancellationToken)) 
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().getSSOReDirectURL(username, request, cancellationToken);
        }

        public async Task<String> getOAuthSSOReDirectURL(string userName, CancellationToken cancellationToken = default(CancellationToken)) 
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().getOAuthSSOReDirectURL(userName, GenerateDefaultSamlObject(userName), cancellationToken);
        }

        public async Task<Boolean> AcceptPrivacy(Account acc=null) {
            if (acc == null) {
                Account activeAcc = GetActiveUser()?.Account;

                if (activeAcc != null) {
                    return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().AcceptPrivacy(activeAcc, activeAcc.Credential);
                }
            }
            else {
                return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().AcceptPrivacy(acc, acc.Credential);
            }
            return false;
        }

        public async Task<PrivacyPolicy> RetrievePrivacyPolicy(Account acc)
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().RetrievePrivacyPolicy(acc, acc.Credential);
        }

        public async Task<PrivacyStatus> ValidatePrivacyPolicyStatus(Account acc)
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().ValidatePrivacyPolicyStatus(acc, acc.Credential);
        }
        public async Task<User> Active(Account acc, String email, String pin, Company company)
        {
            acc = await this.Active(acc, acc.Credential, pin);
            var userMan = ManagerRegistry.Users;
            User user = await ManagerRegistry.Users.Fetch(acc, company);
            return await userMan.SetActiveUser(user, false);
        }

        public async Task<Account> Authenticate(Credential credential, Boolean ignoreDeviceActivation = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            Account accInfo = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().Authenticate(credential, ignoreDeviceActivation, cancellationToken);
            return accInfo;
        }

        public async Task<User> Authenticate(Credential credential, Company company)
        {
            Account acc = await this.Authenticate(credential);

            var userMan = ManagerRegistry.Users;
            User user = await ManagerRegistry.Users.Fetch(acc, company);

            return await userMan.SetActiveUser(user, false);
        }

        public async Task<Boolean> ChangePass(long accountID, String oldPassword, 
                                              String newPass, Boolean initialPass = false, 
                                              Boolean ignoreDeviceActivation = false,
                                              CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            Account accInfo = new Account();
            accInfo.ID = accountID;
            String mixedSalt = Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(10)).ToLower();

            String md5NewPass = String.Format("{0}:{1}", GetMD5Password(newPass), mixedSalt);
            String md5OldPass = String.Format("{0}:{1}",GetMD5Password(oldPassword), mixedSalt);
            var isChanged = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetSyncEngine().ChangePassword(
                accountID: accountID,

                oldPass: md5OldPass, 
                newPass: md5NewPass,
                initialPass: initialPass,
                ignoreDeviceActivation: ignoreDeviceActivation,
                cancellationToken: cancellationToken
            );
            return isChanged;
        }

        public async Task<bool> Existing(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().Existing(username, cancellationToken);
        }

        public async Task<SamlServer> GetSamlServer(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().GetSamlServer(username, cancellationToken);
        }

        public async Task<SsoServerInfo> GetSupportSsoServer(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            SsoServerInfo samlInfo = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().GetSupportSsoServer(username, cancellationToken);
            if (samlInfo == null || !samlInfo.IsSupportSso())
            {
                samlInfo = new SsoServerInfo();
                SamlServer samlServer = await this.GetSamlServer(username);
                samlInfo.Name = samlServer.Name;
                samlInfo.Description = samlServer.Description;
                samlInfo.Logo = samlServer.Logo;
                samlInfo.SupportProvider = !samlServer.IsSupport ? SsoProvider.NONE : samlServer.IsSupportGoogle ? SsoProvider.GOOGLE : samlServer.IsSupportGenericOauth ? SsoProvider.GENERIC : SsoProvider.SAML;
            }

            return samlInfo;
        }

        public async Task<bool> PendingActivation(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().PendingActivation(username, cancellationToken);
        }

        public async Task<PasswordPolicy> FetchPasswordPolicy(String userName)
        {
            PasswordPolicy passPolicy = new PasswordPolicy();
            try
            {
                passPolicy = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().GetPasswordPolicy(userName);
            }

            catch (Exception ex)
            {
                Log.Exception("FetchPasswordPolicy", "Password Policy not found", ex);
            }
            return passPolicy;
        }


        public async Task<PasswordValidationStatus> ValidatePasswordPolicy(String userName, String password, CancellationToken cancellationToken = default)
        {
            PasswordPolicy passwordPolicy = await FetchPasswordPolicy(userName);
            PasswordValidationStatus passwordValidationStatus = new PasswordValidationStatus();
            if (passwordPolicy != null)
            {
                if (passwordPolicy.MinLength > 0)
                {
                    passwordValidationStatus.passwordMinLength = passwordPolicy.MinLength;
                }

                if (String.IsNullOrEmpty(password))
                {
                    passwordValidationStatus.passwordValidationResult = PasswordValidationResult.PasswordEmpty;
                }
                else if (!String.IsNullOrEmpty(userName) && password.IndexOf(userName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    passwordValidationStatus.passwordValidationResult = PasswordValidationResult.PasswordPreventUsername;
                }
                else if (KEY_WORDS.Any(keyword => password.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    passwordValidationStatus.passwordValidationResult = PasswordValidationResult.PasswordPreventKeywords;
                }
                else if (password.Length < passwordPolicy.MinLength)
                {
                    passwordValidationStatus.passwordValidationResult = PasswordValidationResult.PasswordMinLengthError;
                }
                else if (passwordPolicy.RequireMixedCase && !System.Text.RegularExpressions.Regex.IsMatch(password, MIXED_CASE_PATTERN))
                {
                    passwordValidationStatus.passwordValidationResult = PasswordValidationResult.PasswordMixedCaseRequiredError;
                }
                else if (passwordPolicy.RequireAlphaNumbericCharacters && !System.Text.RegularExpressions.Regex.IsMatch(password, ALPHA_NUMBERIC_PATTERN))
                {
                    passwordValidationStatus.passwordValidationResult = PasswordValidationResult.PasswordAlphaNumericRequiredError;
                }
                else if (passwordPolicy.RequireSpecialCharacters && !System.Text.RegularExpressions.Regex.IsMatch(password, SPECIAL_SYMBOL_PATTERN))
                {
                    passwordValidationStatus.passwordValidationResult = PasswordValidationResult.PasswordSpecialCharRequiredError;
                }
                else
                {
                    passwordValidationStatus.passwordValidationResult = PasswordValidationResult.Valid;
                }
            }
            return passwordValidationStatus;
        }

        public String GetMD5Password(String password)
        {
            return Cyteno.Core.Utils.MD5.GetMd5String(password + ":cyrodor-access-server");
        }

        public async Task<User> ReAuthenticate(User user, Boolean isSetActive, Boolean requireInternet = true)
        {
            await Task.Delay(0);
            return user;
        }

        public async Task<Account> Register(Credential credential, AccountDetail detail, Int64 countryCode = 1, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            Account acc = new Account();
            acc.Credential = credential;
            Account rsp = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().Register(credential, detail, countryCode, cancellationToken);
            return rsp;
        }

        async Task<User> FetchUser(Account acc, Company company, String otp,CancellationToken cancellationToken=default)
        {
            return await ManagerRegistry.Users.Fetch(acc, company, otp, cancellationToken);
        }

        public async Task<User> SetUser(Account acc, Company company, String otp, Boolean syncNotification, CancellationToken cancellationToken = default(CancellationToken))
        {
            var userInfo = await FetchUser(acc, company, otp, cancellationToken);
            return await SetUser(userInfo, syncNotification, cancellationToken);
        }
        /// <summary>
        /// Store user info and sync the notification token.
        /// </summary>
        /// <param name="user"> user info from email and selected company key</param>        
        /// <param name="syncNotification"> syncNotification device token </param>        
        /// <param name="cancellationToken"> This task allows the call to be cancelled if the response is delayed </param>        
        public async Task<User> SetUser(User user, Boolean syncNotification, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                await ManagerRegistry.Users.SetActiveUser(user, false);

                if (syncNotification)
                {
                    if (Configuration.Get().DeviceToken.IsNullOrEmpty()) //if device not yet register push, so push again
                    {
                        NotificationManager.RefreshRemoteNotification();
                    }
                    else //out of sync -> re-sync
                    {
                        await ManagerRegistry.DeviceInfos.SyncNotificationToken(cancellationToken);
                    }
                }

                return user;
            }
            catch (Exception ex)
            {
                Log.Exception("SetUser", ex.Message, ex);
            }

            return null;
        }

        public async Task<Boolean> VerifyPassword(String pass, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean isPass = false;
            try
            {
                isPass = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().VerifyPassword(pass, cancellationToken: cancellationToken);
            }
            catch (Exception ex)
            {
                Log.Exception("VerifyPassword", "Failed to Verify password:", ex);
            }

            return isPass;
        }

        public async Task<Boolean> VerifyInitialPassWord(User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean isPass = false;
            for (int idx = 0; idx < 2; idx++)
            {
                try
                {
                    isPass = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().CheckInitialedPassword(user, cancellationToken: cancellationToken);
                    break;
                }
                catch (Exception ex)
                {
                    Log.Exception("VerifyInitialPassWord", "Failed to Verify password:", ex);
                    if (idx == 0)
                    {
                        user = await SetUser(user.Account, user.Company, null, true, cancellationToken: cancellationToken);
                    }
                }
            }

            return isPass;
        }

        public async Task<RequestCallResult> GetActivationCallStatus(String phoneNumber, String callId, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().GetActivationCallStatus(phoneNumber, callId, cancellationToken);
        }

        public async Task<RequestCallResult> requestCallOtpToActive(Account acc, String phoneNumber, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().requestCallOtpToActive(acc, phoneNumber, captchaKey, captchaCode, cancellationToken);
        }

        public async Task<RequestCallResult> requestCallOtpToActive(String phoneNumber, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var otpResp=await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().requestCallOtpToActive(phoneNumber, captchaKey, captchaCode==null?"":captchaCode, cancellationToken);

            return otpResp;
        }

        public async Task<RequestCallResult> requestCallOtpToLogin(String phoneNumber, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            var otpResp=await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().requestCallOtpToLogin(phoneNumber, captchaKey, captchaCode, cancellationToken);

            return otpResp;

        }


        public async Task<RequestCallResult> GetCallStatus(String phoneNumber, String callId, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().GetCallStatus(phoneNumber, callId, cancellationToken);

        }

        public async Task<Boolean> RequestOTP(String phoneNumber, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().RequestOTP(phoneNumber, captchaKey, captchaCode, cancellationToken);
        }

        public async Task<Boolean> ReRequestOTP(Account acc, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().ReRequestOTP(acc, acc.Credential, captchaKey, captchaCode, cancellationToken);
        }

        public async Task<Boolean> reRequestOtpV3(string phoneNumber, long captchaKey, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().reRequestOtpV3(phoneNumber, captchaKey, captchaCode, cancellationToken);
        }

        public async Task<Captcha> RequestCaptcha(string phoneNumber, long captchaKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var otpResp=await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().RequestCaptcha(phoneNumber, captchaKey, cancellationToken);
            return otpResp;
        }

        public async Task<Captcha> RefreshCaptcha(string phoneNumber, long captchaKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            var otpResp=await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().RefreshCaptcha(phoneNumber, captchaKey, cancellationToken);

            return otpResp;
        }

        public async Task<Boolean> VerifyCaptcha(string phoneNumber, long captchaKey, String captchaCode, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().VerifyCaptcha(phoneNumber, captchaKey, captchaCode, cancellationToken);
        }

        public void ResetOpenUrlData()
        {
            OpenFromUrlData = String.Empty;
            OpenFromUrlHost = String.Empty;
            OpenFromUrlType = LinkType.None;
            OpenFromUrlDemoMode = false;
        }

        public Boolean ExistedLinkData()
        {
            return !String.IsNullOrEmpty(OpenFromUrlData);
        }

        public Boolean IsDeepLinkProcessing()
        {
            return String.Equals(OpenFromUrlData, LastDeepLinkData);
        }

        #region SAML
        public async Task<String> BuildSamlURLForActivation(String username, String pin, long companyKey = -1, String relayState = null)
        {
            JSONObject obj = GenerateDefaultSamlObject(username);
            obj.Put(SAML_ACTIVATION_CODE_TAG, pin);
            obj.Put(SAML_IS_ACTIVATED_ACCOUNT_TAG, true);
            obj.Put(SAML_IS_LOGIN_ACCOUNT_TAG, false);
            if (companyKey > 0)
            {
                obj.Put(SAML_COMPANY_KEY_TAG, companyKey);
            }

            if (!String.IsNullOrEmpty(relayState))
            {
                obj.Put(SAML_EXTRA_RELAY_STATE_TAG, relayState);
            }

            return await getSSOReDirectURL(username, obj);
        }

        public async Task<String> BuildSamlURLForLogin(String username, long companyKey = -1, String relayState = null)
        {
            JSONObject obj = GenerateDefaultSamlObject(username);
            obj.Put(SAML_IS_ACTIVATED_ACCOUNT_TAG, false);
            obj.Put(SAML_IS_LOGIN_ACCOUNT_TAG, true);
            if (companyKey > 0)
            {
                obj.Put(SAML_COMPANY_KEY_TAG, companyKey);
            }

            if (!String.IsNullOrEmpty(relayState))
            {
                obj.Put(SAML_EXTRA_RELAY_STATE_TAG, relayState);
            }
            return await getSSOReDirectURL(username, obj);
        }

        JSONObject GenerateDefaultSamlObject(String username)
        {
            var endpoint = global::App.Auth.ClientRegistry.GetOrRegisterMain();
            JSONObject obj = new JSONObject();
            obj.Put(SAML_USERNAME_TAG, username);
            obj.Put(SAML_DEVICE_TYEPE_TAG, endpoint.GetPlatform());
            obj.Put(SAML_DEVICE_NAME_TAG, endpoint.GetDevice().GetDeviceName());
            obj.Put(SAML_APP_PACKAGE_NAME_TAG, endpoint.GetDevice().GetAppPackageName());
            obj.Put(SAML_U_D_I_D_TAG, endpoint.GetDevice().GetDeviceId());
            obj.Put(SAML_VERSION_TAG, endpoint.GetVersion());
            if (!String.IsNullOrEmpty(endpoint.GetSdkUuid()))
            {
                obj.Put(SAML_SWDK_UUID_TAG, endpoint.GetSdkUuid());
            }
            return obj;
        }

        public async Task<string> GenerateChallenge(CancellationToken cancellationToken = default(CancellationToken))
        {
            string rspChallenge = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().GenerateChallenge(cancellationToken: cancellationToken);
            return rspChallenge;
        }

        public async Task<User> VerifyAttestation(string attestationBase64, string clientDataHash, string keyIdentifier, string challenge, CancellationToken cancellationToken = default(CancellationToken))
        {
            var activeUser = GetActiveUser();
            if (activeUser != null)
            {
                var regRsp = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAccountStore().VerifyAttestation(attestationBase64, clientDataHash, keyIdentifier, challenge, cancellationToken);
                if (regRsp != null)
                {
                    await SetUser(activeUser.Account, activeUser.Company, null, false, cancellationToken);
                    return activeUser;
                }
            }
            return null;
        }
        #endregion
    }
}
