/*
 * Wallet login page that collects an email or phone and a server URL, then sends the user on
 * through OTP, password, Google or SAML sign-in, or to account creation. Three flags (agreement,
 * server, account) are combined into IsButtonValidated, and its change callback sets
 * ButtonStateType to Actived or Disactived. The overrides of base LoginPage hooks read input from
 * AuthenticateControl, create wallet-specific OTP and password pages, suppress the not-existing
 * error in CheckExists, and raise the log level when the page first runs and lower it once a user
 * result is set. Sign-up opens a modal page and logs in with the account it returns.
 */
using System;
using System.Net.Http;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.UI.Utils;
using PhoneNumbers;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.wallet.authV2.Services;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Device = Cyteno.Core.Services.Device;
using Plugin.Permissions.Abstractions;
using com.cyrodor.wallet.authV2;
using com.cyrodor.wallet.authV2.Models;
using Credential = com.cyrodor.Access.Models.Credential;
using ICSharpCode.SharpZipLib.Zip;
using static com.cyrodor.Access.CyroDor.UI.Controls.ButtonState;
using com.cyrodor.Access.Server;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletLoginPage : LoginPage, IPageIdentifier
    {
        /// <summary>
        /// Each command property below only stores the command assigned to it and defaults to null,
        /// so code that invokes one must allow for an unset command.
        /// </summary>
        public static readonly BindableProperty AccountTextChangedProperty = BindableProperty.Create(nameof(AccountTextChanged), typeof(ICommand), typeof(WalletLoginPage), null);
        public static readonly BindableProperty CustomBackCommandProperty = BindableProperty.Create(nameof(CustomBackCommand), typeof(ICommand), typeof(WalletLoginPage), null);
        public static readonly BindableProperty ServerTextChangedProperty = BindableProperty.Create(nameof(ServerTextChanged), typeof(ICommand), typeof(WalletLoginPage), null);
        public static readonly BindableProperty AccountReturnCommandProperty = BindableProperty.Create(nameof(AccountReturnCommand), typeof(ICommand), typeof(WalletLoginPage), null);
        public static readonly BindableProperty ServerReturnCommandProperty = BindableProperty.Create(nameof(ServerReturnCommand), typeof(ICommand), typeof(WalletLoginPage), null);
        public static readonly BindableProperty ClearCommandProperty = BindableProperty.Create(nameof(ClearCommand), typeof(ICommand), typeof(WalletLoginPage), null);
        public static readonly BindableProperty OpenTermsCommandProperty = BindableProperty.Create(nameof(OpenTermsCommand), typeof(ICommand), typeof(WalletLoginPage), null);
        /// <summary>
        /// Starts as Disactived, which matches the false default of IsButtonValidated, so the
        /// button begins inactive.
        /// </summary>
        public static readonly BindableProperty ButtonStateTypeProperty = BindableProperty.Create(nameof(ButtonStateType), typeof(ButtonStateEnum), typeof(WalletLoginPage), ButtonStateEnum.Disactived);
        public static readonly BindableProperty IsAccountValidatedProperty = BindableProperty.Create(nameof(IsAccountValidated), typeof(bool), typeof(WalletLoginPage), false);
        /// <summary>
        /// This callback is the only place where ButtonStateType follows validation: true maps to
        /// Actived and false to Disactived. Xamarin raises propertyChanged only when the stored
        /// value changes, so setting the same value again leaves ButtonStateType as it is.
        /// </summary>
        public static readonly BindableProperty IsButtonValidatedProperty = BindableProperty.Create(nameof(IsButtonValidated), typeof(bool), typeof(WalletLoginPage), false, propertyChanged: (bindable, oldVal, newval) =>
        {
            var page = (WalletLoginPage)bindable;
            if ((bool)newval)
            {
                page.ButtonStateType = ButtonStateEnum.Actived;
                return;
            }
            page.ButtonStateType = ButtonStateEnum.Disactived;
        });
        /// <summary>
        /// Defaults to true, unlike the other flags, so the agreement does not hold back the button
        /// unless it is unchecked.
        /// </summary>
        public static readonly BindableProperty IsAgreementCheckedProperty = BindableProperty.Create(nameof(IsAgreementChecked), typeof(bool), typeof(WalletLoginPage), true);
        public static readonly BindableProperty IsServerValidatedProperty = BindableProperty.Create(nameof(IsServerValidated), typeof(bool), typeof(WalletLoginPage), false);
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.Create(nameof(HasBackButton), typeof(bool), typeof(WalletLoginPage), false);

        public ICommand AccountTextChanged
        {
            get => (ICommand)GetValue(AccountTextChangedProperty);
            set { SetValue(AccountTextChangedProperty, value); }
        }
        public ICommand CustomBackCommand
        {
            get => (ICommand)GetValue(CustomBackCommandProperty);
            set { SetValue(CustomBackCommandProperty, value); }
        }
        public ICommand ServerTextChanged
        {
            get => (ICommand)GetValue(ServerTextChangedProperty);
            set { SetValue(ServerTextChangedProperty, value); }
        }
        public ICommand AccountReturnCommand
        {
            get => (ICommand)GetValue(AccountReturnCommandProperty);
            set { SetValue(AccountReturnCommandProperty, value); }
        }
        public ICommand ServerReturnCommand
        {
            get => (ICommand)GetValue(ServerReturnCommandProperty);
            set { SetValue(ServerReturnCommandProperty, value); }
        }
        public ICommand ClearCommand
        {
            get => (ICommand)GetValue(ClearCommandProperty);
            set { SetValue(ClearCommandProperty, value); }
        }
        public ICommand OpenTermsCommand
        {
            get => (ICommand)GetValue(OpenTermsCommandProperty);
            set { SetValue(OpenTermsCommandProperty, value); }
        }
        public ButtonStateEnum ButtonStateType
        {
            get => (ButtonStateEnum)GetValue(ButtonStateTypeProperty);
            set
            {
                SetValue(ButtonStateTypeProperty, value);
            }
        }
        public bool IsAccountValidated
        {
            get => (bool)GetValue(IsAccountValidatedProperty);
            private set
            {
                // Uses the incoming value rather than the property because SetValue runs
                // afterwards, and reading IsAccountValidated here would return the old state. For
                // example, agreement true, server true and value true give IsButtonValidated true.
                IsButtonValidated = IsAgreementChecked && IsServerValidated && value;
                SetValue(IsAccountValidatedProperty, value);
            }
        }

        public bool IsButtonValidated
        {
            get => (bool)GetValue(IsButtonValidatedProperty);
            private set
            {
                SetValue(IsButtonValidatedProperty, value);
            }


        }
        /// <summary>
        /// Virtual, so a derived page can supply a different welcome title.
        /// </summary>
        public virtual string WelcomeTitle
        {
            get
            {
                return TranslationData.WELCOME_CYRODOR_TITLE;
            }
        }

        public bool IsAgreementChecked
        {
            get
            {
                return (bool)GetValue(IsAgreementCheckedProperty);
            }

            set
            {

                // Same pattern: the two other flags are read from their stored values and this one
                // from the incoming value, so the button is valid only when all three are true.
                IsButtonValidated = IsServerValidated && IsAccountValidated && value;
                SetValue(IsAgreementCheckedProperty, value);

            }
        }
        public bool IsServerValidated
        {
            get => (bool)GetValue(IsServerValidatedProperty);
            set
            {
                // Combines the flags as the other setters do; a false here turns IsButtonValidated
                // off even when the account and agreement are valid.
                IsButtonValidated = IsAgreementChecked && IsAccountValidated && value;
                SetValue(IsServerValidatedProperty, value);
            }
        }
        public bool HasBackButton
        {
            get => (bool)GetValue(HasBackButtonProperty);
            set
            {
                SetValue(HasBackButtonProperty, value);
            }
        }


        /// <summary>
        /// Changes the log level and support file only for wallet package types; on other app types
        /// the call does nothing.
        /// </summary>
        private void enableSupportFile(LogLevel logLevel)
        {
            if (Device.Info.AppPackageType.IsWalletApp())
            {
                Log.SetLevel(logLevel);
                Log.EnableSupportFile(logLevel);
            }
        }
        /// <summary>
        /// Drops logging to INFO once a user result is set, after the ALL level that doOneTime
        /// turned on.
        /// </summary>
        public override void SetResult(User value)
        {

            enableSupportFile(LogLevel.INFO);
            base.SetResult(value);

        }
        /// <summary>
        /// Turns on ALL logging before the base one-time work runs, so that work is logged in full
        /// detail.
        /// </summary>
        protected override async Task doOneTime()
        {

            enableSupportFile(LogLevel.ALL);
            await base.doOneTime();
        }

        /// <summary>
        /// Empty override: none of the arguments (email or phone, company, server URL flag,
        /// animation) has any effect on this page.
        /// </summary>
        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
        }

        /// <summary>
        /// The URL is written into the control; if the control is not there yet, the call is
        /// dropped and the URL is not kept.
        /// </summary>
        public override void SetServerUrl(string url)
        {
            if (AuthenticateControl == null) return;
            AuthenticateControl.UrlText = url;
        }


        /// <summary>
        /// Disabling URL editing also shows the back button, while enabling it never hides the
        /// button again. HasBackButton is set before the null check, so it applies even when the
        /// control is missing.
        /// </summary>
        protected override void SetEnableServerUrl(bool enable)
        {
            if (!enable)
            {
                HasBackButton = true;
            }
            if (AuthenticateControl == null) return;
            AuthenticateControl.IsReadOnlyUrl = !enable;

        }
        /// <summary>
        /// Returns trimmed text, or null when EmailText is null; the Google check, the SAML URL and
        /// the sign-up page all read the input through this method.
        /// </summary>
        protected override string getInputEmailPhone()
        {
            return AuthenticateControl.EmailText?.Trim();
        }

        protected override bool isInputtingPhone()
        {
            return IsAccountInputPhone;
        }

        /// <summary>
        /// Always passes false for showErrorIfNotExisted, whatever the caller asked for, so a
        /// missing account raises no error from here.
        /// </summary>
        public override async Task<bool> CheckExists(string emailPhone, bool showErrorIfNotExisted = true, CancellationToken cancellationToken = default)
        {

            return await base.CheckExists(emailPhone, false, cancellationToken);
        }

        protected override LoginPage CreateOTPPage(string emailPhone)
        {
            return new WalletLoginOTPPage(emailPhone);
        }

        /// <summary>
        /// Passes IsSamlByPassActiveAccount on, so the password page keeps the same SAML bypass
        /// setting.
        /// </summary>
        protected override LoginPage CreatePasswordPage(string emailPhone)
        {
            return new WalletLoginPasswordPage(emailPhone)
            {
                IsSamlByPassActiveAccount = IsSamlByPassActiveAccount
            };

        }

        protected override async Task<bool> doExceptionHandled(Exception error)
        {
            return await base.doExceptionHandled(error);
        }

        private void LoginWithGoogle()
        {

            M.Push(async () =>
            {
                await Loading.Hide();
                // Any GoogleCredential delivered to this handler goes to LoginDone; the loading
                // indicator is hidden first.
                M.Sync(Events.BoundSync<GoogleCredential>(async cre => await LoginDone(cre), this));
                M.Pop();
            });
        }

        public override async Task LoginDone(GoogleCredential credential)
        {

            // A null credential or an empty API user name returns silently, with no message.
            if (credential == null || credential.ApiUserName.IsNullOrEmpty()) return;
            // A Google user name is its e-mail followed by the GPLUS marker.
            if (!string.Equals(credential.ApiUserName, getInputEmailPhone() + MODEL_CONST.GPLUS, StringComparison.InvariantCultureIgnoreCase))
            {
                await Toast.Error(118, TranslationData.ERROR, TranslationData.ERROR_USERNAME_NOT_MATCH);
                return;
            }
            else
            {
                await base.LoginDone(credential);
            }
        }
        /// <summary>
        /// Builds SAML parameters from the entered email or phone and marks them as a login that is
        /// not account activation. The bypass tag is added only when IsSamlByPassActiveAccount is
        /// set. The input is read twice, so the text should not change while the URL is being
        /// built.
        /// </summary>
        private async Task<string> BuildLoginSamlURL()
        {
            var samlParameters = global::Platform.ManagerRegistry.Authentication.GenerateDefaultSamlObject(getInputEmailPhone());
            samlParameters.Put(global::Platform.ManagerRegistry.Authentication.SAML_IS_ACTIVATED_ACCOUNT_TAG, false);
            if (IsSamlByPassActiveAccount)
            {
                samlParameters.Put(global::Platform.ManagerRegistry.Authentication.SAML_BY_PASS_ACTIVATE_ACCOUNT_TAG, true);
            }
            samlParameters.Put(global::Platform.ManagerRegistry.Authentication.SAML_IS_LOGIN_ACCOUNT_TAG, true);
            return await global::Platform.ManagerRegistry.Authentication.getSSOReDirectURL(getInputEmailPhone(), samlParameters);

        }
        /// <summary>
        /// Opens sign-up as a modal page and waits for its Result; a null user ends the flow with
        /// nothing else done.
        /// </summary>
        protected virtual void CreateAccount( string userToken = default)
        {
            M.Push(async () =>
            {
                var page = new WalletSignUpPage(token: userToken, email:getInputEmailPhone());
                await Navigation.PushModalAsync(page);
                var user = await page.Result;
                if (user != null)
                {
                    await M.PushAsync(async () =>
                    {
                        // The sign-up modal is closed without animation before the login starts.
                        await Navigation.PopModalAsync(false);
                    });
                    User result;
                    // OTP and certificate credentials go through Logins, which shows loading text
                    // and can be cancelled; every other credential type goes through Login
                    // directly.
                    if (user.Account.Credential is OTPCredential || user.Account.Credential is CertificateCredential)
                    {
                        // The token source is used only by the loading text's cancel action, which
                        // cancels the running Logins call.
                        var cts = new CancellationTokenSource();
                        result = await Logins(user.Account, cts.Token).RunWithLoadingText(TranslationData.LOGIN_PROGRESS, () => cts.Cancel(), false);
                    }
                    else
                    {
                        result = await Login(user.Account.Credential);
                    }
                    // The login result is passed on as this page's result, even when it is null.
                    setResult(result);
                }

            }
            );
        }





        private void OpenTermPage()
        {
            Xamarin.Forms.Device.OpenUri(new Uri("https://www.vendor.example/license"));
        }


        /// <summary>
        /// A non-empty id from the server config takes priority; otherwise the class name is used,
        /// for example "WalletLoginPage".
        /// </summary>
        public string GetId()
        {
            string id = CyrodorServerConfig.Instance.CommonConstant.IdForAccountPage;
            if (!string.IsNullOrEmpty(id)) return id;
            return GetType().Name;
        }

        public void Scroll(double y)
        {
            // Scrolls on the main thread with no animation and keeps the horizontal offset at 0.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                await walletLoginPageScrollView.ScrollToAsync(0, y, false);

            });
        }

        public View getAuthView()
        {
            // Returns the authentication control as a plain View; it can be null in the same cases
            // the null checks above guard against.
            return AuthenticateControl;
        }
    }
}
