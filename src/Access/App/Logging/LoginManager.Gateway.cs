using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using App.Access;
using Credentials;
using System;
using System.Reflection;
using System.Threading.Tasks;
using SdkModels = com.cyrodor.wallet.sdk.lib.Models;

namespace App.Logging
{
    /// <summary>
    /// The sign-in steps GatewayProxy blocks on besides the ones in LoginManager.cs: each hands on
    /// to the app's AuthenticateManager (through SyncService), UserSignoutService or the
    /// LoginManager methods that exist, and reports its result text through the callback.
    /// </summary>
    public partial class LoginManager
    {
        /// <summary>
        /// The account a sign-in stored (StoreAccount: under its scoped key and in the two-factor
        /// model), or null.
        /// </summary>
        private Account ReadStoredAccount(string accountId)
        {
            if (accountId.IsNullOrEmpty())
            {
                return null;
            }

            Account account = ReadSetting(SecureStorage.BuildScopedKey(accountId)) as Account;
            if (account == null)
            {
                TwoFaModel tfm = SecureStorage.GetValue(SecureStorage.GetPlatformKey()) as TwoFaModel;
                if (tfm?.account != null && tfm.account.ID.ToString() == accountId)
                {
                    account = tfm.account;
                }
            }

            return account;
        }

        /// <summary>
        /// Drops the stored sign-in of the account (its scoped and session keys, the two-factor
        /// model) and what this manager keeps for the username.
        /// </summary>
        public void RemoveAccount(string accountId, string username, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(() =>
            {
                Account account = ReadStoredAccount(accountId);
                if (account == null)
                {
                    ReportError(SWDKErrorCode.ACCOUNT_NOT_FOUND, callback, methodName);
                    return Task.CompletedTask;
                }

                if (!username.IsNullOrEmpty() && !string.Equals(account.Credential?.Username, username, StringComparison.OrdinalIgnoreCase))
                {
                    ReportError(SWDKErrorCode.USER_DOESNT_EXIST, callback, methodName);
                    return Task.CompletedTask;
                }

                SecureStorage.RemoveValue(SecureStorage.BuildScopedKey(accountId));
                SecureStorage.RemoveValue(SecureStorage.BuildSessionKey(accountId));

                string key = SecureStorage.GetPlatformKey();
                TwoFaModel tfm = SecureStorage.GetValue(key) as TwoFaModel;
                if (tfm?.account != null && tfm.account.ID == account.ID)
                {
                    tfm.account = null;
                    WriteSetting(key, tfm);
                }

                if (!username.IsNullOrEmpty())
                {
                    captchaIndexes.Remove(username);
                    ssoTokens.Remove(username);
                    sessionIds.Remove(username);
                    accountKeys.Remove(username);
                }

                ReportErrorWithOptions(SWDKErrorCode.SUCCESS, callback, methodName, true);
                return Task.CompletedTask;
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Activates this device for the stored account with the PIN (activateOneTime asks for the
        /// one-step activation) and publishes the account session.
        /// </summary>
        public void ResumeAccountSession(string accountId, string pin, bool activateOneTime, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                Account account = ReadStoredAccount(accountId);
                if (account == null)
                {
                    ReportError(SWDKErrorCode.ACCOUNT_SESSION_NOT_FOUND, callback, methodName);
                    return;
                }

                account.ActivateOneTime = activateOneTime;
                Account activated = await SyncService.GetAuthenticateManager().Active(account, account.Credential, pin);
                if (activated == null)
                {
                    ReportError(SWDKErrorCode.ACTIVATION_CODE_IS_INVALID, callback, methodName);
                    return;
                }

                if (account.Credential?.Username != null)
                {
                    accountKeys.Remove(account.Credential.Username);
                    accountKeys.Add(account.Credential.Username, accountId);
                }

                PublishAccount(activated, callback);
            }, callback, methodName, false, false);
        }

        public void RestoreAccountSession(string accountId, string pin, bool activateOneTime, Action<string> callback)
        {
            ResumeAccountSession(accountId, pin, activateOneTime, callback);
        }

        /// <summary>
        /// Signs the stored account in at the organisation (with its two-factor code, if any) and
        /// reports the organisation's user.
        /// </summary>
        public void ResolveCompanySession(string accountId, string organizationId, string otp, bool syncNotification, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                Account account = ReadStoredAccount(accountId);
                if (account == null)
                {
                    Account loggedIn = SyncService.GetSyncApi().loggedInAccount();
                    account = loggedIn != null && loggedIn.ID.ToString() == accountId ? loggedIn : null;
                }

                if (account == null)
                {
                    ReportError(SWDKErrorCode.ACCOUNT_SESSION_NOT_FOUND, callback, methodName);
                    return;
                }

                User user = await SyncService.GetAuthenticateManager().SetUser(account, new Company { ID = Convert.ToInt64(organizationId) }, otp, syncNotification);
                if (user == null)
                {
                    ReportError(SWDKErrorCode.LOGIN_USER_NOT_FOUND, callback, methodName);
                    return;
                }

                ReportErrorWithOptions(SyncManager.ToWalletUser(user), callback, methodName, true);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// The answer of an SSO sign-in (JSON: the username and the ID token, or an error) signs the
        /// username in with that token.
        /// </summary>
        public void LoginWithSso(string username, string ssoResponse, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(() =>
            {
                JSONObject response = ssoResponse.IsNullOrEmpty() ? null : new JSONObject(ssoResponse);
                if (response == null || response.Has(ErrorKey))
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                    return Task.CompletedTask;
                }

                string responseName = response.GetString(UsernameKey);
                if (!responseName.IsNullOrEmpty() && !string.Equals(responseName, username, StringComparison.OrdinalIgnoreCase))
                {
                    ReportError(SWDKErrorCode.ADDRESS_INVALID, callback, methodName);
                    return Task.CompletedTask;
                }

                LoginWithGoogle(username, response.GetString(IdTokenKey), callback);
                return Task.CompletedTask;
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Checks the activation PIN of the username; where the account signs in through SAML, the
        /// reported user's token is the SAML activation address (with relayState).
        /// </summary>
        public void ScheduleActivationCheck(string username, string pin, string relayState, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                ActivationCheckingResult result = await SyncService.GetAuthenticateManager().ActiveChecking(username, pin);
                if (result == null)
                {
                    ReportError(SWDKErrorCode.ACTIVATION_CODE_IS_INVALID, callback, methodName);
                    return;
                }

                SdkModels.User user = new SdkModels.User();
                user.Username = result.Username ?? username;
                user.PhoneNumber = result.Info?.Phone;
                if (result.IsSupportSSO)
                {
                    user.Token = await SyncService.GetAuthenticateManager().BuildSamlURLForActivation(username, pin, result.Info?.CompanyKey ?? -1, relayState);
                }

                ReportErrorWithOptions(user, callback, methodName, true);
            }, callback, methodName, false, false);
        }

        public void ScheduleEmailLogin(string email, string password, Action<string> callback)
        {
            LoginWithPassword(email, password, callback);
        }

        public void ScheduleTokenLogin(string username, string token, Action<string> callback)
        {
            LoginWithOAuth(username, token, callback);
        }

        /// <summary>
        /// The second step of a sign-in: the code activates this device for the account the
        /// first step stored in the two-factor model.
        /// </summary>
        public void LoginWithAuthCode(string code, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(() =>
            {
                TwoFaModel tfm = SecureStorage.GetValue(SecureStorage.GetPlatformKey()) as TwoFaModel;
                if (tfm?.account == null)
                {
                    ReportError(SWDKErrorCode.ACCOUNT_SESSION_NOT_FOUND, callback, methodName);
                    return Task.CompletedTask;
                }

                ResumeAccountSession(tfm.account.ID.ToString(), code, tfm.account.ActivateOneTime, callback);
                return Task.CompletedTask;
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Ends the session of the username: this manager's entries and the session token go, and
        /// UserSignoutService signs the user out.
        /// </summary>
        public void ScheduleLogout(string username, Action<string> callback)
        {
            if (!username.IsNullOrEmpty())
            {
                captchaIndexes.Remove(username);
                ssoTokens.Remove(username);
                sessionIds.Remove(username);
            }

            AppContextHolder.SetSessionActive(false);
            AppContextHolder.SetSessionToken(null);
            UserSignoutService.GetInstance().RequestSignOut(username, null, null, null, callback);
        }

        /// <summary>
        /// Reports a user whose token is the OAuth sign-in address of the username.
        /// </summary>
        public void ScheduleAuthorize(string username, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                string url = await SyncService.GetAuthenticateManager().getOAuthSSOReDirectURL(username);
                if (url.IsNullOrEmpty())
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                    return;
                }

                SdkModels.User result = new SdkModels.User();
                result.Username = username;
                result.Token = url;
                ReportErrorWithOptions(result, callback, methodName, true);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// The sign-in options of the username's SAML server.
        /// </summary>
        public void ScheduleSamlServerLookup(string username, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                SamlServer server = await SyncService.GetAuthenticateManager().GetSamlServer(username);
                if (server == null)
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                    return;
                }

                ReportErrorWithOptions(new SdkModels.AuthenticationInfo
                {
                    IsSupportSaml = server.IsSupport,
                    Description = server.Description,
                    Name = server.Name,
                    Logo = server.Logo,
                    IsSupportGoogle = server.IsSupportGoogle,
                    IsSupportOAuthen = server.IsSupportGenericOauth,
                    IsByPassActive = server.IsByPassActive
                }, callback, methodName, true);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Reports whether the username waits for the activation of a device.
        /// </summary>
        public void ScheduleDeviceCheck(string username, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                bool pending = await SyncService.GetAuthenticateManager().PendingActivation(username);
                ReportErrorWithOptions(pending, callback, methodName, true);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// The sign-in options of an existing username; with a captcha key the captcha code is
        /// checked first.
        /// </summary>
        public void ScheduleUserLookup(string username, string captchaCode, string captchaKey, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                if (!captchaKey.IsNullOrEmpty() && !await SyncService.GetAuthenticateManager().VerifyCaptcha(username, Convert.ToInt64(captchaKey), captchaCode))
                {
                    ReportError(SWDKErrorCode.CAPTCHA_INVALID, callback, methodName);
                    return;
                }

                if (!await SyncService.GetAuthenticateManager().Existing(username))
                {
                    ReportError(SWDKErrorCode.USER_DOESNT_EXIST, callback, methodName);
                    return;
                }

                SsoServerInfo info = await SyncService.GetAuthenticateManager().GetSupportSsoServer(username);
                ReportErrorWithOptions(new SdkModels.AuthenticationInfo
                {
                    IsSupportSaml = info?.serverInfo?.samlRequestPageURL != null,
                    Description = info?.Description,
                    Name = info?.Name,
                    Logo = info?.Logo,
                    IsByPassActive = info?.IsByPassActive ?? false
                }, callback, methodName, true);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Checks a new password against the username's password policy; a given confirmation
        /// must equal it.
        /// </summary>
        public void ScheduleUserValidation(string username, string password, string confirmation, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                if (confirmation != null && !string.Equals(password, confirmation))
                {
                    ReportError(SWDKErrorCode.NEW_SECRET_INVALID, callback, methodName);
                    return;
                }

                SWDKErrorCode result = await ValidatePasswordAsync(password ?? string.Empty, username);
                if (result == SWDKErrorCode.SUCCESS)
                {
                    ReportErrorWithOptions(result, callback, methodName, true);
                    return;
                }

                ReportError(result, callback, methodName);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// Has the server call the phone number with the sign-in code; the call's id is kept for
        /// ScheduleCallLookup.
        /// </summary>
        public void ScheduleOtpDelivery(string phoneNumber, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                RequestCallResult call = await CyroDorManager.Instance.requestCallOtpToLogin(phoneNumber, -1, null);
                if (call == null || !call.success)
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                    return;
                }

                sessionIds.Remove(phoneNumber);
                if (!call.sid.IsNullOrEmpty())
                {
                    sessionIds.Add(phoneNumber, call.sid);
                }

                ReportErrorWithOptions(new SdkModels.CallResult { TimeBlock = call.timeBlock, Status = call.status, sid = call.sid }, callback, methodName, true);
            }, callback, methodName, false, false);
        }

        /// <summary>
        /// The status of the last sign-in call to the phone number.
        /// </summary>
        public void ScheduleCallLookup(string phoneNumber, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () =>
            {
                string callId = sessionIds.GetValue(phoneNumber);
                if (callId.IsNullOrEmpty())
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                    return;
                }

                RequestCallResult call = await SyncService.GetAuthenticateManager().GetCallStatus(phoneNumber, callId);
                if (call == null)
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                    return;
                }

                ReportErrorWithOptions(new SdkModels.CallResult { TimeBlock = call.timeBlock, Status = call.status, sid = callId }, callback, methodName, true);
            }, callback, methodName, false, false);
        }
    }
}
