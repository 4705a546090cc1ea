/*
 * Implements account, sign-in and activation operations on top of the callback-based ApiClient and
 * LegacyAuthClient. Most methods hand a lambda to ErrorCodeMapper.asAsync and return its Task. The
 * lambda sends one request, splits the JSON reply with JsonParser.parseData into a value and an
 * ErrorDetail, and reports one of the two through the callback. Several methods report certain
 * server error codes as a null result with no error. authenticate and setUser instead run manager
 * calls inside a cancellable session from the base class. The two OAuth sign-in methods store
 * their token in lastToken, and registerDevice falls back to that token when it gets no password,
 * so one of them must run first.
 */
namespace Access.Sdk {
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using com.cyrodor.Access.Models;
    using Newtonsoft.Json;
    using Cyteno.Core.Extensions;
    using com.cyrodor.Access.Helper;
    using com.cyrodor.wallet.sdk.lib.Models;
    using com.cyrodor.wallet.sdk.lib.Const;
    using com.cyrodor.wallet.sdk.lib;
    using com.cyrodor.wallet.core.Models;
    using Cyteno.Core;
    using com.cyrodor.wallet.authV2;
    using com.cyrodor.wallet.internalCore;
    using Plugin.BLE.Abstractions.EventArgs;
    using Plugin.BLE.Abstractions.Contracts;
    using System.Linq;
    using Plugin.BLE.Abstractions.Exceptions;
    using AccessControl;
    using Access.StringResources;
    using User = com.cyrodor.Access.Models.User;
    using Account = com.cyrodor.Access.Models.Account;
    using Captcha = com.cyrodor.Access.Models.Captcha;
    using Credential = com.cyrodor.Access.Models.Credential;

    /// <summary>
    /// Serves both the account and session interfaces through one object, and keeps lastToken
    /// between calls on the same instance.
    /// </summary>
    class AccountClient : CancellableSessionBase, IAccountService, ISessionService {
        /// <summary>
        /// Created lazily by instance(). Because the constructor is public, other instances can
        /// exist, and each of them has its own lastToken.
        /// </summary>
        static AccountClient sharedInstance;

        readonly ApiClient apiClient = ApiClient.GetInstance();
        readonly LegacyAuthClient legacyAuthClient = LegacyAuthClient.GetInstance();

        /// <summary>
        /// Written by authenticateWithGoogleOauthToken and authenticateWithOAuthToken, and read by
        /// registerDevice when no encryptPassword is given. It stays null until one of those
        /// writers has run.
        /// </summary>
        string lastToken;

        /// <summary>
        /// Returns the shared instance, creating it on the first call. Later calls return the same
        /// object, so its lastToken carries over.
        /// </summary>
        public static IAccountService instance() {
            if (sharedInstance == null)
                sharedInstance = new AccountClient();
            return sharedInstance;
        }

        public AccountClient() {}

        /// <summary>
        /// Chains three requests. StartAccountActivation comes first, and its result is passed
        /// straight to GetOAuthToken. Next the reply is parsed as AuthenticationInfo. Only when the
        /// verification type needs no second factor does ActivateAccount run. A failure at either
        /// parse step ends the chain with that error.
        /// </summary>
        public Task<Account> activateAccount(string userIdentifier, string password, string pin) {
            return ErrorCodeMapper.asAsync<Account>((callback) => {
                apiClient.StartAccountActivation(userIdentifier, password, pin, legacy => {
                    apiClient.GetOAuthToken(legacy, details => {
                        // The parse error is checked here before data.verificationType is read.
                        var values = JsonParser.parseData<AuthenticationInfo>(details);
                        var data = values.Item1;
                        var error = values.Item2;
                        if (error != null) {
                            callback(null, error);
                            return;
                        }
                        // Verification types that block activation until the user has completed
                        // the second factor.
                        var verificationTypes = new List<int> {
                            (int)TwoFA.MOBILE,
                            (int)TwoFA.PRICELESS_PIN,
                            (int)TwoFA.EMAIL,
                            (int)TwoFA.TXN_PIN,
                        };
                        // int.Parse throws on a null or non-numeric verificationType; this is not
                        // turned into an ErrorDetail. For example, if the string parses to the
                        // value of TwoFA.EMAIL, require2FA is true and activation stops.
                        var require2FA = verificationTypes.Contains(int.Parse(data.verificationType));
                        // Writes one debug line with the 2FA decision, the blocking types and
                        // method names read from several stack frames.
                        new Logger().d("☞: ", string.Concat("Date: ", DateTime.Now, "  ➣ [", this.GetType().Name,"  ", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, "]: on=(", "last=FullyAuthenticate", "), last=", (require2FA ? "1" : "0"),"), current=", ((int)TwoFA.FullyAuthenticate).ToString() ,"), verificationTypes=(", String.Join(", ", verificationTypes),")", " path=(",new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name + new System.Diagnostics.StackTrace().GetFrame(2).GetMethod().Name + new System.Diagnostics.StackTrace().GetFrame(3).GetMethod().Name + new System.Diagnostics.StackTrace().GetFrame(4).GetMethod().Name,")", ", extraPath=(",new System.Diagnostics.StackTrace().GetFrame(8).GetMethod().Name,new System.Diagnostics.StackTrace().GetFrame(9).GetMethod().Name,new System.Diagnostics.StackTrace().GetFrame(10).GetMethod().Name,new System.Diagnostics.StackTrace().GetFrame(11).GetMethod().Name, "), codeType=(", String.Join(", ", verificationTypes),")."));

                        if (require2FA == true) {
                            // Reports USER_NOT_FULLY_AUTHENTICATED as a string code, with
                            // challengeOverview as the detail. ActivateAccount is not called on
                            // this path, so the caller has to finish the challenge first.
                            callback(null, new ErrorDetail(((int)SWDKErrorCode.USER_NOT_FULLY_AUTHENTICATED).ToString(), data.challengeOverview));
                            return;
                        }

                        // Sends the original identifier, password and pin again, not the token
                        // details, and returns the parsed Account or its error.
                        apiClient.ActivateAccount(userIdentifier, password, pin, activeDataString =>  {
                            var values1 = JsonParser.parseData<Account>(activeDataString);
                            var data1 = values1.Item1;
                            var error1 = values1.Item2;
                            if (error1 != null) {
                                callback(null, error1);
                            } else {
                                callback(data1, null);
                            }
                        });
                    });
                });
            });
        }

        /// <summary>
        /// This link-based overload is not supported here; any call throws NotSupportedException,
        /// and completion is never invoked.
        /// </summary>
        public void activateAccount(string urlData, string password, System.Action<string, ErrorDetail> completion = null) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks activation data for an identifier and pin. It returns the parsed
        /// AuthenticationInfo, or only the error when parsing or the server fails.
        /// </summary>
        public Task<AuthenticationInfo> activateAccountChecking(string userIdentifier, string pin) {
            return ErrorCodeMapper.asAsync<AuthenticationInfo>((callback) =>  {
                apiClient.ActivateAccountChecking(userIdentifier, pin, (data) => {
                    var values = JsonParser.parseData<AuthenticationInfo>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(result, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }

        /// <summary>
        /// Activates this device for an existing account id using the pin. A parse or server error
        /// is returned with a null Account.
        /// </summary>
        public Task<Account> activateDevice(string accountId, string pin) {
            return ErrorCodeMapper.asAsync<Account>((callback) => {
                apiClient.ActivateDevice(accountId, pin, text => {
                    var data = JsonParser.parseData<Account>(text);
                    var account = data.Item1;
                    var err = data.Item2;
                    if (err != null) {
                        callback(null, err);
                        return;
                    }
					callback(account, null);
                });
            });
        }

        /// <summary>
        /// Any call throws NotSupportedException; completion is never invoked.
        /// </summary>
        public void activateDeviceFromLink(string urlData, System.Action<string, ErrorDetail> completion = null) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Signs in with email and password, and returns the parsed Account or the error.
        /// </summary>
        public Task<Account> authenticateWithEmail(string email, string password) {
            return ErrorCodeMapper.asAsync<Account>((callback) => {
                apiClient.AuthenticateWithEmail(email, password, (data) => {
                    var values = JsonParser.parseData<Account>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(result, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }

        /// <summary>
        /// Stores googleToken in lastToken when the lambda runs, before the request is sent. A
        /// later registerDevice without a password will then send this token, even if the sign-in
        /// fails.
        /// </summary>
        public Task<Account> authenticateWithGoogleOauthToken(string email, string googleToken) {
            return ErrorCodeMapper.asAsync<Account>((callback) =>  {
                lastToken = googleToken;
                apiClient.AuthenticateWithGoogleOauthToken(email, googleToken, googleLoginStatusString => {
                    var accountResult = JsonParser.parseData<Account>(googleLoginStatusString);
                    if (accountResult.Item2 != null) {
                        callback(null, accountResult.Item2);
                    } else {
                        callback(accountResult.Item1, null);
                    }
                });
            });
        }

        /// <summary>
        /// Signs in through the SAML path with email and pin, plus a fixed string from
        /// LazyStringTable, and returns the parsed Account or the error.
        /// </summary>
        public Task<Account> authenticateWithSaml(string email, string pin) {
            return ErrorCodeMapper.asAsync<Account>((callback) =>  {
                apiClient.AuthenticateWithSaml(email, pin, LazyStringTable.Text03(), (string data) => {
                    var values = JsonParser.parseData<Account>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(result, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }

        /// <summary>
        /// Returns only the Token field of the parsed reply. If parsing succeeds but yields a null
        /// object, reading Token throws.
        /// </summary>
        public Task<string> getOAuthToken(string username) {
            return ErrorCodeMapper.asAsync<string>((callback) => {
                apiClient.GetOAuthToken(username, (string data) => {
                    // Parses into the SDK library User model, not the Access User alias used by
                    // setUser and selectOrganization.
                    var values = JsonParser.parseData<com.cyrodor.wallet.sdk.lib.Models.User>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(result.Token, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }

        /// <summary>
        /// Like the Google variant, this stores the token in lastToken first, so registerDevice can
        /// reuse it.
        /// </summary>
        public Task<Account> authenticateWithOAuthToken(string email, string token) {
            return ErrorCodeMapper.asAsync<Account>((callback) =>  {
                lastToken = token;
                apiClient.AuthenticateWithOAuthToken(email, token, (string data) => {
                    var values = JsonParser.parseData<Account>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(result, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }

        /// <summary>
        /// Runs the authentication manager inside the session given by sessionID, which defaults to
        /// 0. The CancellationToken the session supplies is passed through, so cancelling the
        /// session can stop the call.
        /// </summary>
        public Task<Account> authenticate(Credential cre, ulong sessionID = 0) {
            return this.RunInSession<Account>(async (CancellationToken token) => {
                return await Platform.ManagerRegistry.Authentication.Authenticate(cre, false, token);
            }, sessionID);
        }

        /// <summary>
        /// Set user object
        /// </summary>
        /// <returns>The user.</returns>
        /// <param name="user">User.</param>
        public Task<User> setUser(User user, ulong sessionID = 0) {
            // Uses the same session handling as authenticate, but calls the manager's SetUser.
            return this.RunInSession<User> (async (CancellationToken token) => {
                return await Platform.ManagerRegistry.Authentication.SetUser(user, false, token);
            }, sessionID);
        }

        /// <summary>
        /// Change the password.
        /// </summary>
        /// <returns>The user password.</returns>
        /// <param name="userIdentifier">User phone number.</param>
        /// <param name="oldPassword">Old password.</param>
        /// <param name="newPassword">New password.</param>
        public Task<bool> changeUserPassword(string userIdentifier, string oldPassword, string newPassword) {
            // Goes through LegacyAuthClient, not ApiClient.
            return ErrorCodeMapper.asAsync<bool>((callback) =>  {
                legacyAuthClient.ChangeUserPassword(userIdentifier, oldPassword, newPassword, (string data)  =>{
                    var values = JsonParser.parseData<bool>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        // On failure it reports false together with the error, so the caller has
                        // to check the error rather than rely only on the bool.
                        callback(false, error);
                    } else {
                        callback(result, null);
                    }
                });
            });
        }

        /// <summary>
        /// Gets the status as a string and converts it to the AccountStatus enum.
        /// </summary>
        public Task<AccountStatus> getAccountStatus(string userIdentifier) {
            return ErrorCodeMapper.asAsync<AccountStatus>((callback) =>  {
                apiClient.GetAccountStatus(userIdentifier, (rt) => {
                    var values = JsonParser.parseData<string>(rt);
                    var accounStatusString = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        // Reports Locked together with the error, so a failed request never looks
                        // like an unlocked account.
                        callback(AccountStatus.Locked, error);
                    } else {
                        // Convert.ToInt32 turns a null string into 0 and throws on non-numeric
                        // text. Enum.ToObject does not check the range, so "7" gives
                        // (AccountStatus)7 even when no member has that value.
                        var accountStatus = (AccountStatus)Enum.ToObject(typeof(AccountStatus), Convert.ToInt32(accounStatusString));
                        callback(accountStatus, null);
                    }
                });
            });
        }

        public Task<AuthenticationInfo> getAuthenticationInfo(string email) {
            return ErrorCodeMapper.asAsync<AuthenticationInfo>((callback) => {
                apiClient.GetAuthenticationInfo(email, (string data) => {
                    var values = JsonParser.parseData<AuthenticationInfo>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(result, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }

        /// <summary>
        /// Reads the status of a phone call for the number.
        /// </summary>
        public Task<PhoneCallResult> getPhoneCallStatus(string phoneNumber) {
            return ErrorCodeMapper.asAsync<PhoneCallResult>((callback) =>  {
                apiClient.GetPhoneCallStatus(phoneNumber, (string data) => {
                    var values = JsonParser.parseData<PhoneCallResult>(data);
                    var phoneCallResult = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        callback(null, error);
                    } else {
                        if (phoneCallResult != null && phoneCallResult.status != null) {
                            callback(phoneCallResult, null);
                        } else {
                            // A reply with no error but a null object or null status is reported
                            // as a null result with no error, not as a failure.
                            callback(null, null);
                        }
                    }
                });
            });
        }

        /// <summary>
        /// Creates an account from the email, names and country code.
        /// </summary>
        public Task<Account> registerAccount(string email, string firstName, string lastName, long countryCode) {
            return ErrorCodeMapper.asAsync<Account>((callback) =>  {
                apiClient.RegisterAccount(email, firstName, lastName, countryCode, data => {
                    var values = JsonParser.parseData<Account>(data);
                    var account = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(account, null);
                    } else {
                        // Unlike most methods here, the parsed account goes to the callback
                        // together with the error. Whatever the parser produced alongside the
                        // error reaches asAsync.
                        callback(account, error);
                    }
                });
            });
        }

        /// <summary>
        /// Registers the device for the identifier and sends a credential with the request.
        /// </summary>
        public Task<Account> registerDevice(string userIdentifier, string encryptPassword = null) {
            return ErrorCodeMapper.asAsync<Account>((callback) =>  {
                // IsNullOrEmpty is an extension method, so a null encryptPassword does not throw.
                // Both null and "" fall back to lastToken, which may itself still be null.
                apiClient.RegisterDevice(userIdentifier, encryptPassword.IsNullOrEmpty() ? this.lastToken : encryptPassword, data => {
                    var account = JsonParser.parseData<Account>(data);
                    // Passes the parsed value and the error through together without choosing
                    // between them.
                    callback(account.Item1, account.Item2);
                });
            });
        }

        /// <summary>
        /// Forwards forRegisterDevice to ApiClient unchanged.
        /// </summary>
        public Task<Account> SaveAccountData(Account account, bool forRegisterDevice = false) {
            return ErrorCodeMapper.asAsync<Account>((callback) => {
                apiClient.SaveAccountData(account, forRegisterDevice, (string data) => {
                    var values = JsonParser.parseData<Account>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    // Parse or server errors are passed on to the caller of this method.
                    if (error == null) {
                        callback(result, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }

        /// <summary>
        /// Asks for a new activation code, which may need a captcha. It returns the Captcha from
        /// the reply.
        /// </summary>
        public Task<Captcha> requestNewActivationCode(string accountId, string captchaCode, bool isActiveDevice) {
            return ErrorCodeMapper.asAsync<Captcha>((callback) => {
                apiClient.RequestNewActivationCode(accountId, captchaCode, isActiveDevice, data => {
                    var values = JsonParser.parseData<Captcha>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        // Converts the error code string to SWDKErrorCode, with
                        // default(SWDKErrorCode), the enum's zero value, passed as the fallback.
                        var errorCode = EnumParser.find(error.Code.ToInt(), default(SWDKErrorCode));
                        switch (errorCode) {
                            case SWDKErrorCode.SUCCESS:
                            // SUCCESS and RQ_CAPTCHA_NOT_MATCH both end as a null Captcha with no
                            // error, so callers cannot tell them apart from the result. Every
                            // other code passes the error on.
                            case SWDKErrorCode.RQ_CAPTCHA_NOT_MATCH: callback(null, null); break;
                            default: callback(null, error); break;
                        }
                    } else {
                        callback(result, null);
                    }
                });
            });
        }

        /// <summary>
        /// Uses the same captcha and error-code handling as requestNewActivationCode, but keys the
        /// request by phone number because there is no account id.
        /// </summary>
        public Task<Captcha> requestNewActivationCodeHasNotAccountId(string phoneNumber, string captchaCode) {
            return ErrorCodeMapper.asAsync<Captcha>((callback) => {
                apiClient.RequestNewActivationCodeHasNotAccountId(phoneNumber, captchaCode, data => {
                    var values = JsonParser.parseData<Captcha>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        var errorCode = EnumParser.find(error.Code.ToInt(), default(SWDKErrorCode));
                        switch (errorCode) {
                            case SWDKErrorCode.SUCCESS:
                            case SWDKErrorCode.RQ_CAPTCHA_NOT_MATCH: callback(null, null); break;
                            default: callback(null, error); break;
                        }
                    } else {
                        callback(result, null);
                    }
                });
            });
        }

        /// <summary>
        /// Requests an OTP for the number, sending the same fixed LazyStringTable string used by
        /// authenticateWithSaml in place of a captcha code.
        /// </summary>
        public Task<string> requestOtpCodeForPhoneNumber(string phoneNumber) {
            return ErrorCodeMapper.asAsync<string>((callback) => {
                // Guards the reply handler, so only the first invocation reaches the callback and
                // any later ones return at once.
                bool isCallback = false;
                apiClient.RequestOtpCodeForPhoneNumber(phoneNumber, LazyStringTable.Text03(), data => {
                    if (isCallback) {
                        return;
                    }
                    isCallback = true;
                    var values = JsonParser.parseData<string>(data);
                    var response = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        // Convert.ToInt16 throws if the code is not numeric or falls outside the
                        // Int16 range. An error carrying the SUCCESS code becomes a null result
                        // with no error.
                        if (Convert.ToInt16(error.Code) != (int)SWDKErrorCode.SUCCESS) {
                            callback(null, error);
                        } else {
                            callback(null, null);
                            return;
                        }
                    } else {
                        callback(response, null);
                    }
                });
            });
        }

        /// <summary>
        /// Uses the same once-only guard as the other overload, but returns a Captcha and maps the
        /// code through EnumParser, like requestNewActivationCode.
        /// </summary>
        public Task<Captcha> requestOtpCodeForPhoneNumber(string phoneNumber, string captchaCode) {
            return ErrorCodeMapper.asAsync<Captcha>((callback) => {
                bool isCallback = false;
                apiClient.RequestOtpCodeForPhoneNumber(phoneNumber, captchaCode, data => {
                    if (isCallback) {
                        return;
                    }
                    isCallback = true;
                    Captcha captcha;
                    var values = JsonParser.parseData<Captcha>(data);
                    captcha = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        var errorCode = EnumParser.find(error.Code.ToInt(), default(SWDKErrorCode));
                        switch (errorCode) {
                            case SWDKErrorCode.SUCCESS:
                            case SWDKErrorCode.RQ_CAPTCHA_NOT_MATCH: callback(null, null); break;
                            default: callback(null, error); break;
                        }
                    } else {
                        callback(captcha, null);
                    }
                });
            });
        }

        /// <summary>
        /// Asks the server to deliver the OTP by phone call; isLogin is forwarded unchanged.
        /// </summary>
        public Task<CallResultInternal> requestPhoneCallForOtpCode(string phoneNumber, string captchaCode, bool isLogin) {
            return ErrorCodeMapper.asAsync<CallResultInternal>((callback) => {
                apiClient.RequestPhoneCallForOtpCode(phoneNumber, captchaCode, isLogin, data => {
                    var values = JsonParser.parseData<CallResultInternal>(data);
                    var callRes = values.Item1;
                    var err = values.Item2;
                    if (err == null) {
                        callback(callRes, null);
                    } else {
                        // An error whose numeric code equals SUCCESS becomes a null result with no
                        // error. Non-numeric codes make Convert.ToInt16 throw.
                        if (Convert.ToInt16(err.Code) == (int)SWDKErrorCode.SUCCESS) {
                            callback(null, null);
                        } else {
                            callback(null, err);
                        }
                    }
                });
            });
        }

        /// <summary>
        /// The parsed string is ignored; only whether an error came back matters.
        /// </summary>
        public Task<bool> verifyCaptcha(string phoneNumber, long captchaKey, string verifyCode) {
            return ErrorCodeMapper.asAsync<bool>((callback) => {
                apiClient.VerifyCaptcha(phoneNumber, captchaKey, verifyCode, (string data)  => {
                    var values = JsonParser.parseData<string>(data);
                    var error = values.Item2;
                    if (error != null) {
                        // A rejected captcha is returned as false with a null error, so the error
                        // detail never reaches the caller.
                        callback(false, null);
                    } else {
                        callback(true, null);
                    }
                });
            });
        }

        /// <summary>
        /// Fetches a fresh captcha for the identifier, and returns it or the error.
        /// </summary>
        public Task<Captcha> refreshCaptcha(string userIdentifier) {
            return ErrorCodeMapper.asAsync<Captcha>((callback) =>  {
                apiClient.RefreshCaptcha(userIdentifier, rt => {
                    var values = JsonParser.parseData<Captcha>(rt);
                    var captcha = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        callback(null, error);
                    } else {
                        callback(captcha, null);
                    }
                });
            });
        }

        /// <summary>
        /// Sends the reset request through LegacyAuthClient.
        /// </summary>
        public Task<bool> requestResetPassword(string userIdentifier) {
            return ErrorCodeMapper.asAsync<bool>((callback) => {
                legacyAuthClient.RequestResetPassword(userIdentifier, rt => {
                    var values = JsonParser.parseData<string>(rt);
                    var responseData = values.Item1;
                    var error = values.Item2;
                    if (error != null) {
                        callback(false, error);
                    } else {
                        bool success = false;
                        // Only a reply that converts to 1 counts as success. A reply of "0", any
                        // other number or a null string (which converts to 0) gives false, and
                        // non-numeric text throws.
                        if (Convert.ToInt32(responseData) == 1) {
                            success = true;
                        }
                        callback(success, null);
                    }
                });
            });
        }

        /// <summary>
        /// Verifies the otp.
        /// </summary>
        /// <returns>The otp.</returns>
        /// <param name="phoneNumber">Phone number.</param>
        /// <param name="otpCode">Otp code.</param>
        public Task<Account> verifyOtp(string phoneNumber, string otpCode) {
            // Verifies the OTP and returns the resulting Account, or only the error.
            return ErrorCodeMapper.asAsync<Account>((callback) => {
                apiClient.VerifyOtp(phoneNumber, otpCode, rt => {
                    var values = JsonParser.parseData<Account>(rt);
                    var account = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(account, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }

        /// <summary>
        /// select a organization to create a User instance.
        /// </summary>
        /// <returns>The organization.</returns>
        /// <param name="accountId">Account identifier.</param>
        /// <param name="organizationId">Organization identifier.</param>
        /// <param name="otp">Otp.</param>
        /// <param name="syncNotification">If set to <c>true</c> sync notification.</param>
        public Task<User> selectOrganization(string accountId, string organizationId, string otp, bool syncNotification) {
            // Selects an organization for the account and returns the resulting User. The OTP and
            // syncNotification flag are forwarded unchanged.
            return ErrorCodeMapper.asAsync<User>((callback) =>  {
                apiClient.SelectOrganization(accountId, organizationId, otp, syncNotification, (string data) => {
                    // Parses into the Access User alias, the same model setUser accepts.
                    var values = JsonParser.parseData<User>(data);
                    var result = values.Item1;
                    var error = values.Item2;
                    if (error == null) {
                        callback(result, null);
                    } else {
                        callback(null, error);
                    }
                });
            });
        }
    }
}
