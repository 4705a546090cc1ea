using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The constructor WalletLoginPage.CreatePasswordPage calls, the flag it hands on, and the
    /// commands of the password control (Initialize creates the control and the other commands).
    /// </summary>
    public partial class WalletLoginPasswordPage
    {
        /// <summary>
        /// Set by WalletLoginPage, so the password page builds its SSO request the same way.
        /// </summary>
        public bool IsSamlByPassActiveAccount { get; set; }

        public WalletLoginPasswordPage(string emailPhone) : base(emailPhone)
        {
            accountName = emailPhone;

            PasswordReturnCommand = new Command(LoginButton_Clicked);
            ClearButtonCommand = new Command(ClearButton_Clicked);
            LoginSamlButtonCommand = new Command(SAML_Button_Clicked);

            Password_Entry.IsPassword = true;
            Password_Entry.TextChanged = PasswordTextChanged;
            Password_Entry.ReturnCommand = PasswordReturnCommand;
            Password_Entry.ActionButtonCommand = PasswordReturnCommand;
            Password_Entry.ForgotPasswordCommand = ForgotPasswordCommand;
            Password_Entry.SetBinding(CyroDor.UI.Controls.Authentication.AuthenticateControl.IsButtonValidatedProperty, new Binding(nameof(IsPasswordValidated), BindingMode.OneWay, source: this));
        }
    }
}
