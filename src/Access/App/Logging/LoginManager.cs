/*
 * Drives the app's sign-in flows through one shared LoginManager: password, Google ID token, OAuth
 * token, OTP, SAML and company SSO logins each build a credential or request, pass it to the
 * SyncService singleton, and report the outcome through a string callback. Async work runs inside
 * the inherited RunGuardedAsync, and results go back through ReportError or
 * ReportErrorWithOptions. In-memory tables carry state between calls: captcha indexes stored by
 * the captcha methods feed TryResumeSession, and SSO tokens saved by ScheduleSamlLogin are read by
 * RequestAccountByCompany, which expects a token stored earlier for the same email. Successful
 * logins persist the account through WriteSetting.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using App.Access;
using Credentials;
using Resources;
using System;
using System.Reflection;
using System.Threading.Tasks;
using SdkModels = com.cyrodor.wallet.sdk.lib.Models;

namespace App.Logging
{
    public partial class LoginManager : SecureWalletBase
    {
        /// <summary>
        /// Created on first GetInstance call; every caller then shares this object and its lookup
        /// tables.
        /// </summary>
        private static LoginManager instance = null;

        private const string UsernameKey = "USERNAME";
        private const string IdTokenKey = "ID_TOKEN";
        private const string ErrorKey = "ERROR";

        /// <summary>
        /// Maps a username or a server-supplied masked request to the last captcha index issued for
        /// it; a successful OTP request drops the username's entry, and TryResumeSession reads it.
        /// </summary>
        private TranslatorHelper<string, long> captchaIndexes = new TranslatorHelper<string, long>();
        /// <summary>
        /// Filled by ScheduleSamlLogin under the normalised username and read by
        /// RequestAccountByCompany under the email it is given; a newer SAML response replaces the
        /// older token.
        /// </summary>
        private TranslatorHelper<string, string> ssoTokens = new TranslatorHelper<string, string>();
        private TranslatorHelper<string, string> sessionIds = new TranslatorHelper<string, string>();
        private TranslatorHelper<string, string> accountKeys = new TranslatorHelper<string, string>();

        /// <summary>
        /// Private so instances come only from GetInstance; scopeName is an inherited field set to
        /// the runtime type name.
        /// </summary>
        private LoginManager()
        {
            scopeName = GetType().Name;
        }

        public static LoginManager GetInstance()
        {
            if (instance == null)
            {
                instance = new LoginManager();
            }

            return instance;
        }

        /// <summary>
        /// Always reports SUCCESS whatever flags are passed, so no network or session prerequisite
        /// is enforced through this override.
        /// </summary>
        protected override SWDKErrorCode CheckPrerequisites(bool checkNetwork = false, bool checkSession = false)
        {
            return SWDKErrorCode.SUCCESS;
        }

        /// <summary>
        /// The password is turned into an MD5 hash by SyncService before it goes into the
        /// credential, so the plain text is not stored there; the username gets the same
        /// string-table replacement as the other login entry points.
        /// </summary>
        public void LoginWithPassword(string username, string password, Action<string> callback)
        {
            username = username.Replace(StringTable.GetString140(), StringTable.GetString125());
            var hashedPassword = SyncService.GetInstance().GetMD5Password(password);
            BasicCredential credential = new BasicCredential(username, hashedPassword, null);
            LoginWithCredential(credential, callback);
        }

        /// <summary>
        /// Fields this flow does not have are filled with empty strings and 0; the last argument
        /// comes from the string table.
        /// </summary>
        public void LoginWithGoogle(string username, string idToken, Action<string> callback)
        {
            username = username.Replace(StringTable.GetString140(), StringTable.GetString125());
            GoogleCredential credential = new GoogleCredential(username, string.Empty, idToken, string.Empty, 0, StringTable.GetString149());
            LoginWithCredential(credential, callback);
        }

        public void LoginWithOAuth(string username, string token, Action<string> callback)
        {
            username = username.Replace(StringTable.GetString140(), StringTable.GetString125());
            OAuthCredential credential = new OAuthCredential(username, token);
            LoginWithCredential(credential, callback);
        }

        /// <summary>
        /// Index -1 and a null key always send ScheduleOtpRequest down its plain, captcha-free
        /// branch; unlike the other entry points the username is passed without the replacement
        /// step.
        /// </summary>
        public void LoginWithUsername(string username, Action<string> callback)
        {
            ScheduleOtpRequest(username, -1, null, callback);
        }

        public void ScheduleOtpRequest(string username, long index, string captchaKey, Action<string> callback)
        {
            // Read outside the lambda so reports carry this method's name rather than the
            // lambda's.
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                var bool_res = false;
                // The captcha-backed request needs both a non-empty key and a positive index; for
                // example key "abc" with index 0 still takes the plain path.
                if (captchaKey.IsNullOrEmpty() || index <= 0)
                {
                    bool_res = await SyncService.GetInstance().RequestOTP(username);
                }
                else
                {
                    bool_res = await SyncService.GetInstance().RequestOTP(username, index, captchaKey);
                }

                // On success any captcha index stored under this username is removed, so
                // TryResumeSession for it fails until a new index is stored.
                if (bool_res)
                {
                    if (captchaIndexes.HasKey(username))
                    {
                        captchaIndexes.Remove(username);
                    }

                    ReportError(SWDKErrorCode.SUCCESS, callback, methodName);
                    return;
                }

                ReportError(SWDKErrorCode.FAIL, callback, methodName);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Continues only when a positive captcha index is stored under the username; with none
        /// stored the index stays -1 and FAIL is reported at once with no network call.
        /// </summary>
        public void TryResumeSession(string username, Action<string> callback)
        {
            long index = -1;
            if (captchaIndexes.HasKey(username))
            {
                index = captchaIndexes.GetValue(username);
            }

            if (index <= 0)
            {
                var methodName = MethodBase.GetCurrentMethod().Name;
                ReportError(SWDKErrorCode.FAIL, callback, methodName);
                return;
            }

            ScheduleTokenRenewal(username, index, callback);
        }

        /// <summary>
        /// Fetches a fresh captcha and stores its index under captchaKey, removing any old entry
        /// first so Add never meets an existing key.
        /// </summary>
        private void RequestCaptcha(string captchaKey, long index, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                var captcha = await SyncService.GetInstance().GetCaptcha();

                if (captcha != null)
                {
                    if (captchaIndexes.HasKey(captchaKey))
                    {
                        captchaIndexes.Remove(captchaKey);
                    }

                    captchaIndexes.Add(captchaKey, captcha.index);

                    // OK reports SUCCESS; LOCKED and TIMEBLOCK report lock codes with the extra
                    // option set; any other status sends nothing to the callback.
                    switch (captcha.status)
                    {
                        case CaptchaStatus.OK:
                            ReportError(SWDKErrorCode.SUCCESS, callback, methodName);
                            break;
                        case CaptchaStatus.LOCKED:
                            ReportErrorWithOptions(SWDKErrorCode.OTP_LOCKED, callback, methodName, true);
                            break;
                        case CaptchaStatus.TIMEBLOCK:
                            ReportErrorWithOptions(SWDKErrorCode.OTP_LOCKED_DURATION, callback, methodName, true);
                            break;
                        default:
                            break;
                    }

                    return;
                }

                ReportError(SWDKErrorCode.FAIL, callback, methodName);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Asks for the captcha tied to this username and index, and stores the new index under the
        /// server's maskedRequest rather than the username; unlike RequestCaptcha, OK is also
        /// reported through ReportErrorWithOptions.
        /// </summary>
        public void ScheduleTokenRenewal(string username, long index, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            RunGuardedAsync(async () =>
            {
                var captcha = await SyncService.GetInstance().GetCaptcha(username, index);
                if (captcha != null)
                {
                    if (captchaIndexes.HasKey(captcha.maskedRequest))
                    {
                        captchaIndexes.Remove(captcha.maskedRequest);
                    }

                    captchaIndexes.Add(captcha.maskedRequest, captcha.index);

                    switch (captcha.status)
                    {
                        case CaptchaStatus.OK:
                            ReportErrorWithOptions(SWDKErrorCode.SUCCESS, callback, methodName, true);
                            break;
                        case CaptchaStatus.LOCKED:
                            ReportErrorWithOptions(SWDKErrorCode.OTP_LOCKED, callback, methodName, true);
                            break;
                        case CaptchaStatus.TIMEBLOCK:
                            ReportErrorWithOptions(SWDKErrorCode.OTP_LOCKED_DURATION, callback, methodName, true);
                            break;
                        default:
                            break;
                    }

                    return;
                }

                // Reached only when no captcha came back; a returned captcha with an unlisted
                // status ends at the return above without any report.
                ReportError(SWDKErrorCode.FAIL, callback, methodName);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// The username gets the same replacement as the other credential logins before the OTP
        /// credential is built.
        /// </summary>
        public void LoginWithOtp(string username, string otp, Action<string> callback)
        {
            username = username.Replace(StringTable.GetString140(), StringTable.GetString125());
            OTPCredential credential = new OTPCredential(username, otp);
            LoginWithCredential(credential, callback);
        }

        /// <summary>
        /// Saves the account under a session key and reports an SDK account whose IsByPassActive is
        /// true when the registration key or token is non-empty; a null account reports nothing.
        /// </summary>
        private void PublishAccount(Account account, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            if (account != null)
            {
                var key = SecureStorage.BuildSessionKey(account.ID.ToString());
                WriteSetting(key, account);

                ReportErrorWithOptions(new SdkModels.Account
                {
                    Id = account.ID.ToString(),
                    IsByPassActive = !string.IsNullOrEmpty(account.RegistrationKey) ||
                                     !string.IsNullOrEmpty(account.RegistrationToken)
                }, callback, methodName, true);
            }
        }

        /// <summary>
        /// Writes the account twice, under a scoped key and inside the TwoFaModel held at the
        /// platform key; if that slot is empty or holds another type, a new model is created and
        /// replaces it.
        /// </summary>
        private void StoreAccount(Account account, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            if (account != null)
            {
                var key = SecureStorage.BuildScopedKey(account.ID.ToString());
                WriteSetting(key, account);

                string key1 = SecureStorage.GetPlatformKey();
                TwoFaModel tfm = SecureStorage.GetValue(key1) as TwoFaModel ?? new TwoFaModel();
                tfm.account = account;
                WriteSetting(key1, tfm);

                ReportErrorWithOptions(new SdkModels.Account
                {
                    Id = account.ID.ToString(),
                    IsByPassActive = !string.IsNullOrEmpty(account.RegistrationKey) ||
                                     !string.IsNullOrEmpty(account.RegistrationToken)
                }, callback, methodName, true);
            }
        }

        /// <summary>
        /// Shared end of every credential login: StoreAccount does the success report, so this
        /// method reports only FAIL when SyncService returns no account.
        /// </summary>
        private void LoginWithCredential(Credential credential, Action<string> callback)
        {
            var methodName = MethodBase.GetCurrentMethod().Name;

            RunGuardedAsync(async () =>
            {
                Account account = await SyncService.GetInstance().GetAccount(credential);

                if (account != null)
                {
                    StoreAccount(account, callback);
                    return;
                }

                ReportError(SWDKErrorCode.FAIL, callback, methodName);

            }, callback, methodName, false, false);
        }

        /// <summary>
        /// The server lookup uses the SSO token cached for this email, not the token argument; that
        /// argument only becomes the session token after a successful lookup.
        /// </summary>
        public void RequestAccountByCompany(string email, string token, string captchaKey, long index, Action<string> callback)
        {
            var methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                string ssoToken = ssoTokens.GetValue(email);

                Account account;

                // Same captcha rule as ScheduleOtpRequest: a non-empty key and positive index are
                // both needed for the captcha-backed lookup.
                if (captchaKey.IsNullOrEmpty() || index <= 0)
                {
                    account = await SyncService.GetInstance().GetAccount(email, ssoToken);
                }
                else
                {
                    account = await SyncService.GetInstance().GetAccount(email, ssoToken, captchaKey, index);
                }
                if (account != null)
                {
                    // Session is stored before the report, so the callback sees an active session.
                    StoreAccountSession(account, token);
                    ReportErrorWithOptions(new SdkModels.Account
                    {
                        Id = account.ID.ToString(),
                        IsByPassActive = !string.IsNullOrEmpty(account.RegistrationKey) ||
                                         !string.IsNullOrEmpty(account.RegistrationToken)
                    }, callback, methodName, true);
                    return;
                }

                // The FAIL report here is only sent when a callback was supplied.
                if (callback != null)
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                    return;
                }
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Decodes a base64 JSON payload; if it contains the string-table error key FAIL is
        /// reported, otherwise the username and token are read from it.
        /// </summary>
        public void ScheduleSamlLogin(string usernamePrefix, string samlResponse, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                samlResponse = StringExtension.Base64Decode(samlResponse);
                JSONObject response = new JSONObject(samlResponse);
                if (!response.Has(StringTable.GetString30()))
                {
                    SdkModels.User result = new SdkModels.User();
                    result.Username = response.GetString(StringTable.GetString201());
                    result.Token = response.GetString(StringTable.GetString202());
                    // Both the prefix check and the token cache use this normalised name, while
                    // result keeps the raw username.
                    string userName = result.Username?.Replace(StringTable.GetString194(), StringTable.GetString125());

                    // A missing username makes the null-conditional yield null, so it is rejected
                    // with ADDRESS_INVALID like a wrong prefix.
                    if (!(userName?.StartsWith(usernamePrefix) ?? false))
                    {
                        ReportError(SWDKErrorCode.ADDRESS_INVALID, callback, methodName);
                        return;
                    }

                    // The token is cached only when both name and token are non-empty, yet the
                    // user result is reported either way.
                    if (!userName.IsNullOrEmpty() && !result.Token.IsNullOrEmpty())
                    {
                        if (ssoTokens.HasKey(userName))
                        {
                            ssoTokens.Remove(userName);
                        }
                        ssoTokens.Add(userName, result.Token);
                    }

                    ReportErrorWithOptions(result, callback, methodName, true);
                }
                else
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                }
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Updates the TwoFaModel at the platform key with the account, then records the token and
        /// marks the session active, in that order.
        /// </summary>
        private void StoreAccountSession(Account account, string token)
        {
            string key = SecureStorage.GetPlatformKey();
            TwoFaModel tfm = SecureStorage.GetValue(key) as TwoFaModel ?? new TwoFaModel();
            tfm.account = account;
            WriteSetting(key, tfm);
            AppContextHolder.SetSessionToken(token);
            AppContextHolder.SetSessionActive(true);
        }

        /// <summary>
        /// Normalises the password with the same replacement as usernames; an empty result returns
        /// PASSCODE_EMPTY without asking SyncService.
        /// </summary>
        public async Task<SWDKErrorCode> ValidatePasswordAsync(string password, string username = "")
        {
            var tcs = new TaskCompletionSource<SWDKErrorCode>();

            password = password.Replace(StringTable.GetString140(), StringTable.GetString125());

            if (password.IsNullOrEmpty())
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_EMPTY);
                // TrySetResult has already completed the task, so Result returns at once without
                // blocking.
                return tcs.Task.Result;
            }

            // Each policy result maps to one error code; any value not listed below falls through
            // to PASSCODE_GENERAL_ERROR.
            var status = await SyncService.GetInstance().ValidatePasswordPolicy(password, username);
            if (status.passwordValidationResult == PasswordValidationResult.Valid)
            {
                tcs.TrySetResult(SWDKErrorCode.SUCCESS);
            }
            else if (status.passwordValidationResult == PasswordValidationResult.PasswordEmpty)
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_EMPTY);
            }
            else if (status.passwordValidationResult == PasswordValidationResult.PasswordAlphaNumericRequiredError)
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_NUMERIC_CHARACTER_INVALID);
            }
            else if (status.passwordValidationResult == PasswordValidationResult.PasswordMixedCaseRequiredError)
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_MIXED_CASE_INVALID);
            }
            else if (status.passwordValidationResult == PasswordValidationResult.PasswordSpecialCharRequiredError)
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_SPECIAL_SYMBOL_INVALID);
            }
            else if (status.passwordValidationResult == PasswordValidationResult.PasswordMinLengthError)
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_LENGTH_INVALID);
            }
            else if (status.passwordValidationResult == PasswordValidationResult.PasswordPreventUsername)
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_CONTAINS_USERNAME);
            }
            else if (status.passwordValidationResult == PasswordValidationResult.PasswordPreventKeywords)
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_CONTAINS_KEYWORD);
            }
            else
            {
                tcs.TrySetResult(SWDKErrorCode.PASSCODE_GENERAL_ERROR);
            }

            return tcs.Task.Result;
        }
    }
}
