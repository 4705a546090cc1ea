/*
 * Signs a credential into a company account and sends the user to the initial page once login
 * succeeds. LoginToCompany logs in with or without cache, then logs in again with the latest
 * stored credential detail. It records success or failure in analytics. A "user must join company"
 * error starts a join flow: the user confirms, is verified by email or phone, and joins the
 * organization, after which LoginToCompany calls itself with the joined account.
 * doExceptionHandled adds page-specific handling for a profile-limit error and a pending-approval
 * error before deferring to the base class.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using System.Security.Cryptography;
using com.cyrodor.Access.Models;
using Newtonsoft.Json;
using Xamarin.Essentials;
using com.cyrodor.Access.Server;

#endregion

namespace com.cyrodor.Access.UI.Pages {
    public partial class AuthVerificationPage : LoginPage {
        protected override bool ShowErrorMessageOnUi => true;

        /// <summary>
        /// Bindable backing store for LoginCommand, defaulting to null and flowing one way from the
        /// binding source to the page.
        /// </summary>
        public static readonly BindableProperty LoginCommandProperty = BindableProperty.Create(
            nameof(LoginCommand),
            typeof(ICommand),
            typeof(AuthVerificationPage),
            null,
            BindingMode.OneWay);

        /// <summary>
        /// Hides the inherited Tag with this page's full type name, so code that reads Tag through
        /// this type gets this page's name rather than the base page's.
        /// </summary>
        public static new string Tag = typeof(AuthVerificationPage).FullName;

        public ICommand LoginCommand {
            get => (ICommand) GetValue(LoginCommandProperty);
            set => SetValue(LoginCommandProperty, value);
        }

        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null,
            bool enableServerUrl = false, bool showAnimation = false) { }

        /// <summary>
        /// Each exit path stops the loader, except when a PACSException with a code other than the
        /// join-company code is rethrown: it leaves this method, and the later catch (Exception)
        /// does not handle it. When acceptJoinOrg is true, the join confirmation alert is skipped.
        /// </summary>
        protected async Task LoginToCompany(Credential cre, Account account = null, bool acceptJoinOrg = false) {
            try {
                await StartLoader();

                // The account's credential folder is deleted before login and created again only
                // after the login call returns, so a failed login leaves no folder behind.
                PacsHelper.DeleteAccountAccessCredentialFolder(cre.GetAccount());
                var cts = new CancellationTokenSource();
                Device.StartTimer(TimeSpan.FromSeconds(5), () => {
                    cts.Cancel();
                    return true;
                });
                AccountDetail ares;
                // With an account, the call targets that specific account; without one, the
                // credential's own login is used. AllowCache chooses the cached or uncached
                // variant in both branches.
                if (account != null) {
                    ares = AllowCache ? await cre.LoginWithCache(account, enableKeychain: IsNeedToEnabledKeychain) :
                                       await cre.LoginWithoutCache(account, enableKeychain: IsNeedToEnabledKeychain);
                } else {
                    ares = AllowCache
                               ? await cre.LoginWithCache(enableKeychain: IsNeedToEnabledKeychain)
                               : await cre.LoginWithoutCache(enableKeychain: IsNeedToEnabledKeychain);
                }
                var accountInfo = ares.accountInfo;

                PacsHelper.CreateAccountAccessCredentialFolder(cre.GetAccount());

                // just to ensure we are authenticated and active with this profile. We need to call this again
                IsNeedToEnabledKeychain = true;
                // A cancellation here ends the method quietly with only the loader stopped. Any
                // other failure logs the user out before stopping the loader, so no analytics or
                // navigation happen.
                AccountDetail accountDetail;
                try {
                    accountDetail = AppConfig.GetLatestCredentialDetail();
                    accountDetail = await accountDetail.credential.LoginWithoutCache(accountDetail.account);
                } catch (OperationCanceledException) {
                    await StopLoader();
                    return;
                } catch (Exception e) {
                    Debug.Write(e);
                    App.LogoutCommand.Execute(null);
                    await StopLoader();
                    return;
                }

                var properties = new Dictionary<string, string> {
                  {Analytics.Properties.Login_success_COMPANYCODE, accountInfo.company.code},
                    {Analytics.Properties.Login_success_COMPANYNAME, accountInfo.company.companyName},
                    {Analytics.Properties.Login_success_COMPANY_ID, "" + accountInfo.company.id},
                    {Analytics.Properties.Login_success_ACCOUNT_HASH, Analytics.AccountHash(accountInfo.email)}
                };

                // A null account is reported as the FB flow and a supplied account as the email
                // flow; the error catches below use the same rule.
                var eventName = account == null ? Analytics.Event.LOGIN_FB_SUCCESS_PAGE : Analytics.Event.LOGIN_EMAIL_SUCCESS_PAGE;
                Analytics.TrackEvent(eventName, properties);
                CommonDataManager.SetLastLogin();
                // Resetting the back page when the stored email differs from this credential's
                // account keeps back navigation from returning to the earlier login.
                if (getString(PreferenceName.Email) != cre.GetAccount()) //check if the user has logged in with another email -> do not let the user back upto login with the previous email
                    ResetBackPageCommand();
                gotoInitialPage();
                await StopLoader();
            } catch (PACSException er) {
                var eventName = account == null ? Analytics.Event.LOGIN_FB_ERROR_PAGE : Analytics.Event.LOGIN_EMAIL_ERROR_PAGE;
                Analytics.TrackEvent(eventName,
                    new Dictionary<string, string> {
                      {Analytics.Properties.Login_error_REASON, er.toMap().ToString()}
                    });

                // Only the join-company code continues to the join flow below; every other
                // PACSException propagates to the caller after its error event is tracked.
                if (er.code != PacsResult.ERROR_USER_NEED_JOIN_COMPANY) throw;
                try {
                    await StopLoader();

                    var joinedCompany = er.data as Company;

                    bool acceptJoin;
                    if (!acceptJoinOrg) {
                        acceptJoin = await DisplayJoinOrganizationAlert(joinedCompany, er);
                    } else acceptJoin = true;

                    if (acceptJoin) {
                        // The JWT is requested only when none is held yet, so a retry reuses the
                        // token from an earlier attempt.
                        if (string.IsNullOrEmpty(JwtToken)) {
                            var newAcc = await cre.CreateAccountRequestAsync(joinedCompany.code);
                            JwtToken = newAcc.data as string;
                        }

                        var verificationCode = await PacsHelper.DoVerifyByEmailOrPhone(cre.GetAccount(), cre.GetSystem(), JwtToken);
                        var acc = (Account) verificationCode.data;

                        var parameters = (dynamic) new ExpandoObject();
                        ((IDictionary<string, object>) parameters)[Constants.PARAM_ORGANIZATION_CODE] = joinedCompany.code;
                        ((IDictionary<string, object>) parameters)[Constants.PARAM_VERIFICATION_CODE] = verificationCode.data;

                        // The stored PIN becomes the new credential's password only when a PIN
                        // code exists; otherwise null is passed.
                        var password = isHasPinCode() ? getString(PreferenceName.PinCode) : null;

                        var result = await PacsT1Api.AccountJoinOrganization(parameters);
                        if (result != null) {
                            await StopLoader();
                            var cred = PacsHelper.CreateCredential(acc.email, result.server, "vf", password);
                            // Find returns null when no employee matches the email (compared
                            // case-insensitively). The recursive call then takes the no-account
                            // login path.
                            var joinedAccount = joinedCompany.employees.Find(employee => employee.email.Equals(acc.email, StringComparison.OrdinalIgnoreCase));
                            // acceptJoinOrg is true here, so a second join-company error during
                            // this retry joins without asking the user again.
                            await LoginToCompany(cred, joinedAccount, true);
                        } else await StopLoader();
                    } else {
                        await StopLoader();
                    }
                } catch (System.Exception e) {
                    Debug.Write(e);
                    App.ShowMessage(AppConfig.NETWORK_ERROR_MESSAGE);
                    await StopLoader();
                }
            } catch (Exception e) {
                Debug.Write(e);

                // The rejected-account message is shown unchanged; any other exception message is
                // prefixed with a login-failure sentence.
                string joinOrgAlert() {
                    if (e.Message == AppConfig.USER_ACCOUNT_IS_REJETED_OF_THE_CURRENT_ORG)
                        return e.Message;
                    else
                        return $"Error while logging in, reason: {e.Message}";
                }
                
                App.ShowMessage(joinOrgAlert());
                var eventName = account == null ? Analytics.Event.LOGIN_FB_ERROR_PAGE : Analytics.Event.LOGIN_EMAIL_ERROR_PAGE;
                Analytics.TrackEvent(eventName, new Dictionary<string, string> { { Analytics.Properties.Login_error_REASON, e.ToString() } });

                await StopLoader();
            }
        }

        protected override async Task<bool> doExceptionHandled(Exception error) {
            switch (error) {
                // Matches a 403 whose message mentions the maximum number of profiles. The server
                // message is shown as-is and the loader is stopped.
                case PACSException pacsException when pacsException.httpCode.Equals(HttpStatusCode.Forbidden) &&
                                                      pacsException.Message.Contains("exceeds the maximum number of profiles"):
                    App.ShowMessage(pacsException.Message);
                    await StopLoader();
                    return true;
                // Both patterns must match the same error object: the need-approve code and the
                // UnauthorizedAccessException type. The loader is not stopped in this case.
                case PACSException pacsException when pacsException.code.Equals(PacsResult.ERROR_USER_NEED_APPROVE) &&
                                                      error is UnauthorizedAccessException unauthorizedAccessException:
                    PutValue("vfc", "new-agent");
                    PutValue("vfe", unauthorizedAccessException.Message);
                    // The navigation is queued on the main thread without awaiting, so true is
                    // returned before the page changes.
                    Device.InvokeOnMainThreadAsync(() => App.GoInitialPage());
                    return true;
            }

            // Errors that neither case matches, including PACSExceptions whose conditions fail,
            // fall through to the base handler.
            return await base.doExceptionHandled(error);
        }
    }
}
