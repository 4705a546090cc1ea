/*
 * A Xamarin.Forms login page that collects only a password and hands the actual sign-in to the
 * LoginPage base class. Initialize builds the controls and then assigns Command objects to
 * bindable ICommand properties, which the XAML binds to. Typing clears IsPasswordWrong and sets
 * IsPasswordValidated when the field is non-empty. The return key and login button call the base
 * submit handler, which reads the password, account name and server URL back through the
 * overridden getters. A wrong-password server error sets IsPasswordWrong before the base handling
 * runs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using Xamarin.Forms;
using System.Runtime;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletLoginPasswordPage : LoginPage
    {
		#region Command
		/// <summary>
		/// Each command is a TwoWay bindable property so XAML can bind to it; all are null until
		/// Initialize assigns them.
		/// </summary>
		public static readonly BindableProperty PasswordTextChangedProperty =
			BindableProperty.Create("PasswordTextChanged",
									typeof(ICommand), typeof(WalletLoginPasswordPage), null, BindingMode.TwoWay);

		public ICommand PasswordTextChanged
		{
			get { return (ICommand)GetValue(PasswordTextChangedProperty); }
			set { SetValue(PasswordTextChangedProperty, value); }
		}

		public static readonly BindableProperty PasswordReturnCommandProperty =
		BindableProperty.Create("PasswordReturnCommand",
								typeof(ICommand), typeof(WalletLoginPasswordPage), null, BindingMode.TwoWay);

		public ICommand PasswordReturnCommand
		{
			get { return (ICommand)GetValue(PasswordReturnCommandProperty); }
			set { SetValue(PasswordReturnCommandProperty, value); }
		}

		public static readonly BindableProperty ClearButtonCommandProperty =
		BindableProperty.Create("ClearButtonCommand",
								typeof(ICommand), typeof(WalletLoginPasswordPage), null, BindingMode.TwoWay);

		public ICommand ClearButtonCommand
		{
			get { return (ICommand)GetValue(ClearButtonCommandProperty); }
			set { SetValue(ClearButtonCommandProperty, value); }
		}

		public static readonly BindableProperty LoginSamlButtonCommandProperty =
		BindableProperty.Create("LoginSamlButtonCommand",
								typeof(ICommand), typeof(WalletLoginPasswordPage), null, BindingMode.TwoWay);

		public ICommand LoginSamlButtonCommand
		{
			get { return (ICommand)GetValue(LoginSamlButtonCommandProperty); }
			set { SetValue(LoginSamlButtonCommandProperty, value); }
		}

		public static readonly BindableProperty ForgotPasswordCommandProperty =
		BindableProperty.Create("ForgotPasswordCommand",
								typeof(ICommand), typeof(WalletLoginPasswordPage), null, BindingMode.TwoWay);

		public ICommand ForgotPasswordCommand
		{
			get { return (ICommand)GetValue(ForgotPasswordCommandProperty); }
			set { SetValue(ForgotPasswordCommandProperty, value); }
		}
		#endregion
		private async void ClearButton_Clicked(object obj)
		{
			Password_Entry.Text = "";
		}
		public static readonly BindableProperty IsShowPasswordProperty =
			BindableProperty.Create("IsShowPassword",
									typeof(bool), typeof(WalletLoginPasswordPage), false, BindingMode.TwoWay);

		/// <summary>
		/// The setter is private, so only this class can change the value; it defaults to false.
		/// </summary>
		public bool IsShowPassword
		{
			get { return (bool)GetValue(IsShowPasswordProperty); }
			private set { SetValue(IsShowPasswordProperty, value); }
		}

		#region process

		/// <summary>
		/// True whenever the password entry holds any text; PasswordEntryTextChanged recomputes it
		/// on each edit.
		/// </summary>
		public static readonly BindableProperty IsPasswordValidatedProperty =
		BindableProperty.Create("IsPasswordValidated",
								typeof(bool), typeof(WalletLoginPasswordPage), false, BindingMode.TwoWay);

		public bool IsPasswordValidated
		{
			get { return (bool)GetValue(IsPasswordValidatedProperty); }
			private set { SetValue(IsPasswordValidatedProperty, value); }
		}

		/// <summary>
		/// HandleServerException sets this on PASSWORD_WRONG, and the next text change clears it,
		/// so the error state stays until the user edits the password.
		/// </summary>
		public static readonly BindableProperty IsPasswordWrongProperty =
		BindableProperty.Create("IsPasswordWrong",
								typeof(bool), typeof(WalletLoginPasswordPage), false, BindingMode.TwoWay);

		public bool IsPasswordWrong
		{
			get { return (bool)GetValue(IsPasswordWrongProperty); }
			private set { SetValue(IsPasswordWrongProperty, value); }
		}
		#endregion

		private async void SAML_Button_Clicked(object obj)
		{
			await ProcessSamlLogin();
		}

		private async void ForgotPasswordButton_Clicked(object model)
		{
			await ProcessChangePass();
		}

		private async void LoginButton_Clicked(object obj)
		{
			await ProcessLogin();
		}

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

        }

		private void updateSaml()
		{
		}

        /// <summary>
        /// InitializeComponent runs first so named elements such as Password_Entry and
        /// walletLoginPasswordPage exist before they are used. Errors are logged and not rethrown,
        /// so if an earlier step throws, the commands after it stay unassigned.
        /// </summary>
        protected override async void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
			InitializeComponent();

			try
			{

				if (walletLoginPasswordPage != null)
				{
					walletLoginPasswordPage.BackgroundColor = Color.FromHex(LoginSettings.Instance.BackgroundColor);
				}

				PasswordTextChanged = new Command(async (model) => { await PasswordEntryTextChanged(); });
				// The return key shares the login button's handler, so pressing return on the
				// password submits.
				PasswordReturnCommand = new Command(LoginButton_Clicked);
				ClearButtonCommand = new Command(ClearButton_Clicked);
				LoginSamlButtonCommand = new Command(SAML_Button_Clicked);

				// The work is posted to the main thread with Device.BeginInvokeOnMainThread before
				// ProcessChangePass runs.
				ForgotPasswordCommand = new Command((model) => { Device.BeginInvokeOnMainThread(async () => { await ProcessChangePass(); }); });
			}
			catch (Exception err)
			{
				err.writeLog("Field");
			}
		}

		protected override string GetServerUrl()
		{
			return defaultUrl;
		}

		protected override string getInputEmailPhone()
		{
			return accountName;
		}

		/// <summary>
		/// Returning false makes the base class treat the account name as not a phone number.
		/// </summary>
		protected override bool isInputtingPhone()
		{
			return false;
		}

		protected override string getInputPassword()
		{
			// The null-conditional yields null instead of throwing if the entry has not been
			// created yet.
			return Password_Entry?.Text;
		}

		/// <summary>
		/// The flag is set and the base handler still runs, and this method returns its result
		/// unchanged.
		/// </summary>
		protected override async Task<bool> HandleServerException(Server.ApiException apiError)
		{
			if (apiError.ErrorCode() == ErrorCodes.PASSWORD_WRONG)
			{
				IsPasswordWrong = true;
			}

			return await base.HandleServerException(apiError);
		}

		private async Task<Account> getSamlAccount()
		{
			return await getSamlAccount(getInputEmailPhone());
		}

		/// <summary>
		/// For example, null or "" sets IsPasswordValidated to false and "abc" sets it to true.
		/// IsPasswordWrong is cleared in both cases.
		/// </summary>
		private async Task PasswordEntryTextChanged()
		{
			var s = getInputPassword();
			IsPasswordWrong = false;
			if (string.IsNullOrEmpty(s))
			{
				IsPasswordValidated = false;
				
			}
			else
			{
				IsPasswordValidated = true;

			}

		}

		private async Task ProcessLogin()
		{
			// The base submit handler is called with null sender and event args.
			await onSubmitButtonClicked(null, null);
		}

		private async Task ProcessSamlLogin()
		{

		}

		/// <summary>
		/// Exceptions from the base forgot-password flow go to ExceptionHandled instead of escaping
		/// the async void callers.
		/// </summary>
		private async Task ProcessChangePass()
		{
			try
			{
				await OnForgetPasswordEvent(null, null);
			}
			catch (Exception err)
			{
				await ExceptionHandled(err);
			}
		}

		public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
		{
			// This is set before the base call so the base navigation setup sees the page as not a
			// details root.
			customNavigationPage.IsDetailsRootPage = false;
			base.InitializeNavigationBar(page, customNavigationPage);
		}
    }
}
