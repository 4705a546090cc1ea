/*
 * Runs the sign-in side of the credential page: it checks the typed email or phone and server URL,
 * requests one-time codes (with a captcha round when the server asks for one), submits credentials
 * and then signs the account into its organizations. LoginToOrg is the hub. It confirms the
 * privacy policy, gets the company list through a callback, and may route companies needing a
 * login OTP through the two-factor page. It then hands the list to processOrganizations, whose
 * failures are sorted by exception type in doExceptionProcessOrganizations. Two-factor state lives
 * in SessionStore under the session user name and in TwoFaManager, and both are cleared once a
 * sign-in attempt ends. Layout width is tracked across appearing and disappearing so that logo and
 * icon widths are updated only when the page is visible.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Authentication;
using System.Collections.Generic;
using com.cyrodor.Access.UI.Utils;
using System.Threading;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.UI.Themes;
using com.cyrodor.wallet.sdk.lib;
using Cyteno.Core.Webs;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using System.Linq;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Cyteno.Core;
using com.cyrodor.Access.UI.Services;
using AM = AccessControl.AccessManager2;
using Manager = com.cyrodor.Access.UI.Services.CredentialRequests;
using WebException = System.Net.WebException;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CredentialPage : ContentPageAsync<User>
    {
        /// <summary>
        /// The server URL control is built as a different type depending on the package type, so
        /// each branch must cast to the type used for that package: EntryWithImage uses IsEnabled,
        /// ImageEntry uses the inverted Disabled flag.
        /// </summary>
        protected virtual void SetEnableServerUrl(bool enable)
        {
            if (Cyteno.Core.Services.Device.Info.AppPackageType.IsAdminOrPelririoAdminApp() || Cyteno.Core.Services.Device.Info.AppPackageType == AppPackage.NONE) // There is no server url input for admin app
            {
                (this.ServerUrlEntry as EntryWithImage).IsEnabled = enable;
            }
            else
            {
                (this.ServerUrlEntry as com.cyrodor.Access.UI.Controls.ImageEntry).Disabled = !enable;
            }
        }

        protected override Task doDisappearing()
        {
            // Drops focus from the OTP cells. It then stores the current width so doAppearing can
            // tell whether the width changed while the page was hidden.
            this.otpView?.UnFocusFocusFistCell();
            this.iOldWidth = this.iCurrentWidth;
            return base.doDisappearing();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Sizes are only acted on when the width actually changes; a height-only change does
            // nothing here.
            if (this.iCurrentWidth != width)
            {
                this.iCurrentWidth = width;

                // A negative iOldWidth marks the page as visible (doAppearing sets -1), so
                // resizing happens at once. While hidden, iOldWidth holds the last visible width
                // and the resize waits for doAppearing. Example: hidden at 375, rotated to 812, so
                // iCurrentWidth becomes 812 with no resize; on appearing 375 differs from 812 and
                // updateSize(812) runs.
                if (this.iOldWidth < 0)
                    this.updateSize(this.iCurrentWidth);
            }
        }

        void updateSize(double width)
        {
            // Runs on the main thread because it changes view properties. Each view is skipped if
            // it has not been created yet.
            App.RunOnMain(async () =>
            {
                if (this.iLogoContainer != null)
                {
                    this.iLogoContainer.WidthRequest = width;
                }
                if (this.slIcon != null)
                {
                    this.slIcon.WidthRequest = width;
                }
                if (this.slAnimationIcon != null)
                {
                    this.slAnimationIcon.WidthRequest = width;
                }
            }, this);
        }

        async Task<PhoneExt> requestCountry()
        {
            // The country list opens with "US" preselected. A null result means nothing was
            // picked, and the method returns null without popping the page.
            ListPhoneExtPage page = new ListPhoneExtPage(true, "US");

            await this.Navigation.NavigateModalPushPageAsync(page);
            var result = await page.Result;
            if (result != null)
            {
                await this.Navigation.PopModalAsync();
                return result;
            }
            return null;
        }

        async Task<string> VerifyCaptcha(string user, Captcha captcha)
        {
            // An empty user or a captcha key below 1 yields an empty string without showing the
            // popup. Callers treat an empty result as "no captcha code".
            if (user.IsNullOrEmpty() || captcha.key < 1)
                return string.Empty;
            CaptchaVerificationPupUpPage page = new CaptchaVerificationPupUpPage(user, captcha);
            // The popup is pushed on the main thread, while this method waits on the page's Result
            // task for the code the user typed.
            App.RunOnMain(async () => { await PopupNavigation.Instance.PushAsync(page, true); }, this);
            var result = await page.Result;
            if (!result.IsNullOrEmpty())
            {
                return result;
            }
            return string.Empty;
        }
        public virtual async Task LoginDone(GoogleCredential credential)
        {
            // A null credential leaves the page unchanged; otherwise the Google identity becomes
            // the current identity before the login request is sent.
            if (credential != null)
            {
                currentIdentity = credential.ApiUserName;
                var cts = new CancellationTokenSource();
                var user = await doLogin(() => Manager.CreateGoogleRequest(credential,cts.Token));
                // Whatever doLogin returns, including null, becomes the page result.
                this.setResult(user);
            }
        }
        async Task onCancelAfterSelectCompany(CancellationTokenSource cts)
        {
            // Cancellation is raised on a pool thread, so callbacks registered on the token do not
            // run on the caller's thread.
            await Task.Run(delegate
            {
                    cts.Cancel();
            });
        }
        protected virtual string GetLoadingMessage()
        {
            // Subclasses override this to show a different progress text during login.
            return TranslationData.LOGIN_PROGRESS;
        }

        public async Task<User> LoginToOrg(Account acc, bool isRegister = false, IList<long> targetCompanies = null, CancellationToken cancellationToken = default(CancellationToken), INavigation navigationPage = null, bool acceptJoinOrg = false)
        {
            // A null account ends the sign-in with a null user and no prompts.
            if (acc == null)
                return null;
            // The linked source is cancelled when the caller's token is cancelled, and it can also
            // be cancelled locally. Its token is used for the plain organization path and the
            // settings upload below.
            var cts = CancellationTokenSource.CreateLinkedTokenSource(new CancellationTokenSource().Token, cancellationToken);

            if (!acc.AcceptedPrivacyPolicy)
            {
                // An account that has not accepted the privacy policy must accept it first;
                // declining returns null before any company lookup.
                bool pass = await ((App)Application.Current).GetPrivacyPolicyPrompt().Confirm(acc, default(CancellationToken));
                if (!pass)
                    return null;
            }

            // getCompany reports through a callback, so this completion source carries the
            // callback's outcome back to the awaiting caller.
            TaskCompletionSource<User> rs = new TaskCompletionSource<User>();
            await getCompany(acc, targetCompanies, navigationPage, async (companies) =>
             {
                 // When exactly one target company was asked for and returned, its allowed login
                 // methods are checked against the account's login type. A non-empty message means
                 // the method is not allowed, so an error toast is shown and the result is null.
                 if (targetCompanies != null && targetCompanies.Count == 1 && companies != null && companies.Count > 0)
                 {
                     Company targetCompanies1 = companies[0];
                     string isPermissionOk = checkIfLoginTypeIsAllowed(acc, targetCompanies1);
                     if (!isPermissionOk.Equals(""))
                     {
                         await Toast.Error(561, TranslationData.ERROR, isPermissionOk, true, true, 2,"");
                         rs.TrySetResult(null);
                         return;
                     }
                 }
                 // Falls back to the main page's navigation when the caller gave none.
                 INavigation navigation = navigationPage ?? App.Instance.MainPage.Navigation;
                 // A null company list means no organization is available, so all local users are
                 // removed and signed out, and the sign-in ends with null.
                 if (companies == null)
                 {
                     await clearLoggedInUsers(cancellationToken);
                     rs.TrySetResult(null);
                 }
                 else
                 {
                     #region TwoFaOtp

                     // The two-factor context is keyed by the session user name and is created if
                     // absent. It receives the IDs of every returned company so the two-factor
                     // step can see the full set.
                     var twoFaKey = SessionStore.GetUserName();
                     var twoFaCtx = SessionStore.Get(twoFaKey) as TwoFaModel;
                     if (twoFaCtx == null)
                         twoFaCtx = new TwoFaModel();
                     var ids = companies.Select(obj => obj.ID).ToList();
                     twoFaCtx.companyIds = ids;
                     SessionStore.Set(twoFaKey, twoFaCtx);

                     // Companies that demand an OTP at login decide whether the two-factor page is
                     // involved.
                     IList<Company> companies2FA = companies.Where(companyItem => companyItem.RequiredOtpAtLogin).ToList();
                     User user;
                     if (companies2FA.Count > 0)
                     {
                         // With a mix of company kinds, OTP companies are removed and re-appended,
                         // moving them to the end in their original order. Example: [A(otp), B,
                         // C(otp)] becomes [B, A, C]. When every company needs OTP, the list is
                         // left as is.
                         if (companies.Count > companies2FA.Count)
                         {
                             foreach (Company item in companies2FA)
                             {
                                 companies.Remove(item);
                             }
                             foreach (Company item in companies2FA)
                             {
                                 companies.Insert(companies.Count, item);
                             }
                         }

                         // The saved OTP is read before the check, so it can prefill the
                         // two-factor page or be reused directly.
                         String savedOtp = TwoFaManager.GetOtp();
                         if (!TwoFaManager.HasVerifiedOtp())
                         {
                             // hasOneCompany is true when at least one company in the list does
                             // not need an OTP. That lets the two-factor page offer its right-hand
                             // button.
                             var hasOneCompany = companies2FA.Count != companies.Count;
                             user = await TwoFaManager.GetInstance().GetNavigator().showTwoFaPage(navigation, acc, companies2FA, savedOtp, acceptJoinOrg, hasOneCompany, async (otp, clickRightButton) =>
                             {
                                 // The right-hand button signs in only to the companies that do
                                 // not need an OTP, with no code. Otherwise all companies are
                                 // processed with the code entered on the page.
                                 if (clickRightButton)
                                 {
                                     var list = companies.Where(companyItem => !companyItem.RequiredOtpAtLogin).ToList();
                                     return await processOrganizationsRemote(navigation, list, acc, null, isRegister, cancellationToken);
                                 }
                                 else
                                 {
                                     return await processOrganizationsRemote(navigation, companies, acc, otp, isRegister, cancellationToken);
                                 }
                             });
                         }
                         else
                         {
                             // An OTP already verified in this session is reused here, so all the
                             // selected companies are processed with it, without showing the
                             // two-factor page again.
                             user = await processOrganizationsRemote(navigation, companies, acc, savedOtp, isRegister, cancellationToken);
                         }
                     }
                     else
                     {
                         // No company needs an OTP, so all are processed without a code under the
                         // linked token.
                         user = await processOrganizationsRemote(navigation, companies, acc, null, isRegister, cts.Token);
                     }
                     #endregion
                     // Clearing the session context and the TwoFaManager OTP flags after either
                     // outcome makes the next sign-in start the two-factor step fresh.
                     SessionStore.Set(twoFaKey, null);
                     resetTwoFaOtp();
                     // The result is set before the settings upload, so the caller is released
                     // without waiting for it.
                     rs.TrySetResult(user);
                     if (user != null)
                     {
                         // Device settings are uploaded only after a successful sign-in.
                         await AM.GetInstance().GetDeviceSettingsHandler().UploadDeviceSettings(false, cts.Token);
                     }
                 }
             });
            // This await only finishes once the callback sets a result, which every path of the
            // callback does.
            return await rs.Task;
        }

        async Task<User> processOrganizationsRemote(INavigation navigation, IList<Company> companies, Account acc, string otp, bool isRegister, CancellationToken cancellationToken)
        {
            TaskCompletionSource<User> tcs = new TaskCompletionSource<User>();
            // The user comes from processOrganizations; the extra steps here only restore logging
            // state.
            User user = await processOrganizations(navigation, companies, acc, otp, isRegister, cancellationToken);

            // If a remembered log session exists, its debug log level is reapplied. Developer mode
            // is switched on when the active user's ID matches the remembered user ID.
            global::Platform.ManagerRegistry.Users.checkAndRestoreLogLevel(rememberSession =>
            {
                PageServices.Resolve<ILogService>(this).enableDebugLog(rememberSession.logLevel);
                if (global::Platform.ManagerRegistry.Users.GetActiveUser(false).ID == rememberSession.userId) Configuration.Get().DeveloperMode = true;
            });

            tcs.TrySetResult(user);
            return user;
        }


        async Task clearLoggedInUsers(CancellationToken cancellationToken = default(CancellationToken))
        {
            // This list stands for the users still signed in. Local users missing from it are
            // deleted under a signing-out loading text.
            var loggedInUsers = await global::Platform.ManagerRegistry.Users.GetAllAsync(null);
            await LoadingRunner.RunWithLoadingText<bool>(this.DeleteAllCanceledUsers(loggedInUsers), TranslationData.ACCOUNT_SIGNING_OUT, true);
            // The global sign-out runs only when the fetched list has at least one user; a null or
            // empty list leaves just the deletions.
            if (loggedInUsers != null && loggedInUsers.Count > 0)
            {
                await App.Instance.SignOut(cancellationToken, null);
            }
        }

        async Task<User> processOrganizations(INavigation navigation, IList<Company> companies, Account acc, String otp, bool isRegister = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Acts as the single outcome of this method: a user on success, otherwise null.
            TaskCompletionSource<User> som = new TaskCompletionSource<User>();
            Func<Task> result = async () =>
            {
                OrganizationLoginPage page;
                User user;
                // Each pass builds a fresh OrganizationLoginPage for the companies and sends the
                // login request with it. The loop repeats only while the page asks for a retry and
                // no user came back.
                do
                {
                    page = new OrganizationLoginPage(companies, false, otp, isRegister);
                    user = await this.doLogin(() => Manager.CreateLoginRequest(acc.ApiUserName, acc.Password, page, acc.HardwareKey, cancellationToken));
                    // Custom fields are updated after every attempt with whatever user the attempt
                    // produced.
                    await this.doLogin(() => Manager.UpdateUserCustomFields(user, cancellationToken));
                } while (page.RetryLogin && user == null);
                if (user != null)
                {
                    som.TrySetResult(user);
                    return;
                }
                som.TrySetResult(null);
            };

            // The count of companies still awaiting the user's acceptance is passed to the
            // exception handler.
            int pendingCount = 0;
            for (int i = 0; i < companies.Count; i++)
            {
                if (companies[i].UserAcceptanceStatus == AcceptanceStatus.PENDING_ACCEPTANCE)
                    pendingCount++;
            }

            try
            {
                await result();
            }
            catch (Exception ex)
            {
                // On failure, the currently logged-in user (if any) decides how
                // doExceptionProcessOrganizations routes the error. That handler is started
                // without being awaited, so this method returns without waiting for alerts or
                // pages it shows.
                var user = Manager.GetActiveUser(onlyCheckLogged: true);
                Log.Debug("HERE IS ERROR");
                _ = this.doExceptionProcessOrganizations(ex, user, acc, companies, pendingCount, CancellationTokenSource.CreateLinkedTokenSource(new CancellationTokenSource().Token, cancellationToken));
            }
            // TrySetResult ignores a second result, so this null only takes effect when the login
            // path threw before setting one.
            som.TrySetResult(null);

            return await som.Task;
        }
        async Task doExceptionProcessOrganizations(Exception ex, User user, Account acc, IList<Company> companies, int pendingCount, CancellationTokenSource cts)
        {
            // An already-cancelled token stops the handling by throwing at once.
            cts.Token.ThrowIfCancellationRequested();
            // This page is built with no OTP; its Subject is checked after the type checks to
            // decide whether the generic handler runs.
            var page = new OrganizationLoginPage(companies, false, null);
            // With no logged-in user, every exception goes straight to the generic handler in the
            // else branch.
            if (user != null)
            {
                bool handled = false;
                if (ex is CancelledTaskException)
                {
                    // A cancelled task also cancels the linked source, so work sharing that token
                    // stops before the generic handling.
                    cts.Cancel();
                    await this.doExceptionHandled(ex);
                    return;
                }
                else if (ex is UserUnauthorizedException userUnauthorizedException)
                {
                    await this.doExceptionHandled(userUnauthorizedException, cts.Token);
                    return;
                }
                else if (ex is AppMessageException)
                {
                    await Utils.Toast.Error(139, TranslationData.ERROR, ex.Message);
                    return;
                }
                else if (ex is LowVersionException versionException)
                {
                    await Navigation.NavigateModalPushPageAsync(new RequireUpdatePage(Plugin.VersionTracking.CrossVersionTracking.Current.CurrentBuild) 
                    { 
                        Log = versionException.log, 
                        PlayStoreLink = Configuration.AppStoreLink 
                    });
                    return;
                }
                else if (ex is InvitationDeleted)
                {
                    handled = true;
                    bool found = false;
                    if (companies != null)
                    {
                        // The deleted-invitation alert is suppressed when some company still has
                        // an acceptance status other than NONE.
                        found = companies.Count(company => company.UserAcceptanceStatus != AcceptanceStatus.NONE) > 0;
                    }
                    if (!found)
                    {
                        var list = Manager.GetAll();
                        if (list != null)
                        {
                            // It is also suppressed when the user has companies and a stored
                            // account matches both the user name and the API URL. Only when
                            // neither holds is the denial alert shown.
                            found = !user.Companies.IsNullOrEmpty() && list.Count(obj => obj.ApiUserName == acc.ApiUserName && obj.ApiUrl == acc.ApiUrl) > 0;
                        }
                    }
                    if (!found)
                    {
                        await DisplayAlert(TranslationData.DENIED, TranslationData.INFO_REGISTRATION_INVITATION_DELETED, "OK");
                    }
                }
                else if (ex is DeactivatedOrganizationException deactivatedOrganizationException)
                {
                    // Organization-state exceptions with a positive company ID count as handled,
                    // so the generic handling below skips them; a zero or negative ID falls
                    // through.
                    if (deactivatedOrganizationException.CompanyId > 0)
                    {
                        handled = true;
                    }
                }
                else if (ex is InvalidOrganizationException invalidOrganizationException)
                {
                    if (invalidOrganizationException.CompanyId > 0)
                    {
                        handled = true;
                    }
                }
                else if (ex is DeprecatedOrganizationException deprecatedOrganizationException)
                {
                    if (deprecatedOrganizationException.CompanyId > 0)
                    {
                        handled = true;
                    }
                }
                else if (ex is WebException webExFromServer)
                {
                       // Server web errors go to an error page chosen from these candidate page
                       // types, and no further handling follows.
                       await NavigateToErrorPage(webExFromServer, new List<System.Type>() 
                       { typeof(ForgotPasswordExceptionPage),
                       typeof(CreateUserExceptionPage),
                       typeof(NoInternetExceptionPage)});
                    return;
                }

                if (companies != null)
                {
                    // A page with no subjects gets the generic handler as well; that call is not
                    // awaited.
                    if (page.Subject == null || !page.Subject.Any())
                    {
                        this.doExceptionHandled(ex, cts.Token);
                    }
                }
                if (companies == null)
                {
                    // Without a company list, anything not marked handled goes to the generic
                    // handler.
                    if (!handled)
                    {
                        _ = this.doExceptionHandled(ex, cts.Token);
                        return;
                    }
                }
                else
                {
                    // With a company list, an unhandled error whose message equals the translated
                    // timeout text cancels the linked source instead.
                    if (!handled && TranslationData.ERROR_TIMEOUT.Equals(ex.Message))
                    {
                        cts.Cancel();
                        return;
                    }
                }
            }
            else
            {
                await this.doExceptionHandled(ex, cts.Token);
                return;
            }
        }

        void resetTwoFaOtp()
        {
            // Clears both the stored code and the verified flag, so the next LoginToOrg shows the
            // two-factor page again.
            TwoFaManager.SetOtp(null);
            TwoFaManager.SetHasVerifiedOtp(false);
        }

        string checkIfLoginTypeIsAllowed(Account account, Company company)
        {
            // Returns the translated refusal message for the account's login type, or an empty
            // string when it is allowed. Basic and Otp logins share the company's basic-auth flag.
            // Login types not listed are never refused.
            switch (account.LoginType)
            {
                case LoginType.Basic:
                case LoginType.Otp:
                    if (!company.BasicAuthAllowed)
                        return TranslationData.LOGIN_ORG_PASSWORD_NOT_ALLOW;
                    break;
                case LoginType.Google:
                    if (!company.GoogleOAuth2Allowed)
                        return TranslationData.LOGIN_ORG_GOOGLE_AUTHENTICATION_NOT_ALLOW;
                    break;
                case LoginType.OAuth:
                    if (!company.SamlOAuth2Allowed)
                        return TranslationData.LOGIN_ORG_SAML_AUTHENTICATION_NOT_ALLOW;
                    break;
                default:
                    break;
            }
            return string.Empty;
        }
        async Task<bool> DeleteAllCanceledUsers(IList<User> loggedInUsers)
        {
            bool foundDeletedUser = false;
            // Local users are compared against the signed-in list with the equality User defines.
            IList<User> allLocalUsers = global::Platform.ManagerRegistry.Users.GetAll(null);
            if (allLocalUsers != null && allLocalUsers.Count > 0)
            {
                IList<User> canceledUsers = null;
                if (loggedInUsers != null)
                {
                    // Users present locally but absent from the signed-in list are the ones
                    // deleted. Example: local {A, B, C} and signed-in {A} delete B and C and
                    // return true.
                    canceledUsers = allLocalUsers?.Except(loggedInUsers).ToList();
                }
                else
                {
                    // With no signed-in list at all, every local user is deleted.
                    canceledUsers = allLocalUsers;
                }
                if (canceledUsers != null && canceledUsers.Count > 0)
                {
                    foreach (User user in canceledUsers)
                    {
                        await global::Platform.ManagerRegistry.Users.DeleteUser(user, true);
                    }
                    foundDeletedUser = true;
                }
            }
            return foundDeletedUser;
        }
        protected async Task<bool> BeforeLogin(String email, bool checkAccountExist, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A blank email shows the empty-username toast and stops before any server check.
            if (email.IsNullOrWhiteSpace())
            {
                await Toast.Error(112, TranslationData.ERROR, TranslationData.LOGIN_USERNAME_EMPTY, true, true, 2,"");
                return false;
            }
            if (checkAccountExist)
            {
                //Check username already exists or not
                if (!await CheckExists(email, true, cancellationToken))
                {
                    return false;
                }
            }
            return true;
        }

        protected async Task OnForgetPasswordEvent(object sender, EventArgs e)
        {
            await this.SafeExecuteAction(async () =>
            {
                // When auto-hide is on, the page waits out the hide delay (3 or 4 seconds) and
                // hides the forgot-password button before opening the resend page.
                if (AutoHideRequestOTPButtonWhenShowing)
                    await AutoHideOTPRequestButton();
                await this.Navigation.NavigateModalPushPageAsync(new ResendOTPPage(this.EmailPhone));
            });
        }

        protected async Task<User> Logins(Account acc, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!acc.AcceptedPrivacyPolicy)
            {
                // Same privacy gate as LoginToOrg, but it honours the caller's token.
                if (!await (Application.Current as App).GetPrivacyPolicyPrompt().Confirm(acc, cancellationToken))
                    return null;
            }

            // A pending password reset replaces the organization login: the reset page gets the
            // typed password or OTP as the old password, and its user becomes the page result when
            // not null.
            if (!acc.PasswordReset.IsNullOrEmpty())
            {
                var page = new ForgetPasswordPage(EmailPhone, acc: acc);
                page.OldPasswordText = this.getInputPassword();
                await Navigation.NavigateModalPushPageAsync(page);
                var user = await page.Result;
                if (user != null)
                {
                    this.SetResult(user);
                }
                return user;
            }

            // Without a pending reset, the account goes through the full organization sign-in.
            return await LoginToOrg(acc, cancellationToken: cancellationToken);
        }

        private void hideUsernameSection()
        {
            // Swaps the username entry for the license area; nothing changes if the entry has not
            // been created.
            if (this.iEmailPhoneEntry != null)
            {
                this.iEmailPhoneEntry.IsVisible = false;
                this.iLicenseStack.IsVisible = true;
            }
        }

        public void ShowUsernameSection()
        {
            // The button stack is the guard, but the entry, license stack and forgot-password
            // button are also changed, so they must exist whenever the button stack does.
            if (this.slButton != null)
            {
                this.slButton.IsVisible = false;
                this.iEmailPhoneEntry.IsVisible = true;
                this.iLicenseStack.IsVisible = false;
                this.iForgotPasswordBtn.IsVisible = false;
            }
        }

        protected virtual void ShowPasswordSection()
        {

            // Nothing is shown until the OTP view exists, even for email logins.
            if (this.otpView != null)
            {
                // A phone number in the default country's format gets OTP cells and titles. The
                // login button starts disabled here. Any other input shows the password entry.
                if (EmailPhone.IsPhoneNumber(DefaultCountry))
                {
                    this.otpView.Visible = true;
                    this.iActivationCodeTitle.IsVisible = true;
                    this.iActivationCodeSubTitle.IsVisible = true;
                    this.LoginButton.IsEnabled = false;
                }
                else
                {
                    this.PasswordEntry.IsVisible = true;
                }
                // For both kinds of input the login and forgot-password buttons appear, the server
                // URL is locked, and the username section is hidden.
                this.LoginButton.IsVisible = true;
                this.iForgotPasswordBtn.IsVisible = true;
                this.SetEnableServerUrl(false);
                this.hideUsernameSection();
            }
        }

        protected override Task doOneTime()
        {
            // The hide delay runs without being awaited, so the one-time setup is not held up for
            // seconds.
            if (this.AutoHideRequestOTPButtonWhenShowing)
                AutoHideOTPRequestButton().Forget();
            return base.doOneTime();
        }

        protected virtual async Task AutoHideOTPRequestButton()
        {
            // Vietnamese-language devices wait 4000 ms before the button hides, all others 3000
            // ms.
            int ms = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.Equals("vi", System.StringComparison.OrdinalIgnoreCase) ? 4000 : 3000;
            await Task.Delay(ms);
            // The visibility change is posted to the main thread because it runs after a
            // pool-thread delay.
            App.RunOnMain(() =>
            {
                this.iForgotPasswordBtn.IsVisible = false;
                return Task.CompletedTask;
            }, this);
        }

        protected async Task<bool> ValidateData()
        {
            // An error is shown only when both the username and the server URL are blank; a typed
            // URL alone moves on to the checks below.
            if (this.getInputEmailPhone().IsNullOrEmpty() && this.getInputServerUrl().IsNullOrEmpty())
            {
                await Toast.Error(350, TranslationData.ERROR, TranslationData.VALIDATE_DATA_BLANK_DATA, true, true);
                return false;
            }
            // The built-in admin user name is refused with no message.
            if (EmailPhone.Equals(Configuration.CYRODOR_ADMIN_USERNAME))
            {
                return false;
            }
            bool valid;
            // The two default service URLs skip the remote check; any other URL is checked with
            // isValidServer, and a failed check returns false with no toast here.
            if (ServerUrl.Equals(Configuration.CYRODOR_BASE_URL) || ServerUrl.Equals(Configuration.CYRODOR_IP_BASE_URL))
            {
                valid = true;
            }
            else
            {
                valid = await this.isValidServer(ServerUrl);
            }
            if (valid)
            {
                if (this.getInputEmailPhone().IsNullOrWhiteSpace())
                {
                    await Toast.Error(112, TranslationData.ERROR, TranslationData.LOGIN_USERNAME_EMPTY, true, true, 2, "");
                    return false;
                }
                var invalidForm = false;
                // The format check follows the entry's phone mode: a phone must parse for the
                // default country, and otherwise the text must be an email.
                if (this.isInputtingPhone())
                {
                    if (!EmailPhone.IsPhoneNumber(DefaultCountry))
                    {
                        invalidForm = true;
                        await Toast.Error(103, TranslationData.ERROR, TranslationData.LOGIN_PHONE_INVALID, true, true, 2, "");
                        return false;
                    }
                }
                else
                {
                    if (!EmailPhone.IsEmail())
                    {
                        invalidForm = true;
                        await Toast.Error(104, TranslationData.ERROR, TranslationData.LOGIN_EMAIL_INVALID, true, true, 2,"");
                        return false;
                    }
                }
                if (!invalidForm)
                {
                    // For a phone number, the formatted number must also be confirmed by the user
                    // in a dialog. Declining returns false.
                    if (isInputtingPhone())
                    {
                        if (EmailPhone.IsPhoneNumber(this.DefaultCountry))
                        {
                            if (await this.VerifyPhoneNumberWithUser(EmailPhone.FormatIfPhoneNumber(this.DefaultCountry)))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            await Toast.Error(224, TranslationData.ERROR, TranslationData.LOGIN_EMAIL_INVALID, true, true, 2, "");
                        }
                        return false;
                    }
                    bool result;
                    // For an email, the format is checked again and the result is returned.
                    if (EmailPhone.IsEmail())
                    {
                        result = true;
                    }
                    else
                    {
                        await Toast.Error(224, TranslationData.ERROR, TranslationData.LOGIN_EMAIL_INVALID, true, true, 2, "");
                        result = false;
                    }
                    return result;
                }
            }
            return false;
        }
        protected virtual async Task<bool> VerifyPhoneNumberWithUser(string phoneNumber)
        {
            var title = TranslationData.LOGIN_INFO_CONFIRM_TITLE;

            // Split the message from the 'TranslationData.LOGIN_INFO_CONFIRM_MESSAGE'
            var fragments = TranslationData.LOGIN_INFO_CONFIRM_MESSAGE.Split(new[] { "{0}" }, StringSplitOptions.None);
            
            var part1 = fragments.FirstOrDefault() ?? string.Empty;
            var part2 = fragments.Skip(1).FirstOrDefault() ?? string.Empty;

            var message = new FormattedString();
            message.Spans.Add(new Span { Text = part1 + "\n\n", ForegroundColor = Color.Gray, Font = Font.SystemFontOfSize(15) });
            // The number sits between the two parts in bold, larger and in the login theme colour,
            // with blank lines around it.
            message.Spans.Add(new Span { Text = phoneNumber, ForegroundColor = Theme.ColorLoginBackground, Font = Font.SystemFontOfSize(18), FontAttributes = FontAttributes.Bold });
            message.Spans.Add(new Span { Text = "\n\n" + part2, ForegroundColor = Color.Gray, Font = Font.SystemFontOfSize(13), FontAttributes = FontAttributes.Italic });

            // True only when the user picks the confirm button.
            return await Loading.ConfirmAsync(message, title, TranslationData.LOGIN_INFO_CONFIRM_YES, TranslationData.LOGIN_INFO_CONFIRM_NO, true, false, false, true, "ic_sms.png");
        }
        protected virtual string getInputEmailPhone()
        {
            return this.iEmailPhoneEntry.Text;
        }

        protected virtual bool isInputtingPhone()
        {
            // Counts as phone input only when the entry is visible and in its own phone mode.
            if (this.iEmailPhoneEntry.IsVisible && this.iEmailPhoneEntry.IsPhoneNumber)
            {
                return true;
            }
            return false;
        }

        protected async Task<bool> DoRequestWithCaptcha(String username, Func<Task<wallet.sdk.lib.Models.Captcha>> requestOTPNotCapcha, Func<long, string, Task<wallet.sdk.lib.Models.Captcha>> requestOTPCapcha)
        {
            try
            {
                // The first request goes without a captcha. A null reply, or one without an image,
                // means no captcha is needed and the request counts as sent.
                wallet.sdk.lib.Models.Captcha cap = await requestOTPNotCapcha.Invoke();
                if (cap == null || cap.Base64Image.IsNullOrEmpty()) return true;
                Captcha captcha = new Captcha() { base64Image = cap.Base64Image, base64Voice = cap.Base64Voice, key = cap.Key, code = cap.Code };

                string captchaCode = await VerifyCaptcha(username, captcha);
                // An empty code means the captcha popup produced nothing, so the request is
                // reported as failed.
                if (captchaCode.IsNullOrEmpty()) return false;

                // The second request carries the first reply's key and the typed code. Success is
                // a reply with no captcha; a new captcha means the code was rejected and the
                // result is false.
                cap = await requestOTPCapcha.Invoke(cap.Key, captchaCode);
                if (cap == null)
                {
                    return true;
                }
                return false;
            }
            catch (UnsupportApiException)
            {
                // Servers without phone OTP support get a dedicated toast; other exceptions go to
                // the generic handler; both return false.
                await Toast.Error(224, TranslationData.ERROR, TranslationData.SERVER_NOT_SUPPORT_PHONE, true, true, 2, "");
            }
            catch (Exception e)
            {
                await doExceptionHandled(e);
            }
            return false;
        }

        protected async Task<bool> RequestOTP(String phone, bool showResult = false)
        {
            // When the OTP view is set up, it sends the request itself. A failure shows an alert
            // typed by whether the input is a phone number or an email.
            if (this.otpView != null && this.otpView.SafeIsDefined())
            {
                if (!await this.otpView.DoRequestOTP(phone, showResult))
                {
                    Log.Debug("RequestFailed! Show alert to User!");
                    var type = RequestFailedType.EmailRequestFailed;
                    if (phone.IsPhoneNumber(this.DefaultCountry)) type = RequestFailedType.PhoneRequestFailed;
                    await DisplayRequestFailedMessage(type);
                }

                return true;
            }
            else
            {
                // Without the OTP view, the captcha flow runs here. Both lambdas write the shared
                // response, so after a captcha round it holds the second reply.
                wallet.sdk.lib.Internal.WRequestOTPResponse response = null;
                Task runnable = DoRequestWithCaptcha(phone, async () =>
                    {
                        response = await AM.GetInstance().RequestOTP(phone, null, CancellationToken.None);
                        return response?.captcha;
                    }, async (key, code) =>
                    {
                        response = await AM.GetInstance().RequestOTP(phone, new Captcha() { key = key, code = code }, CancellationToken.None);
                        return response?.captcha;
                    });

                // The continuation waits for the whole captcha flow, then reports on the main
                // thread using the last captcha seen. The method itself returns true before the
                // request completes.
                _ = runnable.ContinueWith(rs =>
                {
                    App.RunOnMain(async () =>
                    {
                        await afterRequestOtp(showResult, response?.captcha);
                    }, this);
                });
            }
            return true;
        }
        async Task afterRequestOtp(bool showResult, wallet.sdk.lib.Models.Captcha captcha)
        {
            // Feedback is shown only when asked for. A missing captcha in the last reply means
            // success; a captcha still present means the request was not accepted.
            if (showResult)
            {
                if (captcha == null)
                {
                    await Utils.Toast.Success(TranslationData.SUCCESS, TranslationData.REQUEST_SENT_SUCCESS, null);
                }
                else
                {
                    await Toast.Error(242, TranslationData.ERROR, TranslationData.REQUEST_SENT_ERROR, true, true, 2,"");
                }
            }
        }
        protected virtual Task nextToPassword(object sender, EventArgs e)
        {

            return this.SafeExecuteAction(async () =>
            {
                var input = this.getInputEmailPhone();

                // An empty username stops with the blank-data toast before the server URL is
                // looked at.
                if (input.IsNullOrEmpty())
                {
                    await Toast.Error(350, TranslationData.ERROR, TranslationData.VALIDATE_DATA_BLANK_DATA, true, true);
                    return;
                }

                // A typed server URL must be a valid URL; an empty one is allowed and skipped.
                if(!this.getInputServerUrl().IsNullOrEmpty())
                {
                    if (!this.getInputServerUrl().IsValidUrl())
                    {
                        await Toast.Error(244, TranslationData.ERROR, TranslationData.SERVER_URL_INVALID, true, true);
                        return;
                    }

                    await ServerUrlEntry.MoveFocus();
                }
                // When the OTP cells are showing, focus moves to the first cell and nothing else
                // happens.
                if (otpView != null && otpView.Visible)
                {
                    await this.otpView.FocusFistCell();
                    return;
                }
                // Phone input is confirmed with the user here; declining just returns.
                if (this.EmailPhone.IsPhoneNumber(this.DefaultCountry))
                {
                    if (!await VerifyPhoneNumberWithUser(EmailPhone))
                    {
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// Create Login page with details otp
        /// </summary>
        /// <returns>The OTP page.</returns>
        /// <param name="emailPhone">Email phone.</param>
        protected virtual LoginPage CreateOTPPage(string emailPhone)
        {
            // The only difference from CreatePasswordPage is the auto-hide flag, which makes the
            // new page's doOneTime start the delayed hide of its forgot-password button.
            var page = new CredentialOptionsPage(emailPhone)
            {
                BackButtonText = TranslationData.LOGIN_BACK,
                PushFromPage = this,
                AutoHideRequestOTPButtonWhenShowing = true
            };
            return page;
        }
        /// <summary>
        /// Create Login page with details password
        /// </summary>
        /// <returns>The Password Page.</returns>
        /// <param name="emailPhone">Email phone.</param>
        protected virtual LoginPage CreatePasswordPage(string emailPhone)
        {
            // With auto-hide off, the forgot-password button stays visible on the new page.
            var page = new CredentialOptionsPage(emailPhone)
            {
                BackButtonText = TranslationData.LOGIN_BACK,
                PushFromPage = this,
                AutoHideRequestOTPButtonWhenShowing = false
            };
            return page;
        }

        protected virtual async Task DoActivationAccount(Account account, bool disableAccountInput = false)
        {
            
        }
        async Task showServerUrlSuggestion(object sender, EventArgs e)
        {
            await this.SafeExecuteAction(async () =>
            {
                App.RunOnMain(async () =>
                {
                    // The server URL entry gets focus only when the OTP cells are absent or
                    // hidden, so an open code entry keeps its focus.
                    if (this.otpView == null || this.otpView.Visible == false)
                    {
                        this.ServerUrlEntry.Focus();
                    }
                }, this);

            });
        }

        public void BackFromPassword()
        {

            // Going back hides the password and login controls and restores the username section,
            // but only when both controls exist.
            if (PasswordEntry != null && LoginButton != null)
            {
                this.PasswordEntry.IsVisible = false;
                this.LoginButton.IsVisible = false;
                this.ShowUsernameSection();
            }
        }

        protected virtual async Task ActivationEntryCompleted()
        {
            // Finishing the activation entry runs the same submit path as the submit button.
            await doSubmit();
        }
        protected virtual string getInputPassword()
        {
            // A hidden password entry means OTP mode, so the secret is the code typed into the OTP
            // cells.
            if (!this.PasswordEntry.IsVisible)
            {
                return otpView.GetCode();
            }
            return PasswordEntry.Text;
        }

        private Task doSubmit()
        {
            return this.SafeExecuteAction(async () =>
            {
                // The processing indicator hides itself while validation runs; an invalid form
                // stops the submit. Validation checks what is typed, so EmailPhone is taken first.
                this.EmailPhone = iEmailPhoneEntry.Text;
                if (!await ValidateData().AutoHideWhenProcessing())
                    return;
                this.UserActionTaken();

                var emailPhone = this.EmailPhone;
                // The secret is the password or the OTP code, depending on which section is
                // showing.
                var input = this.getInputPassword();

                // A blank user name or secret shows one toast and moves focus to the first blank
                // field: the username entry if it is empty, else the password entry.
                if (String.IsNullOrWhiteSpace(emailPhone) || String.IsNullOrWhiteSpace(input))
                {
                    await Toast.Error(112, TranslationData.ERROR, TranslationData.FIELD_EMPTY_MESSAGE, true, true, 2, "");
                    if (String.IsNullOrWhiteSpace(emailPhone))
                        this.FocusIfCanOrDo(iEmailPhoneEntry);
                    else
                        this.FocusIfCanOrDo(PasswordEntry);
                    return;
                }

                try
                {
                    // The same text serves as the credential user name and the API user name, with
                    // the typed secret as password.
                    await DoLogin(new Account
                    {
                        Credential = new BasicCredential(emailPhone, input),
                        ApiUserName = emailPhone,
                        Password = input
                    });
                }
                catch (Exception e)
                {
                    this.doExceptionHandled(e);
                }
            });
        }
        protected virtual async Task onSubmitButtonClicked(object sender, EventArgs e)
        {
            // The button shares doSubmit with the activation entry, so both go through the same
            // validation.
            await doSubmit();
        }

        protected override async Task doAppearing()
        {
            await base.doAppearing();
            // A phone login with visible OTP cells gets focus on the first cell each time the page
            // appears.
            if (this.otpView != null && this.EmailPhone.IsPhoneNumber(this.DefaultCountry) && this.otpView.Visible == true)
            {
                await this.otpView.FocusFistCell();
            }
            // A width that changed while the page was hidden is applied now.
            if (this.iOldWidth != iCurrentWidth)
            {
                this.updateSize(this.iCurrentWidth);
            }
            // Setting -1 marks the page as visible, so later size changes resize at once in
            // OnSizeAllocated.
            this.iOldWidth = -1;
        }
    }
}
