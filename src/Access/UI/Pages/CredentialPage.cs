/*
 * Builds and drives a sign-in page where the user enters an email or phone number, then a password
 * or a one-time activation code, or signs in through Google. Initialize builds the whole control
 * tree, with most inputs hidden at start, and connects the email/phone entry, the activation entry
 * and the Google callback to navigation. Validation helpers check the credential and password
 * against the server and report each problem as a numbered toast, returning false so callers stop.
 * getCompany loads an account's companies, filters them, and then opens the courtesy page,
 * organization selection or invitation handling. Exceptions pass through doExceptionHandled, which
 * tries the lock, device-limit and certificate cases in handleAccountLocked before the base page
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Draritia.Core;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Layouts;
using Cyteno.Core;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Helper;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.Utils;
using Plugin.Messaging;
using Draritia.Core.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using System.Threading;
using Cyteno.Core.Services;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI;
using com.cyrodor.wallet.authV2;
using com.cyrodor.wallet.core;
using com.cyrodor.wallet.internalCore;
using AbsoluteLayout = Draritia.Core.UI.Layouts.AbsoluteLayout;
using BoxView = Draritia.Core.UI.Controls.BoxView;
using Label = Draritia.Core.UI.Controls.Label;
using ScrollView = Draritia.Core.UI.Layouts.ScrollView;
using StackLayout = Draritia.Core.UI.Layouts.StackLayout;

namespace com.cyrodor.Access.UI.Pages
{
    using UI = Draritia.Core.UI.Utils.UI;
    using Device = Xamarin.Forms.Device;
    using Application = Xamarin.Forms.Application;
    using Entry = Xamarin.Forms.Entry;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.CoreUtils;

    public partial class CredentialPage : ContentPageAsync<User>
    {
        #region fileds and properties

        /// <summary>
        /// Passed as the region to isPhoneNumber in Initialize, so phone-number detection follows
        /// the translator's current locale.
        /// </summary>
        protected string DefaultCountry
        {
            get { return Translator.Locale; }
        }

        public string EmailPhone
        {
            get { return iEmailPhone; }

            set
            {
                iEmailPhone = string.IsNullOrWhiteSpace(value) ? string.Empty : value.ToLower();
            }
        }

        /// <summary>
        /// Wraps a bindable property so the resend-by-number countdown text can be bound in the UI;
        /// the value lives in the page's property store rather than in a field.
        /// </summary>
        public string ResentCountDownNumber
        {
            get
            {
                return (string)GetValue(ResentCountDownNumberProperty);
            }
            set
            {
                SetValue(ResentCountDownNumberProperty, value);
            }
        }

        /// <summary>
        /// Same bindable-property wrapper as the number countdown, for the resend-by-email
        /// countdown text.
        /// </summary>
        public string ResentCountDownEmail
        {
            get
            {
                return (string)GetValue(ResentCountDownEmailProperty);
            }
            set
            {
                SetValue(ResentCountDownEmailProperty, value);
            }
        }

        /// <summary>
        /// Bindable-property wrapper for the make-call countdown text.
        /// </summary>
        public string MakeCallCountDownNumber
        {
            get
            {
                return (string)GetValue(MakeCallCountDownNumberProperty);
            }
            set
            {
                SetValue(MakeCallCountDownNumberProperty, value);
            }
        }

        /// <summary>
        /// Returns a new 2-unit-high separator in the menu line color on each call, so each caller
        /// gets its own view instance to add to a parent.
        /// </summary>
        private BoxView line()
        {
            return new BoxView
            {
                BackgroundColor = Themes.Theme.ColorMenuLine,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 2
            };
        }
        #endregion

        #region check valid methods
        /// <summary>
        /// This api is to validate the username has valid value
        /// </summary>
        /// <param name="emailPhone">can be phonenumber or email</param>
        public virtual async Task<bool> CheckExists(string emailPhone, bool showErrorIfNotExisted = true, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Checks the page's stored iEmailPhone value; when it is empty, focus moves to the
            // entry and the check fails without any toast.
            if (iEmailPhone.IsNullOrWhiteSpace())
            {
                await iEmailPhoneEntry.Focus();
                return false;
            }

            // Connectivity is checked before any server call; offline users get the network toast
            // with code 118.
            if (!await Util.CheckInternet(cancellationToken))
            {
                await Toast.Error(118, TranslationData.NETWORK, TranslationData.NETWORK_NOT_AVAILABLE, true);
                return false;
            }

            // Asks the server whether the stored credential is registered, in the current locale;
            // the answer carries the IsNewUser and CanLogin flags used below.
            var user = await new UserService().CheckUserIfAlreadyRegistered(iEmailPhone, Translator.Locale, cancellationToken);

            // user is registered and has an active status no futher actions need to be done
            if (!user.IsNewUser && user.CanLogin)
            {
                return true;
            }

            // Only a new user or an existing user who cannot log in reaches here. With
            // showErrorIfNotExisted false the method fails silently; otherwise a new user gets
            // toast 101 and an existing user who cannot log in gets toast 102.
            if (showErrorIfNotExisted)
            {

                if (user.IsNewUser)
                {
                    await Toast.Error(101, TranslationData.ERROR, TranslationData.LOGIN_USER_NOT_EXISTED, true);
                }
                else if (!user.CanLogin)
                {
                    await Toast.Error(102, TranslationData.ERROR, TranslationData.ERROR_POLICY_ACCOUNT_LOCK, true);
                }
            }

            return false;
        }



        /// <summary>
        /// Keeps the companies whose ID is -1 or that allow Google OAuth2, walking the input from
        /// last to first, so the result comes out in reverse order; e.g. [A(allowed), B(ID -1),
        /// C(not allowed)] yields [B, A]. companies[0] in later checks, and the order later pages
        /// see, come from this reversed list. A null or empty input returns null.
        /// </summary>
        IList<Company> checkGooglePermission(IList<Company> companies)
        {
            if (companies != null && companies.Count > 0)
            {
                IList<Company> newList = new List<Company>();
                for (int i = companies.Count - 1; i >= 0; i--)
                {
                    Company organization = companies[i];
                    if (organization.ID == -1 || organization.GoogleOAuth2Allowed)
                    {
                        newList.Add(organization);
                    }
                }
                return newList;
            }

            return null;
        }

        protected async Task<bool> CheckPass(string username, string pass)
        {
            // Checks run in order: empty password (toast 113, dismissible by tap, hidden after 2
            // seconds), connectivity (toast 131), then the server password policy. The first
            // failure stops the rest.
            if (pass.IsNullOrEmpty())
            {
                await Toast.Error(113, TranslationData.ERROR, TranslationData.LOGIN_PASS_EMPTY, true, canDismissOnTap: true, hideAfterSeconds: 2);
                return false;
            }

            if (!await Util.CheckInternet(default(CancellationToken)))
            {
                await Toast.Error(131, TranslationData.NETWORK, TranslationData.NETWORK_NOT_AVAILABLE, true);
                return false;
            }

            // The server checks the password against the policy that applies to this username and
            // returns one result code plus the policy's minimum length.
            var status = await ServerHandler.Base().ValidatePasswordPolicy(username, pass);
            var validationResult = status.passwordValidationResult;
            // Each known policy failure maps to its own message, all under code 115 except minimum
            // length (114). Any other non-Valid result gets the generic bad-password message, so
            // only Valid returns true.
            if (validationResult == PasswordValidationResult.PasswordAlphaNumericRequiredError)
            {
                await Toast.Error(115, TranslationData.ERROR, TranslationData.ERROR_PASSWORD_BAD_NUMBERIC_CHARACTER, true);
                return false;
            }
            else if (validationResult == PasswordValidationResult.PasswordMixedCaseRequiredError)
            {
                await Toast.Error(115, TranslationData.ERROR, TranslationData.ERROR_PASSWORD_BAD_MIXED_CASE, true);
                return false;
            }
            else if (validationResult == PasswordValidationResult.PasswordSpecialCharRequiredError)
            {
                await Toast.Error(115, TranslationData.ERROR, TranslationData.ERROR_PASSWORD_BAD_SPECIAL_SYMBOL, true);
                return false;
            }
            else if (validationResult == PasswordValidationResult.PasswordMinLengthError)
            {
                // The translated message has a placeholder filled with the policy minimum; e.g. a
                // minimum of 8 produces a message naming 8.
                var message = string.Format(TranslationData.ERROR_PASSWORD_LENGTH, status.passwordMinLength);
                await Toast.Error(114, TranslationData.ERROR, message, true, false);
                return false;
            }
            else if (validationResult != PasswordValidationResult.Valid)
            {
                await Toast.Error(115, TranslationData.ERROR, TranslationData.ERROR_PASSWORD_BAD, true);
                return false;
            }
            return true;
        }

        protected async Task<bool> CheckValid()
        {
            // The entries are created in Initialize, so before that they are null and validation
            // fails without a toast.
            if (iEmailPhoneEntry == null || PasswordEntry == null)
            {
                return false;
            }

            // Reads the entry's Text directly; an empty value shows toast 112 (dismissible, 2
            // seconds) and skips the password check.
            if (iEmailPhoneEntry.Text.IsNullOrEmpty())
            {
                await Toast.Error(112, TranslationData.ERROR, TranslationData.LOGIN_USERNAME_EMPTY, true, canDismissOnTap: true, hideAfterSeconds: 2);
                return false;
            }

            var password = PasswordEntry.Text;

            // The username goes along with the password so the server applies that user's policy;
            // CheckPass shows its own toast on failure.
            if (!await CheckPass(iEmailPhoneEntry.Text, password))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region functional methods

        protected override async Task<bool> doExceptionHandled(Exception error)
        {
            if(error != null)
            {
               // Account-state handling runs first and returns true when it has shown UI, which
               // skips the base handler. For an exception without an inner exception that it
               // cannot classify it rethrows, so only exceptions with an inner exception, the
               // not-provisioned message or authentication solution 2 go on to the checks below.
               if(await handleAccountLocked(error))
                {
                    return true;
                }

                // An exact "access_denied" message closes the current modal without animation and
                // counts as handled.
                if (string.Equals(error.Message, "access_denied"))
                {
                    await Navigation.PopModalAsync(false);
                    return true;
                }
            }

            // Null errors and anything not matched above go to the base page's handling.
            return await base.doExceptionHandled(error);
        }

        protected virtual Task<User> doLogin(Func<Task<Account>> func)
        {
            // The base version ignores func and completes with a null user; it is virtual so a
            // subclass can supply the login.
            return Task.FromResult<User>(null);
        }

        async Task getCompany(Account account, IList<long> targetCompanies = null, INavigation navigationPage = null, Action<IList<Company>> companyResultHandler = null)
        {
            // Loads the account's companies from the server in the current locale, then narrows
            // them in two passes before choosing where to navigate.
            var companies = await new UserService().LoadUserCompanies(account.ID, Translator.Locale);

            //filter company for update auth status
            companies = filterCompaniesForUpdateAuthStatus(account, companies);

            // This can return null for an empty list. The handler gets it as it is; below it is
            // replaced by an empty list, so the bypass check is false and the else branch reads
            // companies.Count.
            companies = checkGooglePermission(companies);
            // The bypass decision is made once here and used only when no result handler is given.
            var byPassOrganizationSelection = canByPassOrgsSelection(companies);

            // A caller-supplied handler receives the filtered list, possibly null, but the
            // navigation below still runs; passing a handler only turns off the direct jump to the
            // courtesy page.
            companyResultHandler?.Invoke(companies);
            companies = companies ?? new List<Company>();

            if (byPassOrganizationSelection && companyResultHandler == null)
            {
                // A bypass needs exactly one company, so index 0 is the only organization. The
                // credential sent is account.EmailPhoneNoneDomainText().
                await Navigation.PushAsync<CourtesyPage>(new GetStartedEvent
                {
                    Organization = companies[0],
                    Credential = account.EmailPhoneNoneDomainText(),
                }, false, childFirst: false);

            }
            else
            {
                // With target IDs, this picks the first company whose ID is in the target list;
                // without targets, company stays null.
                Company company = targetCompanies != null ? companies.FirstOrDefault(o => targetCompanies.Contains(o.ID)) : null;
                // With an empty list FirstOrDefault finds nothing, so company is null here and the
                // page opens in SELECT_ORGANIZATON mode with an empty Organizations list.
                if (companies.Count < 1)
                {
                    await Navigation.PushAsync<OrganizationPage>(new OrganizationEvents
                    {
                        OrganizationAction = company == null ? OrganizationEvents.eOrganizationAction.SELECT_ORGANIZATON : OrganizationEvents.eOrganizationAction.INVITATION,
                        Credential = account.EmailPhoneNoneDomainText(),
                        ExistingAccount = account,
                        ExistingOrganization = company,
                        Organizations = companies, // Organizations that a user has to select
                        NavigateFrom = eNavigateFrom.CREDENTIALS_PAGE,
                        NavigationPage = navigationPage
                    }, false, NavigationContext.AddAddtionalPage);
                }
                else if (targetCompanies == null)
                {
                    // Without targets the page gets every company as MyOriganizations, and as
                    // choices only those whose membership status text equals INVITED; e.g. [X
                    // active, Y invited] offers only Y.
                    await Navigation.PushAsync<OrganizationPage>(new OrganizationEvents
                    {
                        OrganizationAction = OrganizationEvents.eOrganizationAction.SELECT_ORGANIZATON,
                        Credential = account.EmailPhoneNoneDomainText(),
                        ExistingAccount = account,
                        MyOriganizations = companies,
                        Organizations = companies.Where(o => o.UserStatus.CompanyMembershipStatus == eMembershipStatus.INVITED.GetText()).ToList(),
                        NavigateFrom = eNavigateFrom.CREDENTIALS_PAGE,
                        NavigationPage = navigationPage
                    }, false, NavigationContext.AddAddtionalPage);
                }
                else
                {
                    // With targets and a non-empty list, the invitation flow answers for every
                    // filtered company. navigationPage falls back to this page's Navigation, and
                    // addtionalProcess is true on this branch because targetCompanies is non-null.
                    await OrganizationPage.AnswerInvitation(companies, account, navigationPage ?? Navigation, Navigation, showHistory: false, () => null, addtionalProcess: targetCompanies != null);
                }
            }
        }

        bool canByPassOrgsSelection(IList<Company> orgList)
        {
            bool bypassOrgsSelection = false;
            // All five conditions must hold: auto-login is on in the UI configuration, there is
            // exactly one company, that company is INVITED or UNKNOWN, it has no required
            // authentication step, and its device check below is true. A null or empty list gives
            // false.
            if (orgList != null && orgList.Count > 0)
            {
                Company org = orgList[0];
                var isShouldAutoLogin = ServiceFactory.Instance.Resolve<IUIConfiguration>().CompanyPageAction.ShouldAutoLogin;
                bool isOnlyOrg = orgList.Count == 1;
                bool isInvitionOrState = org.UserAcceptanceStatus == AcceptanceStatus.INVITED || org.UserAcceptanceStatus == AcceptanceStatus.UNKNOWN;
                bool hasNoPreRequirment = string.IsNullOrEmpty(org.AuthenticationRequired);
                // A missing device status gives true; otherwise the value is true only when
                // HasReachedLimit is false. E.g. HasReachedLimit true gives false, which blocks
                // the bypass.
                bool isDeviceLimit = !org.UserDeviceStatus?.HasReachedLimit ?? true;
                bypassOrgsSelection = isShouldAutoLogin && isOnlyOrg && isInvitionOrState && hasNoPreRequirment && isDeviceLimit; 
            }
            return bypassOrgsSelection;
        }

        protected async Task<bool> handleAccountLocked(Exception ex)
        {
            if (ex != null)
            {
                // Only top-level exceptions are classified. A null exception, or one with an inner
                // exception, returns false so the caller's other handling runs.
                if (ex.InnerException == null)
                {
                    // The not-provisioned message is left to the caller by returning false.
                    if ("User is not yet provisioned by the administrator.".Equals(ex.Message))
                    {
                        return false;
                    }

                    // Server-response and certificate errors raise an alert on the main page only
                    // when the main page is not the current navigation page; a null message falls
                    // back to the certificate-pinning text.
                    if ((ex is BadServerResponseExcpetion || ex is ServerCertificateNotValidException)
                        && Application.Current.MainPage != Navigation.CurrentPage())
                    {
                        await Application.Current.MainPage.DisplayAlert(TranslationData.NOTIFICATION,
                            ex.Message ?? TranslationData.ERROR_SERVER_CERT_PINNING, TranslationData.OK);
                        return true;
                    }

                    else if ("You have exceed allowed number of device limit for this account.".Equals(ex.Message))
                    {
                        // Device-limit case: Data holds an ExAccount whose email, name, phone and
                        // group name fill the re-apply invitation popup, which shows an invited
                        // user with the CYRODOR organization type and no terms text.
                        var a = ex.Data as ExAccount;
                        var param = new ReApplyInvitationParam
                        {
                            accountEmail = a.email,
                            accountName = a.name,
                            accountNumber = a.phoneNumber,
                            accountType = eAccountType.USER,
                            acceptanceStatus = AcceptanceStatus.INVITED,
                            orgName = a.groupId?.name,
                            orgType = eOrganizationType.CYRODOR.GetText(),
                            termsAndCondition = null
                        };

                        // Declining the popup ends handling as handled, with no navigation.
                        var accepted = await Navigation.PushPopupAsync(new AcceptInvitationPopup(param), true);

                        if (!accepted)
                        {
                            return true;
                        }


                        // Builds a request payload that recreates this credential page for the
                        // account email and passes it to ValidationPage as currentPageRequest,
                        // with the accept-invitation source context.
                        var payload = (await Navigation.GetCreatePageRequestPayload<CredentialPage>(new EmailPhoneEvents { credential = a.email }));
                        var currentPageRequest = new KeyValuePair<Type, RequestPayload>(typeof(CredentialPage), payload);


                        await Navigation.PushAsync<ValidationPage>(new CredentialEvents
                        {
                            Request = ValidationPage.NavigateFromRequest,
                            EmailPhone = a.email
                        }, addtionalPageContext: NavigationContext.AddAddtionalPage,
                        sourceContext: NavigationContext.AcceptInvitation, currentPageRequest: currentPageRequest, childFirst: false);

                        return true;
                    }

                    // When Data is an ExCp, authentication solution 2 is left to the caller.
                    // Otherwise the account-does-not-exist info popup is shown, the courtesy page
                    // is pushed when the popup returns false, and the stack is then popped to root
                    // in either case.
                    var cp = ex.Data as ExCp;
                    if (cp != null)
                    {
                        if (cp.d.authenticationSolution == 2)
                        {
                            return false;
                        }

                        var accountExist = await Navigation.PushPopupAsync(new AlertPopup(TranslationData.COURTESY_PAGE_ACCOUNT_DOES_NOT_EXIST,
                               AlertPopup.AlertLevel.INFO));
                        if (!accountExist)
                        {
                            await Navigation.PushAsync<CourtesyPage>();
                        }

                        await Navigation.PopToRootAsync(false);
                        return true;
                    }

                    // A list of authentication statuses goes to the handleAccountLocked overload
                    // that takes that list. If that overload returns false, the attempt-count
                    // checks below still run.
                    if (ex.Data is IList<AuthenticationStatus> status)
                    {
                        if (await handleAccountLocked(status))
                        {
                            return true;
                        }
                    }

                    // maxAttempt is the Data value when Data is a positive int, and -1 otherwise;
                    // e.g. Data 5 gives 5 and Data null gives -1.
                    var maxAttempt = ex.Data != null && (object)ex.Data is int && (int)(object)ex.Data > 0 ? (int)(object)ex.Data : -1;
                    // The frozen-account branch replaces the current popup with a contact-support
                    // popup. Its footer spells out the support hours as a row of separately
                    // colored labels.
                    if (maxAttempt == 0 || string.Equals(ex.Message, TranslationData.ERROR_USER_FROZEN))
                    {
                        StackLayout stack = new StackLayout();
                        stack.Orientation = StackOrientation.Horizontal;

                        stack.Spacing = 0;
                        stack.HorizontalOptions = LayoutOptions.CenterAndExpand;
                        stack.Children.Add(createSFLabelText(TranslationData.SUPPORT_CENTER_OPENS_FROM, Themes.Theme.ColorTextGray));
                        stack.Children.Add(createSFLabelText("8am", Themes.Theme.ColorPrimaryDark));
                        stack.Children.Add(createSFLabelText(" to ", Themes.Theme.ColorTextGray));
                        stack.Children.Add(createSFLabelText("5pm", Themes.Theme.ColorPrimaryDark));
                        stack.Children.Add(createSFLabelText(" (Eastern)", Themes.Theme.ColorTextGray));

                        await Navigation.PushAndReplace(new ContactSupportPopup(TranslationData.ERROR_USER_FROZEN,
                            stack, false, false), animated: true);
                        return true;
                    }
                    else if (maxAttempt > 0)
                    {


                        // The lock message is formatted with the attempt count, e.g. 5 fills the
                        // placeholder with 5. The footer's tappable OTP request text runs the same
                        // handler as the forgot-password button.
                        var msg = String.Format(TranslationData.ERROR_ACCOUNT_LOCKED, maxAttempt);
                        StackLayout checkMyAccountAction = new StackLayout();
                        checkMyAccountAction.Spacing = 0;
                        checkMyAccountAction.Orientation = StackOrientation.Horizontal;
                        checkMyAccountAction.HorizontalOptions = LayoutOptions.CenterAndExpand;
                        checkMyAccountAction.Children.Add(createSFLabelText(TranslationData.ERROR_ACTION_REQUIRIED_REMAIN_TEXT, Themes.Theme.ColorTextGray));
                        var forgotPassword = createSFLabelText(TranslationData.ERROR_REQUEST_OTP, Themes.Theme.ColorPrimary);
                        forgotPassword.AddTapToLabel(async (label) =>
                        {
                            await OnForgetPasswordEvent(label, EventArgs.Empty);
                        });
                        checkMyAccountAction.Children.Add(forgotPassword);
                        checkMyAccountAction.Children.Add(createSFLabelText(TranslationData.ERROR_ACTION_REQUIRIED_REMAIN_TEXT2, Themes.Theme.ColorTextGray));

                        await Navigation.PushAndReplace(new SuperImagePopup(ex.Message, msg, 3, checkMyAccountAction, false));

                        return true;
                    }

                    // Anything not matched above is rethrown to the caller.
                    throw ex;
                }
            }
            return false;
        }

        void doInitialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
            // The call is virtual, so a subclass override of Initialize takes effect for callers
            // of this private method.
            Initialize(emailPhone, companyOfEmail, enableServerUrl, showAnimation);
        }

        protected virtual void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
            // Blank values leave EmailPhone and company unchanged, so a value set earlier is kept.
            if (!emailPhone.IsNullOrWhiteSpace())
            {
                EmailPhone = emailPhone;
            }
            if(companyOfEmail != null)
            {
                company = companyOfEmail;
            }
            BackgroundColor = CommonConstant.ColorAppBackground;


            cyrodorIcon = ScreenIcon.Create();

            slIcon = UI.StackLayout("login.title.stacklayout");
            slIcon.VerticalOptions = LayoutOptions.End;
            slIcon.Add(cyrodorIcon);

            // The forgot-password button starts hidden; below, it becomes the OTP request button
            // when the passed credential parses as a phone number.
            iForgotPasswordBtn = UI.Button("login.forgot.password.button", TranslationData.LOGIN_FORGOT_PASSWORD_BUTTON, Events.Bound(OnForgetPasswordEvent, this), "Button.transpatent.link");
            iForgotPasswordBtn.HorizontalOptions = LayoutOptions.End;
            iForgotPasswordBtn.IsVisible = false;

            // The password input is a rounded 60-high wrapper around a masked Entry and starts
            // hidden.
            PasswordEntry = new EntryWithImage()
            {
                Placeholder = TranslationData.LOGIN_PASS_HOLDER
            };
            PasswordEntry.HeightRequest = 60;
            PasswordEntry.CornerRadius = 30;
            PasswordEntry.EntryElement = new Entry()
            {
                IsPassword = true
            };
            PasswordEntry.IsVisible = false;

            // Tests the emailPhone argument with DefaultCountry as region; a phone number switches
            // the button text to the OTP request label.
            if (emailPhone.isPhoneNumber(DefaultCountry))
            {
                iForgotPasswordBtn.Text = TranslationData.LOGIN_REQUEST_OTP_BUTTON;
            }

            // The agreement text is one formatted label made of four spans. Only the two bold
            // spans have tap handlers, and these open the license and privacy URLs supplied by the
            // host service.
            Label labelAgreement = UI.Label("login.license.agreement.privacy.desc", string.Empty, "Label.Title.Login");
            FormattedString fs = new FormattedString();
            fs.Spans.Add(new Span()
            {
                Text = TranslationData.LOGIN_BY_LOGGING_ON_YOU_ACCEPT + " ",
                ForegroundColor = com.cyrodor.Access.CyroDor.Color.BlueText,
                Font = Font.SystemFontOfSize(13)
            });

            // eula
            Span eula = new Span()
            {
                Text = TranslationData.LOGIN_END_USER_LICENSE_AGREEMENT + " ",
                ForegroundColor = com.cyrodor.Access.CyroDor.Color.BlueText,
                Font = Font.SystemFontOfSize(13),
                FontAttributes = FontAttributes.Bold
            };
            fs.Spans.Add(eula);
            TapGestureRecognizer eulaTap = new TapGestureRecognizer();
            eulaTap.Tapped += (sender, e) =>
            {

                Device.OpenUri(new Uri(ServiceFactory.Module<ICyroDorHostService>().endUserTermAgreementUrl()));

            };
            eula.GestureRecognizers.Add(eulaTap);

            fs.Spans.Add(new Span()
            {
                Text = TranslationData.LOGIN_END_USER_LICENSE_AGREEMENT_AND + " ",
                ForegroundColor = com.cyrodor.Access.CyroDor.Color.BlueText,
                Font = Font.SystemFontOfSize(13)
            });

            // privacy
            Span privacy = new Span()
            {
                Text = TranslationData.LOGIN_PRIVACY_DISCLOSURE,
                ForegroundColor = com.cyrodor.Access.CyroDor.Color.BlueText,
                Font = Font.SystemFontOfSize(13),
                FontAttributes = FontAttributes.Bold
            };
            TapGestureRecognizer privacyTap = new TapGestureRecognizer();
            privacyTap.Tapped += (sender, e) =>
            {
                Device.OpenUri(new Uri(ServiceFactory.Module<ICyroDorHostService>().privacyPolicyUrl()));
            };
            privacy.GestureRecognizers.Add(privacyTap);

            fs.Spans.Add(privacy);

            labelAgreement.FormattedText = fs;
            labelAgreement.VerticalOptions = LayoutOptions.CenterAndExpand;
            labelAgreement.VerticalTextAlignment = TextAlignment.Center;
            labelAgreement.HorizontalTextAlignment = TextAlignment.Center;

            // The agreement block reserves 80 units of height and starts hidden.
            iLicenseStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 80,
                Children = {
                    labelAgreement
                }
            };
            iLicenseStack.IsVisible = false;


            // The login button is created with the shared login style and bound to
            // onSubmitButtonClicked; it starts hidden.
            LoginButton = UtilsHelper.CreateButton("login.submit.button", TranslationData.LOGIN_SUBMIT, Events.Bound(onSubmitButtonClicked, this), CommonConstant.LoginButtonStyle);
            LoginButton.IsVisible = false;

            slCenter = UI.StackLayout();


            // The step label is 18 points with a 20-unit bottom margin and starts hidden.
            currentProcesslabel = UI.Label("login.step.label", string.Empty, "Label.Title.Login");
            currentProcesslabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            currentProcesslabel.FontSize = 18;
            currentProcesslabel.Margin = new Thickness(0, 0, 0, 20);
            currentProcesslabel.IsVisible = false;
            slCenter.Add(currentProcesslabel);

            var iActivationCodeEmailPhoneTitle = UI.Label("login.activation.code", EmailPhone, "Label.Activation.Title.Login");
            iActivationCodeEmailPhoneTitle.FontAttributes = FontAttributes.Bold;

            iActivationCodeTitle = UI.Label("login.activation.title", TranslationData.LOGIN_ACTIVATION_TITLE, "Label.Activation.Title.Login");
            iActivationCodeTitle.FontSize = 30;
            iActivationCodeTitle.FontAttributes = FontAttributes.Bold;

            // EmailPhone was already set above, so the subtitle's bold span shows the credential
            // passed in. The span holds a plain string, so later changes to EmailPhone do not
            // update it.
            FormattedString fsActivationTitle = new FormattedString();
            fsActivationTitle.Spans.Add(new Span()
            {
                Text = TranslationData.LOGIN_ACTIVATION_SUBTITLE + " ",
                ForegroundColor = Color.Black,
                Font = Font.SystemFontOfSize(15)
            });

            fsActivationTitle.Spans.Add(new Span()
            {
                Text = EmailPhone,
                ForegroundColor = Color.Black,
                Font = Font.SystemFontOfSize(13),
                FontAttributes = FontAttributes.Bold
            });
            iActivationCodeSubTitle = UI.Label("login.activation.subtitle", string.Empty, "Label.Activation.Title.Login");
            iActivationCodeSubTitle.FormattedText = fsActivationTitle;
            iActivationCodeSubTitle.Margin = new Thickness(0, 0, 0, 50);


            slCenter.Add(iActivationCodeTitle);
            slCenter.Add(iActivationCodeSubTitle);


            // Resolves the popup account list control from the UI service, with this page as
            // owner.
            iActiveUser = Container.Resolve<IUIService>().CreatePopupAccountListControl(this);


            // The server URL entry exists only when enableServerUrl is true; SetServerUrl returns
            // early when it is absent.
            if (enableServerUrl)
            {
                ServerUrlEntry = CreateServerUrlEntry();
                slCenter.Add(ServerUrlEntry);
            }

            slButton = UI.StackLayout("login.submit.button");

            iEmailPhoneEntry = new EmailPhoneEntry();
            iEmailPhoneEntry.BindingContext = this; // override the binding context for control to work
            // The two-way binding routes typed text through the EmailPhone setter. Text changes
            // run EmailPhoneTextChangedCommand and the Go key runs EmailPhoneEntryReturnCommand,
            // each with the entry as parameter.
            iEmailPhoneEntry.SetBinding(EmailPhoneEntry.TextProperty, "EmailPhone", BindingMode.TwoWay);
            iEmailPhoneEntry.ReturnTypeText = ReturnType.Go;
            iEmailPhoneEntry.Placeholder = TranslationData.LOGIN_PAGE_EMAIL_PHONE_TEXT;
            iEmailPhoneEntry.TextChangedCommand = EmailPhoneTextChangedCommand;
            iEmailPhoneEntry.TextChangedCommandParameter = iEmailPhoneEntry;
            iEmailPhoneEntry.ReturnCommand = EmailPhoneEntryReturnCommand;
            iEmailPhoneEntry.ReturnCommandParameter = iEmailPhoneEntry;
            iEmailPhoneEntry.HeightRequest = 60;
            iEmailPhoneEntry.HorizontalOptions = LayoutOptions.FillAndExpand;


            // Registers the Google sign-in callback. It shows loading, logs the access token with
            // a forwarded-host header, and sends a Google login request for the hostname and
            // account id. On success it closes the modal and completes login with the returned
            // account; otherwise it shows a warning alert.
            ModuleLoaderLegacy.Instance.RootResolve<ILoginWithGoogleService>().AssignResult(Events.BoundSync<GoogleCredential>(async (status) =>
            {
                showAuthenticationLoading();
                var currentPage = Navigation.CurrentPage();
                var account = status.account;
                if (account == null)
                {
                    // When Google returns no account, a local account with a fixed id is used so
                    // the logging and login calls still get an id.
                    account = new com.cyrodor.wallet.internalCore.entity.Account
                    {
                        id = "Test"
                    };
                }
                MService.logAPICredential(status.accessToken, "X-Forwarded-Host", WalletLabelUtil.bydPassXForwardedHost(status.hostname), account);
                var result = await Navigation.Module<IAuthenticationV2Service>().loginRequest(status.accessToken, AuthenticationProvider.GOOGLE, status.hostname, account.id);
                var a = (result.account as WalletLabelAccount).account;
                if (result.success)
                {
                    await Navigation.PopModalAsync(false);
                    await successLogin(a, status.eamil);
                    return;
                }
                await Navigation.Alert(TranslationData.WARNING, TranslationData.GENERAL_WARNING, TranslationData.OK, 30);
            }));

            var signInWithGoogleBtn = UtilsHelper.CreateGoogleSignInBtn(TranslationData.SIGN_IN_WITH_GOOGLE);


            // The Google button sits in slButton, which starts hidden.
            slButton.Add(signInWithGoogleBtn);
            slButton.IsVisible = false;

            slCenter.Add(iEmailPhoneEntry);
            slCenter.Add(slButton);

            slCenter.Add(PasswordEntry);

            iActivationEntry = new ActivationEntry();
            iActivationEntry.Visible = false;
            // On success the next page is PasswordPage: plain credential events when the user has
            // no accounts, and events that include User otherwise. On failure the handler waits
            // one second and then broadcasts the wrong code as OTP_TEXT_ENTRY_MESSAGE to
            // subscribers.
            iActivationEntry.Completed = async (result, wrongCode) => {

                if (result)
                {

                    if (User?.Accounts == null || !User.Accounts.Any())
                    {


                        await Navigation.PushAsync<PasswordPage>(new CredentialEvents { EmailPhone = EmailPhone, passwordPageAssertion = PasswordPage.PasswordPageAssertion });
                    }
                    else
                    {
                        await Navigation.PushAsync<PasswordPage>(
                            new LoginPasswordEvents
                            {
                                EmailPhone = EmailPhone,
                                User = User,
                                passwordPageAssertion = PasswordPage.PasswordPageAssertion

                            });
                    }
                }
                else
                {
                    await Task.Delay(1000);
                    MessagingCenter.Send(this, OTP_TEXT_ENTRY_MESSAGE, wrongCode);
                }
            };

            slCenter.Add(iActivationEntry);

            // A counter label next to the forgot-password button, hidden and disabled at start,
            // one line high and BAR_HEIGHT wide.
            iDisbaleTimeCounterLabel = new Draritia.Core.UI.Controls.Label();
            iDisbaleTimeCounterLabel.IsVisible = false;
            iDisbaleTimeCounterLabel.IsEnabled = false;
            iDisbaleTimeCounterLabel.WidthRequest = BAR_HEIGHT;
            iDisbaleTimeCounterLabel.MaxLines = 1;
            iDisbaleTimeCounterLabel.TextColor = Themes.Theme.ColorTextGray;

            iForgotpassContainer = new StackLayout() { HorizontalOptions = LayoutOptions.Center, Orientation = StackOrientation.Horizontal };
            iForgotpassContainer.Children.Add(iForgotPasswordBtn);
            iForgotpassContainer.Children.Add(iDisbaleTimeCounterLabel);
            slCenter.Add(iForgotpassContainer);

            slCenter.Add(LoginButton);
            slCenter.Add(iLicenseStack);

            slCenter.Spacing = 15;

            var width = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width;
            var dodger = 0;
            // Horizontal padding is CERT_ICON_SIZE on iOS and CERT_ICON_SIZE + 10 elsewhere; only
            // iOS adds 25 units of bottom padding.
            var iconPadding = CERT_ICON_SIZE;
            if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                dodger = 25;
            }
            else
            {
                iconPadding += 10;
            }
            slCenter.Padding = new Thickness(iconPadding, 0, iconPadding, dodger);
            slCenter.VerticalOptions = LayoutOptions.Start;

            walletLabelStack = ScreenIcon.CreateWalletLabelStack();


            // The logo container stacks the wallet label above the form and is set to the full
            // screen width below.
            iLogoContainer = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Children = { walletLabelStack, slCenter }
            };

            contentAbsoluteLayout = new AbsoluteLayout();
            iLogoContainer.WidthRequest = width;
            slIcon.WidthRequest = width;
            

            // Height is a fifth of the screen, e.g. 160 for a screen height of 800. The form sits
            // at 160 - BAR_HEIGHT and the static icon a further ScreenIconSize / 1.4 above it. The
            // animated icon sits at height minus the bar height, which is 0 on iOS.
            var height = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Height / 5;
            var barHeight = Device.RuntimePlatform == Device.iOS ? 0 : BAR_HEIGHT;
            var iconHeight = height - (BAR_HEIGHT);
            // With animation, the form and wallet label start hidden, and an animated background
            // icon twice the screen icon size takes the place of the static icon.
            if (showAnimation)
            {
                slCenter.IsVisible = false;
                walletLabelStack.IsVisible = false;
                slAnimationIcon = ServiceFactory.Gradients().Animator.BgIcon((screenIconSize() * 2), out animationIcon);
                contentAbsoluteLayout.Children.Add(slAnimationIcon, new Point(0, height - barHeight));
            }
            else
            {
                var yIcon = iconHeight - (CommonConstant.ScreenIconSize/1.4);
                contentAbsoluteLayout.Children.Add(slIcon, new Point(0, yIcon));
            }

            contentAbsoluteLayout.Children.Add(iLogoContainer, new Point(0, iconHeight));

            var logoStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { contentAbsoluteLayout }
            };

            var lineBreak = new LineBreak();
            lineBreak.VerticalOptions = LayoutOptions.EndAndExpand;

            // Bottom padding is a tenth of the screen height (80 for 800), halved on Android when
            // there is no animation (40).
            var padding = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Height / 10;
            if (Device.RuntimePlatform == Device.Android && !showAnimation)
            {
                padding = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Height / 20;
            }

            StackLayout container = new StackLayout()
            {
                Padding = new Thickness(0, 0, 0, padding),
                Children = {
                    logoStack,
                }
            };

            // The bottom line break is added only when the shared visibility flag is set.
            if (CommonConstant.AuthenticatePageBottomLineVisable)
            {
                container.Children.Add(lineBreak);
            }


            // The whole layout is wrapped in a scroll view, so it can scroll when it is taller
            // than the screen.
            Content = new ScrollView()
            {
                Content = container
            };


            if (showAnimation)
            {
                // The animation waits one second, moves to progress 0.2 over 500 ms, pauses 200
                // ms, then moves to 1 over 500 ms; the per-frame callbacks are empty.
                UI.FlatMult(new Func<Task>(async () =>
                {
                    await Task.Delay(1000);
                    await slAnimationIcon.ProgressTo(0.2, 500, new Animation((s) =>
                    {

                    }), Gradients.EASE_IN_OUT);

                    await Task.Delay(200);
                    await slAnimationIcon.ProgressTo(1, 500, new Animation((s) =>
                    {

                    }), Gradients.EASE_IN_OUT);

                }), this);
            }
        }
        #endregion

        #region controls
        public ICommand EmailPhoneEntryReturnCommand
        {
            get
            {
                // Each get builds a new command. Pressing Go on the email/phone entry calls
                // nextToPassword with that entry as sender.
                return new CustomCommand(async (sender) =>
               {

                   await nextToPassword(sender, null);
               });
            }
        }
        #endregion

        #region events

        ICommand EmailPhoneTextChangedCommand
        {
            get
            {
                // Calls the ValidateUserNameChanged hook on every text change and ignores the
                // parameter.
                return new Command((sender) =>
                {
                    ValidateUserNameChanged();
                });
            }
        }

        /// <summary>
        /// Empty by default; a subclass can override it to react to credential edits.
        /// </summary>
        protected virtual void ValidateUserNameChanged()
        {

        }
        #endregion

        #region helpers
        protected virtual string GetServerUrl()
        {

            // Admin apps and the NONE package read an EntryWithImage. Other packages read the
            // inner TextEntry of an ImageEntry, which gives null when the entry is absent or of
            // another type.
            if (AppPackageExtension.IsAdminOrPelririoAdminApp(AppPackageType) || AppPackageType == AppPackage.NONE)
            {
                return (ServerUrlEntry as EntryWithImage).Text;
            }
            else
            {
                return (ServerUrlEntry as ImageEntry)?.TextEntry.Text;
            }
        }

        public virtual void SetServerUrl(string url)
        {
            // Does nothing when no server URL entry was created; otherwise it writes to the same
            // control type that GetServerUrl reads for the current package.
            if (ServerUrlEntry == null)
            {
                return;
            }
            if (AppPackageExtension.IsAdminOrPelririoAdminApp(AppPackageType) || AppPackageType == AppPackage.NONE)
            {
                (ServerUrlEntry as EntryWithImage).Text = url;
            }
            else
            {
                (ServerUrlEntry as ImageEntry).TextEntry.Text = url;
            }
        }
        #endregion


    }
}
