using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Net;

using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;
using App.Auth;
using Resources;
using Newtonsoft.Json;

namespace AccountClient
{
    public class AccountApi : ApiClientBase
    {
        private const string AppVersionField = "APP_VERSION";
        private const string BluetoothMacField = "BLUETOOTH_M_A_C";
        private const string CountryKeyField = "COUNTRY_KEY";
        private const string DeviceTypeField = "DEVICE_TYPE";
        private const string AccountField = "account";
        private const string GenderField = "GENDER";
        private const string HardwareField = "HARDWARE";
        private const string InfoField = "INFO";
        private const string MemoryAvailField = "MEMORY_AVAIL";
        private const string NameField = "NAME";
        private const string NotifyField = "NOTIFY";
        private const string OperatingSystemField = "OPERATING_SYSTEM";
        private const string PinField = "P_I_N";
        private const string PasswordField = "PWD";
        private const string RegistrationKeyField = "REGISTRATION_KEY";
        private const string SecuritiesField = "SECURITIES";
        private const string TokenField = "TOKEN";
        private const string UdidField = "U_D_I_D";
        private const string VersionField = "VERSION";
        private const string AppPackageNameField = "APP_PACKAGE_NAME";
        private const string WifiMacField = "WI_FI_M_A_C";
        private const string AccountPath = "/account";
        private const string UserNameField = "USERNAME";

        private const string ActivateOneTimeField = "ACTIVATE_ONE_TIME";
        private const string AuthenticationMethodsField = "AUTHENTICATION_METHODS";

        private const string InitialPasswordAlreadySent = "the initial temporary password has already been sent";
        private const string InitialPasswordSuccess = "initial temporary password success";

        private const string CaptchaCodeField = "CAPTCHA_CODE";
        private const string CaptchaKeyField = "CAPTCHA_KEY";

        private const string SdkUuidField = "SWDK_UUID";

        private const string AuthenResultField = "AUTHEN_RESULT";

        private const string IsAcceptPrivacyPolicyField = "IS_ACCEPT_PRIVACY_POLICY";

        private const string SidField = "SID";

        private const string ErrorField = "ERROR";
        private const string SuccessField = "SUCCESS";

        private const string SdkField = "s0002755e";

        public AccountApi(PortalClient endPoint) : base(endPoint)
        {
        }

        /// <summary>
        /// Activates this device for an account and returns the same Account instance, now filled
        /// from the server response. Returns null when credential is null.
        /// </summary>
        public async Task<Account> Active(Account info, Credential credential, string pin, CancellationToken cancellationToken = default)
        {
            if (credential != null)
            {
                var identifier = string.Empty;
                // The identifier depends on the credential kind. OTP credentials, and certificate
                // credentials when not activating in one step, send the empty-password form. Every
                // other case derives it from the Base64 of the API password, so ApiPassword must
                // be non-null there.
                if (credential is OTPCredential)
                {
                    identifier = generateEmptyPassword();
                }
                else if (credential is CertificateCredential && !info.ActivateOneTime)
                {
                    identifier = generateEmptyPassword();
                }
                else
                {
                    identifier = generatePWD(string.Empty, string.Empty, credential.ApiPassword.Base64Encode());
                }

                var request = new JSONObject()
                    .Put(StringTable.GetUserNameKey(), credential.ApiUserName)
                    .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform())
                    .Put(StringTable.GetString833(), GetEndpoint().GetNotificationToken())
                    .Put(StringTable.GetString834(), identifier)
                    .Put(StringTable.GetString835(), info.Detail == null ? new JSONObject() : info.Detail.ToPut())
                    .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                    .Put(StringTable.GetString836(), pin)
                    .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                    .Put(StringTable.GetDeviceInfoKey(), GetEndpoint().GetDevice().GetDeviceInfo())
                    .Put(StringTable.GetDeviceNameKey(), GetEndpoint().GetDevice().GetDeviceName())
                    .Put(StringTable.GetOsVersionKey(), GetEndpoint().GetDevice().GetOsVersion())
                    .Put(StringTable.GetVersionKey(), GetEndpoint().GetDevice().GetBuildVersion())
                    .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                    .Put(StringTable.GetString839(), GetEndpoint().GetDevice().GetWifiMac())
                    .Put(StringTable.GetString840(), GetEndpoint().GetDevice().GetBluetoothMac())
                    .Put(StringTable.GetString841(), GetEndpoint().GetDevice().GetMemoryAvailable())
                    .Put(StringTable.GetString842(), new JSONArray());
                // One-step activation and ordinary activation send different field sets. One-step
                // activation sends the flag, the authentication methods serialized as a JSON
                // string, and the country only when positive. Ordinary activation always sends the
                // registration token, the registration key and the country, even when it is zero.
                if (info.ActivateOneTime)
                {
                    request.Put(StringTable.GetString843(), info.ActivateOneTime);
                    request.Put(StringTable.GetString844(), Newtonsoft.Json.JsonConvert.SerializeObject(info.AuthenticationMethods));
                    if (info.CountryID > 0)
                    {
                        request.Put(StringTable.GetString845(), info.CountryID);
                    }
                }
                else
                {
                    request.Put(StringTable.GetTokenKey(), info.RegistrationToken);
                    request.Put(StringTable.GetString846(), info.RegistrationKey);
                    request.Put(StringTable.GetString845(), info.CountryID);
                }

                if (!string.IsNullOrEmpty(GetEndpoint().GetSdkUuid()))
                {
                    request.Put(StringTable.GetString847(), GetEndpoint().GetSdkUuid());
                }

                var response = await putJson(StringTable.GetString848(), request, () => getHeaderToken(credential.ApiUserName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpPut(), identifier, info.RegistrationToken), 0, cancellationToken).ConfigureAwait(false);
                var dataObject = await extractData(response, info.ID, -1);
                if (dataObject == null)
                {
                    return null;
                }
                // An error in the response does not stop activation. Only the remote-active-device
                // code is recorded; parsing and context registration still go ahead on the same
                // data.
                if (dataObject.Has(StringTable.GetErrorKey()))
                {
                    if (ApiErrorMapper.GetErrorCode(dataObject.GetString(StringTable.GetErrorKey())) == Errors.RemoteActiveDevice)
                    {
                        info.isRemoteActiveDevice = true;
                    }
                }

                info.Credential = credential;
                // The server may wrap the account as a JSON string under its own key or return it
                // at the top level. The nested form is a string, so it is parsed into a JSONObject
                // before use.
                if (dataObject.Has(StringTable.GetString849()))
                {
                    var accountObject = new JSONObject(dataObject.GetString(StringTable.GetString849()));
                    info.Parse(accountObject);
                }
                else
                {
                    info.Parse(dataObject);
                }
                // This must run after Parse, because the token is only known once the response has
                // filled RegistrationToken.
                info.Credential.AccountToken = info.RegistrationToken;
                // The context is keyed by the parsed account ID, so it has to be added after Parse
                // has set that ID.
                AddAccountContext(new AccountContext(info.ID, credential, getCheckCode(response)));

                return info;
            }
            else
            {
                // A null credential gives a null result without any request being sent.
                return null;
            }
        }

        /// <summary>
        /// Asks the server, before activation, what activation is possible for this username and
        /// PIN. The header uses the empty-password identifier because no account key exists yet.
        /// </summary>
        public async Task<ActivationCheckingResult> ActiveChecking(string username, string pin, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString850();
            var userApiKeyPreActive = generateEmptyPassword();

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), username)
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetString836(), pin);
            var response = await postJson($"{StringTable.GetApiPrefix()}{deviceIdentifier}", request, () => getHeaderToken(username, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);

            var dataObject = await extractData(response, -1, -1);

            var result = new ActivationCheckingResult();
            result.Parse(dataObject);

            return result;
        }

        /// <summary>
        /// Returns the SSO redirect data as raw JSON text, via the v2 API. The request and the
        /// result are written only through the privacy log channel.
        /// </summary>
        public async Task<string> getSSOReDirectURL(string username, JSONObject request, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString851();
            var userApiKeyPreActive = generateEmptyPassword();

            Log.Privacy(StringTable.GetString852(), string.Format(StringTable.GetString853(), request));

            var response = await postJson($"{StringTable.GetApiPrefix()}{deviceIdentifier}", request, () => getHeaderToken(username, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), ApiServerVersion.ApiV2, 0, cancellationToken).ConfigureAwait(false);

            var dataObject = await extractDataV3(response, -1, -1, true);
            Log.Privacy(StringTable.GetString852(), string.Format(StringTable.GetString854(), dataObject));
       
            return dataObject.ToString();
        }

        /// <summary>
        /// Same as getSSOReDirectURL but for the OAuth endpoint, and with no logging.
        /// </summary>
        public async Task<string> getOAuthSSOReDirectURL(string username, JSONObject request, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString855();
            var userApiKeyPreActive = generateEmptyPassword();
            var response = await postJson($"{StringTable.GetApiPrefix()}{deviceIdentifier}", request, () => getHeaderToken(username, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), ApiServerVersion.ApiV2, 0, cancellationToken).ConfigureAwait(false);

            var dataObject = await extractDataV3(response, -1, -1, true);
            return dataObject.ToString();
        }

        /// <summary>
        /// Returns true only when the response data carries the success key; a null data object
        /// gives false.
        /// </summary>
        public async Task<bool> AcceptPrivacy(Account info, Credential credential, CancellationToken cancellationToken = default)
        {
            var identifier = generateEmptyPassword();
            var response = await getJson(StringTable.GetString856(), () => getHeaderToken(credential.ApiUserName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, info.RegistrationToken), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, info.ID, -1);

            return dataObject != null && dataObject.Has(StringTable.GetSuccessKey());
        }

        /// <summary>
        /// Returns null when the response holds no data object.
        /// </summary>
        public async Task<PrivacyPolicy> RetrievePrivacyPolicy(Account info, Credential credential, CancellationToken cancellationToken = default)
        {
            var identifier = generateEmptyPassword();
            var response = await getJson(StringTable.GetString857(), () => getHeaderToken(credential.ApiUserName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, info.RegistrationToken), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, info.ID, -1);

            if (dataObject != null)
            {
                var privacyPolicy = new PrivacyPolicy();
                privacyPolicy.Parse(dataObject);
                return privacyPolicy;
            }

            return null;
        }

        /// <summary>
        /// Parses the status even when the data object is null, so the result depends on how
        /// PrivacyStatus.Parse handles null.
        /// </summary>
        public async Task<PrivacyStatus> ValidatePrivacyPolicyStatus(Account info, Credential credential, CancellationToken cancellationToken = default)
        {
            var identifier = generateEmptyPassword();
            var response = await getJson(StringTable.GetString858(), () => getHeaderToken(credential.ApiUserName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, info.RegistrationToken), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, info.ID, -1);

            var status = new PrivacyStatus();
            status.Parse(dataObject);

            return status;
        }

        /// <summary>
        /// OTP credentials are passed to AuthenticateByOtp. Every other credential signs in with an
        /// identifier derived from its API password.
        /// </summary>
        public async Task<Account> Authenticate(Credential credential, bool ignoreDeviceActivation = false, CancellationToken cancellationToken = default)
        {
            //Credential Is OTP
            if (credential is OTPCredential)
            {
                return await AuthenticateByOtp((OTPCredential)credential, cancellationToken);
            }

            string url = $"{StringTable.GetString859()}{GetEndpoint().GetPlatform()}{StringTable.GetString860()}{GetEndpoint().GetDevice().GetAppPackageName()}";
            if (!string.IsNullOrEmpty(GetEndpoint().GetSdkUuid()))
            {
                url = $"{url}{StringTable.GetString861()}{GetEndpoint().GetSdkUuid()}";
            }

            // This flag only appends a query suffix; the server decides what skipping device
            // activation means.
            if (ignoreDeviceActivation)
            {
                url += StringTable.GetString862();
            }

            var identifier = generatePWD(string.Empty, string.Empty, credential.ApiPassword.Base64Encode());

            var response = await getJson(url, () => getHeaderToken(credential.ApiUserName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);

            var account = new Account();
            account.Credential = credential;
            account.Parse(dataObject);
            // The credential takes the token from the parsed account so that later calls signed
            // with this credential carry it.
            credential.AccountToken = account.RegistrationToken;
            AddAccountContext(new AccountContext(account.ID, credential, getCheckCode(response)));
            return account;
        }

        /// <summary>
        /// Returns true only when the data holds the success key; a missing data object counts as
        /// false.
        /// </summary>
        public async Task<bool> Existing(string userName, CancellationToken cancellationToken = default)
        {
            var identifier = generateEmptyPassword();
            var url = string.Format(StringTable.GetString863(), userName, GetEndpoint().GetDevice().GetOperatingSystem(), identifier, GetEndpoint().GetVersion());
            var response = await getJson(url, () => getHeaderToken(userName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            if (dataObject != null)
            {
                return dataObject.Has(StringTable.GetSuccessKey());
            }

            return false;
        }

        /// <summary>
        /// Looks up the SAML server by the domain part of the username. Returns null for an empty
        /// or malformed name, and an empty SamlServer when the server returns no data.
        /// </summary>
        public async Task<SamlServer> GetSamlServer(string userName, CancellationToken cancellationToken = default)
        {
            if (userName.IsNullOrEmpty())
            {
                return null;
            }

            var identifier = generateEmptyPassword();
            var index = userName.IndexOf('@');
            // The '@' must have at least one character before it, so a name starting with '@'
            // returns null. A name ending in '@' passes and requests an empty domain.
            if (index < 1 || index >= userName.Length)
            {
                return null;
            }

            var domain = userName.Substring(index + 1);
            var url = string.Format(StringTable.GetString864(), domain);
            var response = await getJson(url, () => getHeaderToken(userName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, null), 0, ApiServerVersion.ApiV2, cancellationToken).ConfigureAwait(false);

            var dataObject = await extractDataV3(response, -1, -1, true);
            var res = new SamlServer();
            if (dataObject != null)
            {
                res.Parse((JSONObject)dataObject);
            }

            return res;
        }


        /// <summary>
        /// Returns null for an empty name, and an empty SsoServerInfo rather than null when the
        /// server returns no data.
        /// </summary>
        public async Task<SsoServerInfo> GetSupportSsoServer(string userName, CancellationToken cancellationToken = default)
        {

            if (userName.IsNullOrEmpty())
            {
                return null;
            }

            var identifier = generateEmptyPassword();
           
           var url = string.Format(StringTable.GetString865(), userName);
            var response = await getJson(url, () => getHeaderToken(userName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, null), 0, ApiServerVersion.ApiV2, cancellationToken).ConfigureAwait(false);

            var dataObject = await extractDataV3(response, -1, -1, true);
            var res = new SsoServerInfo();
            if (dataObject != null)
            {
                res.Parse((JSONObject)dataObject);
            }

            return res;
        }

               public async Task<bool> PendingActivation(string userName, CancellationToken cancellationToken = default)
        {
            var identifier = generateEmptyPassword();
            var url = string.Format(StringTable.GetString866(), userName);
            var response = await getJson(url, () => getHeaderToken(userName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            if (dataObject != null)
            {
                return dataObject.Has(StringTable.GetSuccessKey());
            }

            return false;
        }
        
        /// <summary>
        /// Always returns a policy object; it stays unparsed when no data comes back.
        /// </summary>
        public async Task<PasswordPolicy> GetPasswordPolicy(string userName, CancellationToken cancellationToken = default)
        {
            var identifier = generateEmptyPassword();
            var url = string.Format(StringTable.GetString867(), userName);
            var response = await getJson(url, () => getHeaderToken(userName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var res = new PasswordPolicy();
            if (dataObject != null)
            {
                res.Parse(dataObject);
            }

            return res;
        }

        /// <summary>
        /// Registers a new account. The ArgumentNullException guard is there because the credential
        /// is dereferenced straight away.
        /// </summary>
        public async Task<Account> Register(Credential credential, AccountDetail detail, long country, CancellationToken cancellationToken = default)
        {
            if (credential == null)
            {
                throw new ArgumentNullException(StringTable.GetString868());
            }

            // ApiPassword may be null here; the null-conditional passes null on to generatePWD
            // instead of throwing.
            var identifier = generatePWD(string.Empty, string.Empty, credential.ApiPassword?.Base64Encode());

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), credential.ApiUserName)
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform())
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetString834(), identifier)
                .Put(StringTable.GetString835(), detail == null ? new JSONObject() : detail.ToPost())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetOsVersionKey(), GetEndpoint().GetDevice().GetOsVersion())
                .Put(StringTable.GetDeviceInfoKey(), GetEndpoint().GetDevice().GetDeviceInfo())
                .Put(StringTable.GetDeviceNameKey(), GetEndpoint().GetDevice().GetDeviceName())
                .Put(StringTable.GetString845(), country)
                .Put(StringTable.GetString869(), StringTable.GetSidValue());

            if (!string.IsNullOrEmpty(GetEndpoint().GetSdkUuid()))
            {
                request.Put(StringTable.GetString847(), GetEndpoint().GetSdkUuid());
            }

            var response = await postJson(StringTable.GetString848(), request, () => getHeaderToken(credential.ApiUserName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpPost(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var account = new Account { Detail = detail, CountryID = country };
            account.Credential = credential;
            account.Parse(dataObject);
            credential.AccountToken = account.RegistrationToken;

            // A context is registered only for a positive ID, so a failed registration still
            // returns an Account but leaves no context.
            if (account.ID > 0)
            {
                AddAccountContext(new AccountContext(account.ID, credential, getCheckCode(response)));
            }

            return account;
        }

        /// <summary>
        /// Checks a candidate password against the server rules through the v2 API. The result is
        /// true only when the data is a JSON object holding the success key.
        /// </summary>
        public async Task<bool> VerifyPassword(string pass, CancellationToken cancellationToken = default)
        {
            var isOk = false;
            var identifier = generateEmptyPassword();
            var endpoint = StringTable.GetString870();
            var request = new JSONObject().Put(StringTable.GetString871(), pass);
            var response = await postJson($"{StringTable.GetApiPrefix()}{endpoint}", request, () => getHeaderToken(string.Empty, endpoint, StringTable.GetHttpPost(), identifier, null), ApiServerVersion.ApiV2, 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractDataV3(response, -1, -1, true);
            if (dataObject is JSONObject)
            {
                isOk = ((JSONObject)dataObject).Has(StringTable.GetSuccessKey());
            }

            return isOk;
        }

        /// <summary>
        /// This variant sends the password in the query string, so it is URL-encoded first. For
        /// example, "a b&amp;c" becomes "a+b%26c". It reads the raw response rather than extracted
        /// data.
        /// </summary>
        public async Task<bool> VerifyPasswordV1(string pass, CancellationToken cancellationToken = default)
        {
            var isOk = false;
            var pwdEncode = System.Net.WebUtility.UrlEncode(pass);
            var identifier = generateEmptyPassword();
            var url = $"{StringTable.GetString873()}{pwdEncode}";
            var response = await getJson(url, () => getHeaderToken(string.Empty, StringTable.GetString872(), StringTable.GetHttpGet(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = response;
            if (dataObject != null)
            {
                isOk = dataObject.Has(StringTable.GetSuccessKey());
            }

            return isOk;
        }

        /// <summary>
        /// Returns true only when the success value equals one of two fixed strings; any other
        /// value, or no success key, gives false.
        /// </summary>
        public async Task<bool> CheckInitialedPassword(User usr, CancellationToken cancellationToken = default)
        {
            var iden = generatePWD(string.Empty, string.Empty, string.Empty);
            var request = new JSONObject()
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform())
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetOsVersionKey(), GetEndpoint().GetDevice().GetOsVersion())
                .Put(StringTable.GetDeviceInfoKey(), GetEndpoint().GetDevice().GetDeviceInfo())
                .Put(StringTable.GetDeviceNameKey(), GetEndpoint().GetDevice().GetDeviceName());
            var url = StringTable.GetString874();
            // This header overload is keyed by the user's account and user IDs rather than by a
            // username.
            var response = await postJson(url, request, () => getHeaderToken(usr.AccountID, usr.ID, StringTable.GetDefaultDeviceId(), StringTable.GetHttpPost(), null), 0, cancellationToken).ConfigureAwait(false);
            var jData = await extractData(response, usr.AccountID, usr.ID);
            if (jData != null && jData.Has(StringTable.GetSuccessKey()))
            {
                var jRes = jData.GetString(StringTable.GetSuccessKey());
                if (string.Equals(jRes, StringTable.GetString875()) || string.Equals(jRes, StringTable.GetString876()))
                {
                    return true;
                }
                return false;
            }
            return false;
        }


        /// <summary>
        /// Polls the status of an activation phone call by its call ID. Returns null when no data
        /// comes back.
        /// </summary>
        public async Task<RequestCallResult> GetActivationCallStatus(string phoneNumber, string callId, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString877();
            var userApiKeyPreActive = generateEmptyPassword();
            var url = $"{StringTable.GetApiPrefix()}{deviceIdentifier}";

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), phoneNumber)
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform())
                .Put(StringTable.GetString878(), callId);
            var response = await postJson(url, request, () => getHeaderToken(phoneNumber, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var result = new RequestCallResult();
            if (dataObject != null)
            {
                result.Parse(dataObject);

                return result;
            }

            return null;
        }

        public async Task<RequestCallResult> requestCallOtpToActive(Account account, string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default)
        {

            var deviceIdentifier = StringTable.GetString879();
            var userApiKeyPreActive = generateEmptyPassword();
            var url = $"{StringTable.GetApiPrefix()}{deviceIdentifier}";

            var request = new JSONObject()
                .Put(StringTable.GetString846(), account.RegistrationKey)
                .Put(StringTable.GetUserNameKey(), phoneNumber)
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform());
            // The package name is sent only when the device reports a non-default app package.
            if (GetEndpoint().GetDevice().GetAppPackage() != default(AppPackage))
            {
                request.Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName());
            }

            // The captcha key and code are sent together, and only when a code is given. A key
            // with no code is dropped.
            if (!captchaCode.IsNullOrEmpty())
            {
                request.Put(StringTable.GetString880(), captchaCode);
                request.Put(StringTable.GetString881(), captchaKey);
            }

            var response = await postJson(url, request, () => getHeaderToken(phoneNumber, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var result = new RequestCallResult();
            if (dataObject != null)
            {
                result.Parse(dataObject);
                return result;
            }

            return null;
        }


        /// <summary>
        /// Same as the account overload, without the registration key and using a different
        /// endpoint.
        /// </summary>
        public async Task<RequestCallResult> requestCallOtpToActive(string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString882();
            var userApiKeyPreActive = generateEmptyPassword();
            var url = $"{StringTable.GetApiPrefix()}{deviceIdentifier}";

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), phoneNumber)
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform());
            if (GetEndpoint().GetDevice().GetAppPackage() != default(AppPackage))
            {
                request.Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName());
            }

            if (!captchaCode.IsNullOrEmpty())
            {
                request.Put(StringTable.GetString880(), captchaCode);
                request.Put(StringTable.GetString881(), captchaKey);
            }

            var response = await postJson(url, request, () => getHeaderToken(phoneNumber, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var result = new RequestCallResult();
            if (dataObject != null)
            {
                result.Parse(dataObject);
                return result;
            }

            return null;
        }


        /// <summary>
        /// Unlike the activation variants, this always sends the package name.
        /// </summary>
        public async Task<RequestCallResult> requestCallOtpToLogin(string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString883();
            var userApiKeyPreActive = generateEmptyPassword();
            var url = $"{StringTable.GetApiPrefix()}{deviceIdentifier}";

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), phoneNumber)
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform());
            if (!captchaCode.IsNullOrEmpty())
            {
                request.Put(StringTable.GetString880(), captchaCode);
                request.Put(StringTable.GetString881(), captchaKey);
            }

            var response = await postJson(url, request, () => getHeaderToken(phoneNumber, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var result = new RequestCallResult();
            if (dataObject != null)
            {
                result.Parse(dataObject);
                return result;
            }

            return null;
        }


        public async Task<RequestCallResult> GetCallStatus(string phoneNumber, string callId, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString884();
            var userApiKeyPreActive = generateEmptyPassword();
            var url = $"{StringTable.GetApiPrefix()}{deviceIdentifier}";

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), phoneNumber)
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform())
                .Put(StringTable.GetString878(), callId);
            var response = await postJson(url, request, () => getHeaderToken(phoneNumber, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var result = new RequestCallResult();
            if (dataObject != null)
            {
                result.Parse(dataObject);
                return result;
            }

            return null;
        }

        /// <summary>
        /// Success is accepted in two forms: a success key, or the success text anywhere in the
        /// lower-cased JSON.
        /// </summary>
        public async Task<bool> RequestOTP(string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString885();
            var userApiKeyPreActive = generateEmptyPassword();
            var url = $"{StringTable.GetApiPrefix()}{deviceIdentifier}";

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), phoneNumber)
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform());

            if (!captchaCode.IsNullOrEmpty())
            {
                request.Put(StringTable.GetString880(), captchaCode);
                request.Put(StringTable.GetString881(), captchaKey);
            }

            var response = await postJson(url, request, () => getHeaderToken(phoneNumber, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            if (dataObject == null)
            {
                return false;
            }

            // The null-conditional is redundant after the null check above, and harmless.
            if (dataObject?.Has(StringTable.GetSuccessKey()) == true)
            {
                return true;
            }

            var strData = dataObject?.ToString()?.ToLower()?.Contains(StringTable.GetSuccessText());
            if (strData == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The signing identifier follows the credential kind, as in Active; non-OTP credentials
        /// need ApiPassword.
        /// </summary>
        public async Task<bool> ReRequestOTP(Account account, Credential credential, long captchaKey, string captchaCode, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString886();
            string userApiKeyPreActive = null;
            if (credential is OTPCredential)
            {
                userApiKeyPreActive = generateEmptyPassword();
            }
            else
            {
                userApiKeyPreActive = generatePWD(string.Empty, string.Empty, credential.ApiPassword.Base64Encode());
            }

            var request = new JSONObject()
                .Put(StringTable.GetString846(), account.RegistrationKey)
                .Put(StringTable.GetString833(), GetEndpoint().GetNotificationToken())
                .Put(StringTable.GetUserNameKey(), credential.ApiUserName)
                .Put(StringTable.GetDeviceTypeKey(), GetEndpoint().GetPlatform())
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetString834(), userApiKeyPreActive)
                .Put(StringTable.GetString835(), account.Detail == null ? new JSONObject() : account.Detail.ToPost())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetOsVersionKey(), GetEndpoint().GetDevice().GetOsVersion())
                .Put(StringTable.GetDeviceInfoKey(), GetEndpoint().GetDevice().GetDeviceInfo())
                .Put(StringTable.GetDeviceNameKey(), GetEndpoint().GetDevice().GetDeviceName())
                .Put(StringTable.GetString845(), account.CountryID)
                .Put(StringTable.GetVersionKey(), GetEndpoint().GetDevice().GetBuildVersion())
                .Put(StringTable.GetTokenKey(), credential.AccountToken);

            if (!captchaCode.IsNullOrEmpty())
            {
                request.Put(StringTable.GetString880(), captchaCode);
                request.Put(StringTable.GetString881(), captchaKey);
            }

            var response = await postJson(deviceIdentifier, request, () => getHeaderToken(credential.ApiUserName, deviceIdentifier, StringTable.GetHttpPost(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            if (dataObject == null)
            {
                return false;
            }

            // Here success means the response echoes a registration key, not that it carries the
            // success key.
            if (dataObject?.Has(StringTable.GetString846()) == true)
            {
                return true;
            }

            var datas = dataObject?.ToString()?.ToLower()?.Contains(StringTable.GetSuccessText());
            if (datas == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The captcha fields are always sent, even when the code is null or empty. Success is
        /// tested by searching the upper-cased response text for the success key.
        /// </summary>
        public async Task<bool> reRequestOtpV3(string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default)
        {
            var deviceIdentifier = StringTable.GetString887();
            var userApiKeyPreActive = generateEmptyPassword();

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), phoneNumber)
                .Put(StringTable.GetString880(), captchaCode)
                .Put(StringTable.GetString881(), captchaKey);
            var response = await putJson(deviceIdentifier, request, () => getHeaderToken(phoneNumber, deviceIdentifier, StringTable.GetHttpPut(), userApiKeyPreActive, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractDataV3(response, -1, -1, true);

            return dataObject != null && dataObject.ToString().ToUpper().Contains(StringTable.GetSuccessKey());
        }

        /// <summary>
        /// The OTP and the device details are sent in the query string, not a body. The values are
        /// inserted without URL encoding.
        /// </summary>
        public async Task<Account> AuthenticateByOtp(OTPCredential credential, CancellationToken cancellationToken = default)
        {
            var identifier = generateEmptyPassword();

            var url = $"{StringTable.GetString888()}{credential.OTP}{StringTable.GetString889()}{GetEndpoint().GetPlatform()}{StringTable.GetString890()}{GetEndpoint().GetNotificationToken()}{StringTable.GetString891()}{GetEndpoint().GetDevice().GetDeviceName()}{StringTable.GetString892()}{GetEndpoint().GetDevice().GetDeviceInfo()}{StringTable.GetString893()}{GetEndpoint().GetDevice().GetOsVersion()}{StringTable.GetString894()}{GetEndpoint().GetDevice().GetBuildVersion()}{StringTable.GetString860()}{GetEndpoint().GetDevice().GetAppPackageName()}";
            if (!string.IsNullOrEmpty(GetEndpoint().GetSdkUuid()))
            {
                url = $"{url}{StringTable.GetString861()}{GetEndpoint().GetSdkUuid()}";
            }

            var response = await getJson(url, () => getHeaderToken(credential.ApiUserName, StringTable.GetDefaultDeviceId(), StringTable.GetHttpGet(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var account = new Account();
            account.Credential = credential;
            account.Parse(dataObject);
            credential.AccountToken = account.RegistrationToken;
            AddAccountContext(new AccountContext(account.ID, credential, getCheckCode(response)));
            return account;
        }

        /// <summary>
        /// Returns null when no data comes back. The request is signed with the URL itself as the
        /// device identifier.
        /// </summary>
        public async Task<Captcha> RequestCaptcha(string phoneNumber, long captchaKey, CancellationToken cancellationToken = default)
        {
            var url = string.Format(StringTable.GetString895(), captchaKey);
            var identifier = generateEmptyPassword();

            var response = await getJson(url, () => getHeaderToken(phoneNumber, url, StringTable.GetHttpGet(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var captcha = new Captcha();
            if (dataObject != null)
            {
                captcha.Parse(dataObject);
                return captcha;
            }

            return null;
        }

        public async Task<Captcha> RefreshCaptcha(string phoneNumber, long captchaKey, CancellationToken cancellationToken = default)
        {
            var url = string.Format(StringTable.GetString896(), captchaKey);
            var identifier = generateEmptyPassword();

            var response = await getJson(url, () => getHeaderToken(phoneNumber, url, StringTable.GetHttpGet(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            var captcha = new Captcha();
            if (dataObject != null)
            {
                captcha.Parse(dataObject);
                return captcha;
            }

            return null;
        }

        /// <summary>
        /// Returns true only when the data holds the success key; null data gives false.
        /// </summary>
        public async Task<bool> VerifyCaptcha(string phoneNumber, long captchaKey, string captchaCode, CancellationToken cancellationToken = default)
        {
            var url = string.Format(StringTable.GetString897(), captchaKey);
            var identifier = generateEmptyPassword();

            var request = new JSONObject()
                .Put(StringTable.GetUserNameKey(), phoneNumber)
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetString881(), captchaKey)
                .Put(StringTable.GetString880(), captchaCode)
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion());

            var response = await postJson(url, request, () => getHeaderToken(phoneNumber, url, StringTable.GetHttpPost(), identifier, null), 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractData(response, -1, -1);
            return dataObject?.Has(StringTable.GetSuccessKey()) == true;
        }

        /// <summary>
        /// Returns the challenge data as raw JSON text. A null data object would throw here,
        /// because nothing guards the ToString call.
        /// </summary>
        public async Task<string> GenerateChallenge(CancellationToken cancellationToken = default)
        {
            var endpoint = StringTable.GetString898();
            var identifier = generateEmptyPassword();
            var url = $"{StringTable.GetApiPrefix()}{endpoint}";
            var request = new JSONObject()
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetSdkDeviceKey(), GetEndpoint().GetPlatform())
                .Put(StringTable.GetDeviceInfoKey(), GetEndpoint().GetDevice().GetDeviceInfo())
                .Put(StringTable.GetString899(), GetEndpoint().GetDevice().GetDeviceName())
                .Put(StringTable.GetOsVersionKey(), GetEndpoint().GetDevice().GetOsVersion())
                .Put(StringTable.GetVersionKey(), GetEndpoint().GetDevice().GetBuildVersion())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion());
            if (!string.IsNullOrEmpty(GetEndpoint().GetSdkUuid()))
            {
                request.Put(StringTable.GetString847(), GetEndpoint().GetSdkUuid());
            }
            var response = await postJson(url, request, () => getHeaderToken(string.Empty, endpoint, StringTable.GetHttpPost(), identifier, null), ApiServerVersion.ApiV2, 0, cancellationToken).ConfigureAwait(false);

            var dataObject = await extractDataV3(response, -1, -1, true);
            return dataObject.ToString();
        }

        /// <summary>
        /// Sends an attestation with its challenge and returns the resulting User, or null when no
        /// data comes back. The cast assumes a JSON object; a JSON array response would throw.
        /// </summary>
        public async Task<User> VerifyAttestation(string attestationBase64, string clientDataHash, string keyIdentifier, string challenge, CancellationToken cancellationToken = default)
        {
            var endpoint = StringTable.GetString900();
            var identifier = generateEmptyPassword();
            var url = $"{StringTable.GetApiPrefix()}{endpoint}";
            var request = new JSONObject()
                .Put(StringTable.GetString837(), GetEndpoint().GetDevice().GetOperatingSystem())
                .Put(StringTable.GetSdkDeviceKey(), GetEndpoint().GetPlatform())
                .Put(StringTable.GetString901(), attestationBase64)
                .Put(StringTable.GetString902(), clientDataHash)
                .Put(StringTable.GetString903(), keyIdentifier)
                .Put(StringTable.GetString904(), challenge)
                .Put(StringTable.GetOsVersionKey(), GetEndpoint().GetDevice().GetOsVersion())
                .Put(StringTable.GetVersionKey(), GetEndpoint().GetDevice().GetBuildVersion())
                .Put(StringTable.GetString838(), GetEndpoint().GetDevice().GetAppPackageName())
                .Put(StringTable.GetRegistrationKey(), GetEndpoint().GetVersion());
            var response = await postJson(url, request, () => getHeaderToken(string.Empty, endpoint, StringTable.GetHttpPost(), identifier, null), ApiServerVersion.ApiV2, 0, cancellationToken).ConfigureAwait(false);
            var dataObject = await extractDataV3(response, -1, -1, true);
            if (dataObject != null)
            {
                var result = new User();
                result.Parse((JSONObject)dataObject);
                return result;
            }

            return null;
        }
    }
}
