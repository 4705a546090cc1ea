using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Cyteno.Core.Services;
using com.cyrodor.Access.UI.Commons;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Controls;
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
        // Created by the static constructor (CredentialPage.3.cs).
        public static readonly BindableProperty ResentCountDownNumberProperty;
        public static readonly BindableProperty ResentCountDownEmailProperty;
        public static readonly BindableProperty MakeCallCountDownNumberProperty;
        // The regions whose phone numbers the page accepts.
        protected static readonly string[] SupportCountries;

        string iEmailPhone;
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
        #endregion

        #region properties
        // The page that pushed this one (an options page goes back to it when popped).
        public Page PushFromPage { get; set; }

        // Hides the request-OTP button a few seconds after the page first shows.
        public bool AutoHideRequestOTPButtonWhenShowing { get; set; }

        // The code cells of the one-time password: Initialize creates them as iActivationEntry.
        protected ActivationEntry otpView => iActivationEntry;
        protected ActivationEntry esh => iActivationEntry;

        protected AppPackage AppPackageType => Cyteno.Core.Services.Device.Info.AppPackageType;

        protected ICommonConstant CommonConstant => CyrodorServerConfig.Instance.CommonConstant;

        // The server address typed into the server URL entry.
        protected string ServerUrl => GetServerUrl();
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
    }
}
