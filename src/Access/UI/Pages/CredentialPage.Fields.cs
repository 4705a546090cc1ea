using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Cyteno.Core.Services;
using com.cyrodor.Access.UI.Commons;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Cyteno.Core.Extensions;
using AbsoluteLayout = Draritia.Core.UI.Layouts.AbsoluteLayout;
using Label = Draritia.Core.UI.Controls.Label;
using StackLayout = Draritia.Core.UI.Layouts.StackLayout;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the sign-in page that its pieces use and none of them declares: the
    /// constructor App and LoginPage call, and the fields Initialize fills.
    /// </summary>
    public partial class CredentialPage
    {
        #region fields
        // Created by the static constructor (CredentialPage.Sso.cs).
        public static readonly BindableProperty ResentCountDownNumberProperty;
        public static readonly BindableProperty ResentCountDownEmailProperty;
        public static readonly BindableProperty MakeCallCountDownNumberProperty;
        // The regions whose phone numbers the page accepts.
        protected static readonly string[] SupportCountries;

        string iEmailPhone = string.Empty;
        // The organisation the e-mail or phone belongs to, when the caller already knows it.
        protected Company company;

        // Width seen at the last size allocation, and the one saved at disappearing (-1 while
        // the page is visible).
        protected double iCurrentWidth = -1;
        protected double iOldWidth = -1;

        protected View cyrodorIcon;
        protected StackLayout slIcon;
        protected StackLayout slCenter;
        protected StackLayout slButton;
        protected StackLayout iLicenseStack;
        protected StackLayout iForgotpassContainer;
        protected StackLayout iLogoContainer;
        protected AbsoluteLayout contentAbsoluteLayout;
        protected Draritia.Core.UI.Controls.Button iForgotPasswordBtn;
        protected EntryWithImage PasswordEntry;
        protected View LoginButton;
        protected View ServerUrlEntry;
        protected Label currentProcesslabel;
        protected Label iActivationCodeTitle;
        protected Label iActivationCodeSubTitle;
        protected Label iDisbaleTimeCounterLabel;
        protected EmailPhoneEntry iEmailPhoneEntry;
        protected ActivationEntry iActivationEntry;
        // The control listing the accounts already signed in (none while no user is active).
        protected View iActiveUser;
        protected View slAnimationIcon;
        protected View animationIcon;
        // The user name of the credential the last sign-in used (Google or SAML).
        protected string currentIdentity;
        // The server address a page without a server entry signs in to (SetServerUrl changes it
        // on the SAML page), and the account name such a page was opened for.
        protected string defaultUrl = Configuration.Get().ServerUrl;
        protected string accountName;
        #endregion

        #region properties
        // The page that pushed this one (an options page goes back to it when popped).
        public Page PushFromPage { get; set; }

        // Hides the request-OTP button a few seconds after the page first shows.
        public bool AutoHideRequestOTPButtonWhenShowing { get; set; }

        // The code cells of the one-time password: Initialize creates them as iActivationEntry.
        protected ActivationEntry otpView => iActivationEntry;

        protected AppPackage AppPackageType => Cyteno.Core.Services.Device.Info.AppPackageType;

        protected ICommonConstant CommonConstant => CyrodorServerConfig.Instance.CommonConstant;

        // The server the page signs in to: its server entry when it shows one, else the configured
        // server.
        protected string ServerUrl => ServerUrlEntry == null ? defaultUrl : GetServerUrl();
        #endregion

        #region helpers
        // The size of the screen icon the package's constants give.
        protected int screenIconSize()
        {
            return CommonConstant.ScreenIconSize;
        }

        protected string getInputServerUrl()
        {
            return ServerUrl;
        }

        /// <summary>
        /// Runs the action; an error it throws goes to the page's exception handling.
        /// </summary>
        protected async Task SafeExecuteAction(Func<Task> action)
        {
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                await ExceptionHandled(ex);
            }
        }

        /// <summary>
        /// One run of text in a line of labels (the support hours and account notices).
        /// </summary>
        protected Label createSFLabelText(string text, Color color)
        {
            return new Label()
            {
                Text = text,
                TextColor = color,
                FontSize = 13,
                VerticalTextAlignment = TextAlignment.Center
            };
        }

        protected Task<bool> doExceptionHandled(Exception error, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return Task.FromResult(true);
            }
            return doExceptionHandled(error);
        }
        #endregion

        public CredentialPage(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false) : base(null)
        {
            doInitialize(emailPhone, companyOfEmail, enableServerUrl, showAnimation);
        }

        // The page again for the e-mail or phone (the request a validation step returns to).
        public CredentialPage(EmailPhoneEvents events) : this(events?.credential ?? "")
        {
        }

        #region sign-in flow
        // The message a wrong one-time code is sent back with (MessagingCenter).
        public const string OTP_TEXT_ENTRY_MESSAGE = "OTP_TEXT_ENTRY_MESSAGE";
        // The height of the status bar the layout leaves free, and the side padding of the entries.
        protected const int BAR_HEIGHT = 20;
        protected const int CERT_ICON_SIZE = 30;

        // The active user: the password step after the code depends on whether it has accounts.
        protected User User => com.cyrodor.Access.BL.Models.AppState.Get()?.GetActiveUser();

        /// <summary>
        /// Drops the organisations the account is already linked to and the ones that deny it, so
        /// that only those whose status is to be answered stay.
        /// </summary>
        protected IList<Company> filterCompaniesForUpdateAuthStatus(Account account, IList<Company> companies)
        {
            if (companies == null)
            {
                return null;
            }
            return companies.Where(o => o.UserAcceptanceStatus != AcceptanceStatus.ALREADY_LINKED && !Company.STATUS_DENY.Equals(o.Status)).ToList();
        }

        /// <summary>
        /// The statuses of the account's authentication methods: a locked one shows its message
        /// and counts as handled.
        /// </summary>
        protected async Task<bool> handleAccountLocked(IList<AuthenticationStatus> statuses)
        {
            var locked = statuses?.FirstOrDefault(o => o.IsLocked);
            if (locked == null)
            {
                return false;
            }
            await DisplayAlert(TranslationData.NOTIFICATION, locked.Message ?? TranslationData.ERROR_POLICY_ACCOUNT_LOCK, TranslationData.OK);
            return true;
        }

        protected void showAuthenticationLoading()
        {
            Loading.Show(TranslationData.LOGIN_PROGRESS, false).ConfigureAwait(false);
        }

        /// <summary>
        /// The account a sign-in with an identity provider gave: the loading closes and the
        /// account goes on to its organisation.
        /// </summary>
        protected async Task successLogin(Account account, string identity)
        {
            currentIdentity = identity;
            await Loading.Hide();
            await LoginToOrg(account, navigationPage: Navigation);
        }

        /// <summary>
        /// The server address entry: an EntryWithImage for admin packages and NONE, an ImageEntry
        /// for the others (GetServerUrl and SetServerUrl read them so).
        /// </summary>
        protected View CreateServerUrlEntry()
        {
            if (AppPackageExtension.IsAdminOrPelririoAdminApp(AppPackageType) || AppPackageType == AppPackage.NONE)
            {
                return new EntryWithImage()
                {
                    Placeholder = TranslationData.LOGIN_SERVER_URL,
                    HeightRequest = 60
                };
            }
            return new ImageEntry("login.server.url", com.cyrodor.Access.Const.RES.IMG_DOMAIN_LOGO, TranslationData.LOGIN_SERVER_URL, forServerUrl: true);
        }
        #endregion
    }
}
