using System;
using System.Windows.Input;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the wallet sign-in page that its callers use and WalletLoginPage.xaml.cs
    /// does not declare: the constructor the App and AccountPage call, the account and
    /// server checks behind its commands, the step its button takes, and the flags the
    /// password page is handed.
    /// </summary>
    public partial class WalletLoginPage
    {
        /// <summary>
        /// True while the account typed is a phone number (for DefaultCountry) and not an e-mail.
        /// </summary>
        public bool IsAccountInputPhone { get; private set; }

        /// <summary>
        /// Asks the SSO request to let an account that is not activated yet sign in; handed on to
        /// the password page.
        /// </summary>
        public bool IsSamlByPassActiveAccount { get; set; }

        public WalletLoginPage(string emailPhone = "", Company company = null, bool enableServerUrl = false, bool showAnimation = false)
            : base(emailPhone, company, enableServerUrl, showAnimation)
        {
            InitializeComponent();

            AccountTextChanged = new Command(model => validateAccount());
            ServerTextChanged = new Command(model => validateServer());
            AccountReturnCommand = new Command(async model => await submit());
            ServerReturnCommand = new Command(async model => await submit());
            ClearCommand = new Command(model => AuthenticateControl.EmailText = string.Empty);
            OpenTermsCommand = new Command(model => OpenTermPage());
            CustomBackCommand = new Command(async model =>
            {
                SetResult(null);
                await Navigation.PopModalAsync();
            });

            AuthenticateControl.EmailTextChanged = AccountTextChanged;
            AuthenticateControl.UrlTextChanged = ServerTextChanged;
            AuthenticateControl.ReturnCommand = AccountReturnCommand;
            AuthenticateControl.ActionButtonCommand = AccountReturnCommand;
            AuthenticateControl.SetBinding(NewAuthenticateControl.ActionButtonStateTypeProperty, new Binding(nameof(ButtonStateType), BindingMode.OneWay, source: this));

            if (!string.IsNullOrEmpty(emailPhone))
            {
                AuthenticateControl.EmailText = emailPhone;
            }
            SetServerUrl(defaultUrl);
            validateAccount();
            validateServer();
        }

        /// <summary>
        /// The server address typed into the control (SetServerUrl writes it there).
        /// </summary>
        protected override string GetServerUrl()
        {
            return AuthenticateControl?.UrlText ?? string.Empty;
        }

        private void validateAccount()
        {
            var input = getInputEmailPhone();
            IsAccountInputPhone = !input.IsNullOrEmpty() && !input.IsEmail() && input.IsPhoneNumber(DefaultCountry);
            IsAccountValidated = !input.IsNullOrEmpty() && (IsAccountInputPhone || input.IsEmail());
        }

        private void validateServer()
        {
            var url = GetServerUrl()?.Trim();
            IsServerValidated = !url.IsNullOrEmpty() && url.IsValidUrl();
        }

        private async System.Threading.Tasks.Task submit()
        {
            if (!IsButtonValidated)
            {
                return;
            }
            try
            {
                // The typed account is the one checked; an existing one goes on to its one-time
                // code or password page, a new one to sign-up.
                EmailPhone = getInputEmailPhone();
                if (await CheckExists(EmailPhone))
                    await openOTPPage();
                else
                    CreateAccount();
            }
            catch (Exception e)
            {
                // As SafeExecuteAction: an error the page's handling passes on goes to the app's
                // listener, not out of the button's command.
                await ExceptionHandled(e);
            }
        }
    }
}
