/*
 * Handles the account side of sign-in for the app: device activation by PIN, password login,
 * password change and password-policy checks, SSO and SAML redirect URLs, call-based OTP and
 * captcha requests, device attestation, and deep-link state. Most methods build a small Account or
 * JSON request and hand it either to the CyroDorManager singleton or to APIRes. They then copy the
 * fields they need from the reply into app models, turning a null reply into a null result.
 * Authenticate and FetchPasswordPolicy first get an API token keyed by username and device ID
 * before any other call. SetUser makes a fetched user the active one through ManagerRegistry.Users
 * and can resync the push token, and several flows here feed into it.
 */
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
using com.cyrodor.Access.TranslatorUtils;
using Cyteno.Core.Utils;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class AuthenticateManager : GenericManager<Account>
    {
        /// <summary>
        /// Two lookaheads anchored at the start: the text must hold at least one ASCII letter and
        /// at least one digit somewhere. "abc1" matches and "abcd" does not.
        /// </summary>
        const string ALPHA_NUMBERIC_PATTERN = @"^(?=.*[a-zA-Z])(?=.*[0-9])";
        /// <summary>
        /// Same lookahead shape: at least one lowercase and at least one uppercase ASCII letter
        /// anywhere in the text.
        /// </summary>
        const string MIXED_CASE_PATTERN = @"^(?=.*[a-z])(?=.*[A-Z])";
        /// <summary>
        /// One character class with no anchors, so a match means the text contains at least one of
        /// the listed punctuation characters anywhere.
        /// </summary>
        const string SPECIAL_SYMBOL_PATTERN = @"[`!@#%&_;':,<>~\\\.\[\{\(\*\+\-\=\?\^\$\|\{\}]";
        const long DEFAULT_COUNTRY = 1;

        /// <summary>
        /// Kind of link that opened the app; ResetOpenUrlData puts it back to LinkType.None.
        /// </summary>
        public LinkType OpenFromUrlType { get; set; }

        public bool OpenFromUrlDemoMode { get; set; }

        /// <summary>
        /// Raw data from the incoming link. ExistedLinkData treats an empty value as "no pending
        /// link", and IsDeepLinkProcessing compares it with LastDeepLinkData.
        /// </summary>
        public String OpenFromUrlData { get; set; } = String.Empty;

        public String OpenFromUrlHost { get; set; } = String.Empty;

        /// <summary>
        /// Only this class can read it. ActiveChecking sends its value to the server, then replaces
        /// it with the QR code from the reply and routes that code as a deep link.
        /// </summary>
        public String LastDeepLinkData { private get; set; } = String.Empty;

        #region saml

        /// <summary>
        /// The SAML_* values are the key names that the SAML URL builders put into the JSON request
        /// passed to getSSOReDirectURL.
        /// </summary>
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


        /// <summary>
        /// Word list passed to IsPasswordContainedKeywords in ValidatePasswordPolicy.
        /// </summary>
        readonly String[] KEY_WORDS = { "cyrodor", "credential", "manager" };
        #endregion


        /// <summary>
        /// Fills the user's account with the flags, authentication methods and company info from an
        /// earlier activation check, then runs the account-level Active. Returns the same user when
        /// activation yields an account and null when it yields null.
        /// </summary>
        public async Task<User> Active(User user, String activationPin, ActivationCheckingResult activationCheckingResult, CancellationToken cancellationToken = default(CancellationToken))
        {
            //Get full account information from ActivationCheckingResult
            Account accInfo = user.Account;
            accInfo.ActivateOneTime = activationCheckingResult.ActivateOneTime;
            accInfo.AuthenticationMethods = activationCheckingResult.AuthenticationMethods;
            if (activationCheckingResult.Info != null)
            {
                // Detail is created only when missing, so an existing Detail keeps its other
                // fields and gets only company ID and name overwritten.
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

        /// <summary>
        /// Sends the raw PIN together with a hash of it made with the user-salt key. If
        /// Config.TempUID parses as a GUID, it is first stored as Config.APIUUID.
        /// </summary>
        public async Task<Account> Active(Account acc, Credential credential, String pin, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            String tempUID = Config.TempUID;
            if (Guid.TryParse(tempUID, out Guid apiUUID))
            {
                // Stored in lowercase canonical form: "3F2504E0-4F89-11D3-9A0C-0305E82C3301"
                // becomes "3f2504e0-4f89-11d3-9a0c-0305e82c3301". When TempUID is not a GUID,
                // APIUUID is left unchanged.
                Config.APIUUID = apiUUID.ToString().ToLower();
            }
            acc.Credential = credential;
            return await CyroDorManager.Instance.Active(acc, pin, SecurityHelper.CalculateHashWithConfig(pin, CORE.USER_SALT().KEY), cancellationToken);
        }

        public async Task<ActivationCheckingResult> ActiveChecking(string username, string pin, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            // The previous deep-link data goes out with the check, so each call sends the QR code
            // stored by the call before it.
            ActivationCheckingResult rsp = await CyroDorManager.Instance.ActiveChecking(username, pin, this.LastDeepLinkData, cancellationToken);
            if (rsp != null)
            {
                // Stored before routing, so while the router handles this intent, OpenFromUrlData
                // can be matched against it by IsDeepLinkProcessing.
                LastDeepLinkData = rsp.QRCode;
                Router.Intent intent = new Router.Intent();
                intent.Data = LastDeepLinkData;
                Router.Instance.RouteDeepLink(intent);
            }

            return rsp;
        }

        public async Task<String> getSSOReDirectURL(string username, JSONObject request, CancellationToken cancellationToken = default(CancellationToken)) 
        {
            return await CyroDorManager.Instance.getSSOReDirectURL(username, request, cancellationToken);
        }

        public async Task<String> getOAuthSSOReDirectURL(string userName, CancellationToken cancellationToken = default(CancellationToken)) 
        {
            return await CyroDorManager.Instance.getOAuthSSOReDirectURL(userName, cancellationToken);
        }

        /// <summary>
        /// With no account given, the active account is used. Returns false, without calling the
        /// server, when there is no active account either.
        /// </summary>
        public async Task<Boolean> AcceptPrivacy(Account acc=null) {
            if (acc == null) {
                Account activeAcc = await GetActive();

                if (activeAcc != null) {
                    return await CyroDorManager.Instance.AcceptPrivacy(activeAcc);
                }
            }
            else {
                return await CyroDorManager.Instance.AcceptPrivacy(acc);
            }
            return false;
        }

        public async Task<PrivacyPolicy> RetrievePrivacyPolicy(Account acc)
        {
            return await CyroDorManager.Instance.RetrievePrivacyPolicy(acc);
        }

        public async Task<PrivacyStatus> ValidatePrivacyPolicyStatus(Account acc)
        {
            return await CyroDorManager.Instance.ValidatePrivacyPolicyStatus(acc);
        }
        /// <summary>
        /// Activates with the account's own credential, then fetches the user for that account and
        /// company and returns the result of making it the active user.
        /// </summary>
        public async Task<User> Active(Account acc, String email, String pin, Company company)
        {
            acc = await this.Active(acc, acc.Credential, pin);
            var userMan = ManagerRegistry.Users;
            User user = await ManagerRegistry.Users.Fetch(acc, company);
            return await userMan.SetActiveUser(user, false);
        }

        /// <summary>
        /// Two steps: first an ACCOUNT token lookup fills ID, API token, salt and status, then
        /// SignIn with the credential fills the profile fields. When SignIn returns null, the
        /// account is still returned with only the token fields set.
        /// </summary>
        public async Task<Account> Authenticate(Credential credential, Boolean ignoreDeviceActivation = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            Account accInfo = new Account();
            accInfo.Credential = credential;
            // Token key is the literal "Ignore" when device activation is skipped, otherwise
            // "username.deviceId", for example "alice.D42" for user alice on device D42.
            Account tokenAcc = await APIRes.UseToken(CyroDorManager.TokenUsingCase.ACCOUNT,
             (ignoreDeviceActivation==true)?"Ignore": String.Format("{0}.{1}", accInfo.Credential.Username, Configuration.Get().DeviceID), 
             cancellationToken: cancellationToken);
            accInfo.ID = tokenAcc.ID;
            accInfo.APIToken = tokenAcc.APIToken;
            accInfo.IsDemoMode = credential.IsDemoMode;
            accInfo.Salt = tokenAcc.Salt;
            accInfo.IsDemo = tokenAcc.IsDemo;
            accInfo.StatusCode = tokenAcc.StatusCode;
            accInfo.PrivacyPolicyVersion = tokenAcc.PrivacyPolicyVersion;

            Account signInResult = await Account.SignIn(credential, accInfo, cancellationToken);
            if (signInResult != null)
            {
                accInfo.CountryID = signInResult.CountryID;
                accInfo.Attempt = signInResult.Attempt;
                accInfo.Credential = signInResult.Credential;
                accInfo.Detail = signInResult.Detail;
                accInfo.IsActive = signInResult.IsActive;
                accInfo.IsSpecialAccount = signInResult.IsSpecialAccount;
                accInfo.LoginedDate = signInResult.LoginedDate;
                // Password status comes from a separate query after sign-in, not from the sign-in
                // reply.
                accInfo.PasswordStatus = await GetCurrentPasswordStatus();
            }
            // Demo-mode sign-ins return no device list, even when the server sent one.
            if (credential.IsDemoMode && accInfo.Detail != null)
            {
                accInfo.Detail.Devices = null;
            }
            return accInfo;
        }

        /// <summary>
        /// Password login that also makes the fetched user for the given company the active user.
        /// </summary>
        public async Task<User> Authenticate(Credential credential, Company company)
        {
            Account acc = await this.Authenticate(credential);

            var userMan = ManagerRegistry.Users;
            User user = await ManagerRegistry.Users.Fetch(acc, company);

            return await userMan.SetActiveUser(user, false);
        }

        /// <summary>
        /// Both passwords go through the same pipeline with one shared random salt, and the salt is
        /// sent along with them. Example: "abc" becomes MD5("abc:cyrodor-access-server") + ":" +
        /// salt, which is then hashed with the user-pass key.
        /// </summary>
        public async Task<Boolean> ChangePass(long accountID, String oldPassword, 
                                              String newPass, Boolean initialPass = false, 
                                              Boolean ignoreDeviceActivation = false,
                                              CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            Account accInfo = new Account();
            accInfo.ID = accountID;
            // A new 20-character hex salt on every call, so the same password pair gives different
            // hashes each time.
            String mixedSalt = SecurityHelper.NextHexString(length: 20);

            // The user is looked up before the change so its account's password status can be
            // refreshed afterwards.
            User user = await CyroDorManager.Get().IdentityMan.Identify(accInfo);

            String md5NewPass = String.Format("{0}:{1}", GetMD5Password(newPass), mixedSalt);
            String md5OldPass = String.Format("{0}:{1}",GetMD5Password(oldPassword), mixedSalt);
            var isChanged = await APIRes.ChangePass(
                accountID: accountID,

                oldPass: SecurityHelper.CalculateHash(md5OldPass, CORE.USER_PASS().KEY), 
                newPass: SecurityHelper.CalculateHash(md5NewPass, CORE.USER_PASS().KEY),
                mixedSalt: mixedSalt,
                initialPass: initialPass,
                ignoreDeviceActivation: ignoreDeviceActivation,
                cancellationToken: cancellationToken
            );
            // Runs after the server call returns, whether or not the password was changed.
            user.Account.PasswordStatus = await GetCurrentPasswordStatus();
            return isChanged;
        }

        public async Task<bool> Existing(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await CyroDorManager.Instance.Existing(username, cancellationToken);
        }

        public async Task<SamlServer> GetSamlServer(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await CyroDorManager.Instance.GetSamlServer(username, cancellationToken);
        }

        /// <summary>
        /// Prefers the server's SSO info. When the info or its serverInfo is null, builds one from
        /// the SAML server settings for the same username, copying title, provider, request page,
        /// dynamic-link domain and target domain.
        /// </summary>
        public async Task<SsoServerInfo> GetSupportSsoServer(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            SsoServerInfo samlInfo = await CyroDorManager.Instance.GetSupportSsoServer(username, cancellationToken);
            if (samlInfo == null || samlInfo.serverInfo == null)
            {
                samlInfo = new SsoServerInfo();
                SamlServer samlServer = await this.GetSamlServer(username);
                samlInfo.serverInfo = new SsoServer();
                samlInfo.serverInfo.title = samlServer.Title;
                samlInfo.serverInfo.provider = samlServer.Provider;
                samlInfo.serverInfo.samlRequestPageURL = samlServer.RequestPageURL;
                samlInfo.serverInfo.samlDynamicLinkDomain = samlServer.DynamicLinkDomain;
                samlInfo.serverInfo.samlTargetDomain = samlServer.TargetDomain;
            }

            return samlInfo;
        }

        public async Task<bool> PendingActivation(string username, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await CyroDorManager.Instance.PendingActivation(username, cancellationToken);
        }

        /// <summary>
        /// Gets a token keyed "username.deviceId", then fetches the organisation group from
        /// "passpolicy/?" plus the username's query string and loads it into a new policy. Any
        /// failure is logged and a default PasswordPolicy is returned instead of null.
        /// </summary>
        public async Task<PasswordPolicy> FetchPasswordPolicy(String userName)
        {
            Account accInfo = new Account();
            accInfo.Credential = new BasicCredential();
            accInfo.Credential.Username = userName;
            var tokenAcc = await APIRes.UseToken(CyroDorManager.TokenUsingCase.ACCOUNT,
             String.Format("{0}.{1}", accInfo.Credential.Username, Configuration.Get().DeviceID));

            accInfo.ID = tokenAcc.ID;
            accInfo.APIToken = tokenAcc.APIToken;
            String queryStr = GetQueryString(userName);
            PasswordPolicy passPolicy = new PasswordPolicy();
            try
            {
                String ordGroupJSONStr = await APIRes.FetchOrgGroup(URLExt.Parse(String.Format("passpolicy/?{0}", queryStr)),acc:accInfo);
                // Only a non-empty reply is parsed; an empty reply leaves the policy at its
                // defaults.
                if (!ordGroupJSONStr.IsNullOrEmpty() && ordGroupJSONStr != null)
                {
                    passPolicy.UpdateFromOrgGroup(JSONObject.Parse(ordGroupJSONStr));
                }
            }

            catch (Exception ex)
            {
                Log.STD_Exception("FetchPasswordPolicy", "Password Policy not found", ex);
            }
            return passPolicy;
        }


        /// <summary>
        /// Builds a status with one flag per rule and adds a translated message for each rule that
        /// fails. Apart from the username and keyword checks, which are given the password, every
        /// check reads a flag already set on the fetched policy object.
        /// </summary>
        public async Task<PasswordValidationStatus> ValidatePasswordPolicy(String userName, String password, CancellationToken cancellationToken = default)
        {
            PasswordPolicy passwordPolicy = await FetchPasswordPolicy(userName);
            PasswordValidationStatus passwordValidationStatus = new PasswordValidationStatus();
            // If no policy is available, every check is reported as failed and the password as
            // expired.
            if (passwordPolicy == null)
            {
                passwordValidationStatus.IsValid = false;
                passwordValidationStatus.IsMinimumLengthValid = false;
                passwordValidationStatus.IsMixLengthValid = false;
                passwordValidationStatus.IsAlphaNumberValid = false;
                passwordValidationStatus.IsSpecialSymbolValid = false;
                passwordValidationStatus.IsPwdAlreadyUsed = false;
                passwordValidationStatus.IsPasswordExpired = true;
            }
            else
            {

                // A false result here clears the length flag and adds a message formatted with the
                // policy's MinValue.
                if (!passwordPolicy.IsPasswordContainedUserName(userName, password))
                {
                    passwordValidationStatus.IsMinimumLengthValid = false;

                    var strBuilder = new StringBuilder();

                    strBuilder.AppendFormat(Translator.Get("passwordPolicyMessageHandler_username_label"), passwordPolicy.MinValue);
                    string firstMessageToAdd = strBuilder.ToString();
                    passwordValidationStatus.ValidationMessages.Add(firstMessageToAdd);
                }
                else
                {
                    passwordValidationStatus.IsMinimumLengthValid = true;
                }

                // Checked against KEY_WORDS. A false result also clears the length flag and adds
                // its own message, while an earlier true from the username check stays until a
                // later check clears it.
                if (!passwordPolicy.IsPasswordContainedKeywords(password, KEY_WORDS))
                {
                    passwordValidationStatus.IsMinimumLengthValid = false;

                    var strBuilder = new StringBuilder();

                    strBuilder.AppendFormat(Translator.Get("passwordPolicyMessageHandler_keywords_label"), passwordPolicy.MinValue);
                    string firstMessageToAdd = strBuilder.ToString();
                    passwordValidationStatus.ValidationMessages.Add(firstMessageToAdd);
                }

                if (!passwordPolicy.MinSizeValueOK)
                {
                    passwordValidationStatus.IsMinimumLengthValid = false;

                    var strBuilder = new StringBuilder();

                    strBuilder.AppendFormat(Translator.Get("passwordPolicyMessageHandler_min_label"), passwordPolicy.MinValue);
                    string firstMessageToAdd = strBuilder.ToString();
                    passwordValidationStatus.ValidationMessages.Add(firstMessageToAdd);
                }

                // Clears the same length flag as the minimum check, with a message formatted with
                // MaxValue.
                if (!passwordPolicy.MaxSizeValueOK)
                {
                    passwordValidationStatus.IsMinimumLengthValid = false;

                    var strBuilder = new StringBuilder();

                    strBuilder.AppendFormat(Translator.Get("passwordPolicyMessageHandler_min_label"), passwordPolicy.MaxValue);
                    string firstMessageToAdd = strBuilder.ToString();
                    passwordValidationStatus.ValidationMessages.Add(firstMessageToAdd);
                }

                if (!passwordPolicy.MixCharValueOK)
                {
                    passwordValidationStatus.IsMixLengthValid = false;
                    passwordValidationStatus.ValidationMessages.Add(Translator.Get("passwordPolicyMessageHandler_mixedValue_label"));
                }
                else
                {
                    passwordValidationStatus.IsMixLengthValid = true;
                }

                if (!passwordPolicy.AlphaNumValueOK)
                {
                    passwordValidationStatus.IsAlphaNumberValid = false;
                    passwordValidationStatus.ValidationMessages.Add(Translator.Get("passwordPolicyMessageHandler_alphaNum_label"));
                }
                else
                {
                    passwordValidationStatus.IsAlphaNumberValid = true;
                }

                if (!passwordPolicy.SpecialSymbolOK)
                {
                    passwordValidationStatus.IsSpecialSymbolValid = false;
                    passwordValidationStatus.ValidationMessages.Add(Translator.Get("passwordPolicyMessageHandler_sysmbol_label"));
                }
                else
                {
                    passwordValidationStatus.IsSpecialSymbolValid = true;
                }

                // Unlike the other rules, true here means failure: the password was used before.
                if (passwordPolicy.PwdAlreadyUsed)
                {
                    passwordValidationStatus.IsPwdAlreadyUsed = true;
                    passwordValidationStatus.ValidationMessages.Add(Translator.Get("passwordPolicyMessageHandler_isAlreadyUsed_label"));
                }
                else
                {
                    passwordValidationStatus.IsPwdAlreadyUsed = false;
                }

                // Checking Password expireation by passwordPolicy.PwdExpirationOK

                if (!passwordPolicy.PwdExpirationOK)
                {
                    passwordValidationStatus.IsPasswordExpired = true;
                    passwordValidationStatus.ValidationMessages.Add(Translator.Get("passwordPolicyMessageHandler_isPasswordExpired_label"));
                }
                else
                {
                    passwordValidationStatus.IsPasswordExpired = false;
                }

                // Overall validity comes from the status object's own PISNotValid, so it depends
                // on whichever flags that property combines.
                passwordValidationStatus.IsValid = !passwordValidationStatus.PISNotValid;
            }
            return passwordValidationStatus;
        }

        /// <summary>
        /// Adds a fixed server suffix before hashing, so "abc" is hashed as
        /// "abc:cyrodor-access-server". ChangePass relies on this exact form.
        /// </summary>
        public String GetMD5Password(String password)
        {
            return MD5.GetMd5String(password + ":cyrodor-access-server");
        }

        /// <summary>
        /// Returns the given user unchanged; the flags and internet requirement do not affect the
        /// result. The zero delay only completes at once.
        /// </summary>
        public async Task<User> ReAuthenticate(User user, Boolean isSetActive, Boolean requireInternet = true)
        {
            await Task.Delay(0);
            return user;
        }

        /// <summary>
        /// Creates the account on the server from the credential and detail, starting from an
        /// otherwise empty Account.
        /// </summary>
        public async Task<Account> Register(Credential credential, AccountDetail detail, Int64 countryCode = 1, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            Account acc = new Account();
            acc.Credential = credential;
            return await CyroDorManager.Instance.CreateAccount(acc, detail, cancellationToken);
        }

        async Task<User> FetchUser(Account acc, Company company, String otp,CancellationToken cancellationToken=default)
        {
            return await ManagerRegistry.Users.Fetch(acc, company, otp, cancellationToken);
        }

        /// <summary>
        /// Fetches the user for account, company and OTP, then stores it through the user-level
        /// SetUser, so the same null-on-failure rule applies.
        /// </summary>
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
            // This check is outside the try, so an already-cancelled token throws to the caller. A
            // cancellation raised later inside the try is caught and gives null.
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                await ManagerRegistry.Users.SetActiveUser(user, false);

                if (syncNotification)
                {
                    // With no push token stored yet, registration is started again; otherwise the
                    // stored token is sent to the server.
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
                // Any failure, including in setting the active user, is logged and ends as a null
                // return.
                Log.Exception("SetUser", ex.Message, ex);
            }

            return null;
        }

        /// <summary>
        /// Returns false both when the server rejects the password and when the call throws.
        /// </summary>
        public async Task<Boolean> VerifyPassword(String pass, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean isPass = false;
            try
            {
                isPass = await APIRes.Verify(pass, cancellationToken: cancellationToken);
            }
            catch (Exception ex)
            {
                Log.STD_Exception("VerifyPassword", "Failed to Verify password:", ex);
            }

            return isPass;
        }

        /// <summary>
        /// Verifies using the account's salt, at most twice. After a first failure the user is
        /// stored again through SetUser, with notification sync, and the refreshed user is used for
        /// the retry.
        /// </summary>
        public async Task<Boolean> VerifyInitialPassWord(User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean isPass = false;
            for (int idx = 0; idx < 2; idx++)
            {
                try
                {
                    isPass = await APIRes.Verify(user.Account.Salt, cancellationToken: cancellationToken);
                    break;
                }
                catch (Exception ex)
                {
                    Log.STD_Exception("VerifyInitialPassWord", "Failed to Verify password:", ex);
                    if (idx == 0)
                    {
                        // If SetUser returns null, reading user.Account in the second attempt
                        // throws inside the try, so the loop ends and false is returned.
                        user = await SetUser(user.Account, user.Company, null, true, cancellationToken: cancellationToken);
                    }
                }
            }

            return isPass;
        }

        /// <summary>
        /// Posts phone number and call ID to the activation OTP endpoint using an account with an
        /// empty basic credential. The reply's success, message and status fields are mapped into a
        /// RequestCallResult; a null reply gives null.
        /// </summary>
        public async Task<RequestCallResult> GetActivationCallStatus(String phoneNumber, String callId, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            Account accInfo = new Account();
            accInfo.Credential = new BasicCredential();
            JSONObject rspData = await APIRes.GetActiveCallStatus(accInfo, URLExt.Parse("enduser/requestActivateOtp"),
                                       new JSONObject().Put("phoneNumber", phoneNumber).Put("callId", callId),
                                       cancellationToken: cancellationToken);
            if (rspData != null)
            {
                RequestCallResult rsq = new RequestCallResult();
                // The success flag arrives as a string and is turned into a boolean by
                // ToBooleanV2.
                rsq.success = rspData["success"].AsString().ToBooleanV2();
                rsq.message = rspData["message"].AsString();
                rsq.status = rspData["status"].AsString();

                return rsq;
            }
            return null;
        }

        /// <summary>
        /// Requests an activation OTP call for the account's exchange ID. Captcha fields go in only
        /// when both a non-negative key and a non-null code are given, so the default key of -1
        /// sends no captcha.
        /// </summary>
        public async Task<RequestCallResult> requestCallOtpToActive(Account acc, String phoneNumber, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            JSONObject rspData;
            if (captchaKey < 0 || captchaCode == null)
            {
                rspData = await APIRes.RequestOTP(acc, URLExt.Parse("enduser/requestActivateOtp"),
                                           new JSONObject().Put("phoneNumber", phoneNumber)
                                            .Put("exchangeId", acc.ExchangeId),
                                           cancellationToken: cancellationToken);
            }
            else
            {
                rspData = await APIRes.RequestOTP(acc, URLExt.Parse("enduser/requestActivateOtp"),
                                            new JSONObject().Put("phoneNumber", phoneNumber)
                                             .Put("captchaKey", captchaKey)
                                             .Put("captchaCode", captchaCode)
                                             .Put("exchangeId", acc.ExchangeId),
                                            cancellationToken: cancellationToken);
            }

            if (rspData != null)
            {
                RequestCallResult rsq = new RequestCallResult();
                rsq.success = rspData["success"].AsString().ToBooleanV2();
                rsq.message = rspData["message"].AsString();
                rsq.status = rspData["status"].AsString();

                return rsq;
            }
            return null;
        }

        /// <summary>
        /// A null captcha code is sent as an empty string; the key, even the default -1, is sent as
        /// given.
        /// </summary>
        public async Task<RequestCallResult> requestCallOtpToActive(String phoneNumber, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var otpResp=await CyroDorManager.Instance.requestCallOtpToActive(phoneNumber, captchaKey, captchaCode==null?"":captchaCode, cancellationToken);

            if (otpResp != null)
            {
                RequestCallResult rsq = new RequestCallResult();
                rsq.success = otpResp.success;
                rsq.message = otpResp.message;
                rsq.status = otpResp.status;

                return rsq;
            }
            return null;
        }

        /// <summary>
        /// Unlike the activation variant, a null captcha code is sent on as null.
        /// </summary>
        public async Task<RequestCallResult> requestCallOtpToLogin(String phoneNumber, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            var otpResp=await CyroDorManager.Instance.requestCallOtpToLogin(phoneNumber, captchaKey, captchaCode, cancellationToken);

            if (otpResp != null)
            {
                RequestCallResult rsq = new RequestCallResult();
                rsq.success = otpResp.success;
                rsq.message = otpResp.message;
                rsq.status = otpResp.status;

                return rsq;
            }
            return null;

        }


        /// <summary>
        /// Sends the same request and maps the reply the same way as GetActivationCallStatus.
        /// </summary>
        public async Task<RequestCallResult> GetCallStatus(String phoneNumber, String callId, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            Account accInfo = new Account();
            accInfo.Credential = new BasicCredential();
            JSONObject rspData = await APIRes.GetActiveCallStatus(accInfo, URLExt.Parse("enduser/requestActivateOtp"),
                                       new JSONObject().Put("phoneNumber", phoneNumber).Put("callId", callId),
                                       cancellationToken: cancellationToken);
            if (rspData != null)
            {
                RequestCallResult rsq = new RequestCallResult();
                rsq.success = rspData["success"].AsString().ToBooleanV2();
                rsq.message = rspData["message"].AsString();
                rsq.status = rspData["status"].AsString();

                return rsq;
            }
            return null;

        }

        public async Task<Boolean> RequestOTP(String phoneNumber, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return true;
        }

        public async Task<Boolean> ReRequestOTP(Account acc, long captchaKey = -1, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return true;
        }

        public async Task<Boolean> reRequestOtpV3(string phoneNumber, long captchaKey, String captchaCode = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            return true;
        }

        /// <summary>
        /// Copies the key and image data from the server's captcha into a new Captcha; null when
        /// the server returned none.
        /// </summary>
        public async Task<Captcha> RequestCaptcha(string phoneNumber, long captchaKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var otpResp=await CyroDorManager.Instance.RequestCapcha(phoneNumber, captchaKey, cancellationToken);
            if (otpResp != null) 
            {
                
                return new Captcha{
                    key=otpResp.Key,
                    imageData=otpResp.ImageData
                };     
            }
            return null;
        }

        /// <summary>
        /// Same mapping as RequestCaptcha, but for a new image under an existing captcha key.
        /// </summary>
        public async Task<Captcha> RefreshCaptcha(string phoneNumber, long captchaKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            var otpResp=await CyroDorManager.Instance.RefreshCapcha(phoneNumber, captchaKey, cancellationToken);

            if (otpResp != null)
            {
                return new Captcha{
                    key = otpResp.Key,
                    imageData = otpResp.ImageData
                };
            }
            return null;
        }

        public async Task<Boolean> VerifyCaptcha(string phoneNumber, long captchaKey, String captchaCode, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            return await CyroDorManager.Instance.VerifyCapcha(phoneNumber, captchaKey, captchaCode, cancellationToken);
        }

        /// <summary>
        /// Clears all four link properties so that ExistedLinkData reports false afterwards;
        /// LastDeepLinkData is not touched.
        /// </summary>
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

        /// <summary>
        /// True when the link data is equal to the last data routed by ActiveChecking, including
        /// when both are empty.
        /// </summary>
        public Boolean IsDeepLinkProcessing()
        {
            return String.Equals(OpenFromUrlData, LastDeepLinkData);
        }

        #region SAML
        /// <summary>
        /// Starts from the default SAML object for the username, marks the request as activation
        /// with the PIN, and asks the server for the redirect URL.
        /// </summary>
        public async Task<String> BuildSamlURLForActivation(String username, String pin, long companyKey = -1, String relayState = null)
        {
            JSONObject obj = GenerateDefaultSamlObject(username);
            obj.Put(SAML_ACTIVATION_CODE_TAG, pin);
            obj.Put(SAML_IS_ACTIVATED_ACCOUNT_TAG, true);
            obj.Put(SAML_IS_LOGIN_ACCOUNT_TAG, false);
            // Keys of zero or below, including the default -1, leave the company key out of the
            // request.
            if (companyKey > 0)
            {
                obj.Put(SAML_COMPANY_KEY_TAG, companyKey);
            }

            // Relay state is added only when it is non-empty.
            if (!String.IsNullOrEmpty(relayState))
            {
                obj.Put(SAML_EXTRA_RELAY_STATE_TAG, relayState);
            }

            return await getSSOReDirectURL(username, obj);
        }

        /// <summary>
        /// Same shape as the activation builder but with the login flag set and no activation code.
        /// </summary>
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

        public async Task<string> GenerateChallenge(CancellationToken cancellationToken = default(CancellationToken))
        {
            string rspChallenge = await APIRes.ChallengeToken(cancellationToken: cancellationToken);
            return rspChallenge;
        }

        /// <summary>
        /// Sends the attestation for the active user's username to the device service and decodes
        /// the reply as an enrollment token. When the token decodes, the user is stored again with
        /// no OTP and no notification sync, and the user captured at the start is returned;
        /// otherwise null.
        /// </summary>
        public async Task<User> VerifyAttestation(string attestationBase64, string clientDataHash, string keyIdentifier, string challenge, CancellationToken cancellationToken = default(CancellationToken))
        {
            var activeUser = ManagerRegistry.Users.GetActiveUser();
            if (activeUser != null)
            {
                var regRsp = await CyroDorDevice.GetInstance().VerifyAttestation(activeUser.Account.Credential.Username, null, attestationBase64, clientDataHash, keyIdentifier, challenge);
                if (regRsp != null)
                {
                    var jwtToken = JsonWebToken.DecodeToObject<JWEnrollToken>(regRsp);
                    if (jwtToken != null)
                    {
                        await SetUser(activeUser.Account, activeUser.Company, null, false, cancellationToken);
                        return activeUser;
                    }
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Checks the server address the user typed: the app is pointed at it and its portal
        /// settings are fetched; true when the server answered them.
        /// </summary>
        public bool ValidateURL(string url, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Blocks the calling thread until the async server setup finishes. Exceptions come
            // through unwrapped, not inside an AggregateException.
            return com.cyrodor.Access.Utils.UtilsHelper.ConfigServerUrl(url, cancellationToken).GetAwaiter().GetResult();
        }
    }
}
