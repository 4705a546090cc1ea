/*
 * A login page where the user types a one-time code for a phone number and reuses LoginPage's
 * submit flow. Events from the code entry control mark the code as validated and start
 * ProcessLogin, which runs the base onSubmitButtonClicked and passes any exception to
 * doExceptionHandled. The overrides give the base class the bound PhoneNumber as the identifier,
 * the entered code as the password and defaultUrl as the server. Appearing focuses the first code
 * cell, and disappearing unfocuses it.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletLoginOTPPage : LoginPage
    {
        /// <summary>
        /// Two-way bindable, default null; getInputEmailPhone returns it unchanged, so an unbound
        /// page submits a null identifier.
        /// </summary>
        public static BindableProperty PhoneNumberProperty = BindableProperty.Create(nameof(PhoneNumber), typeof(string), typeof(WalletLoginOTPPage), null, BindingMode.TwoWay);
        public string PhoneNumber
        {
            get { return (string)GetValue(PhoneNumberProperty); }
            set { SetValue(PhoneNumberProperty, value); }
        }

        public static BindableProperty LoginCommandProperty = BindableProperty.Create(nameof(LoginCommand), typeof(ICommand), typeof(WalletLoginOTPPage), null, BindingMode.TwoWay);
        public ICommand LoginCommand
        {
            get { return (ICommand)GetValue(LoginCommandProperty); }
            set { SetValue(LoginCommandProperty, value); }
        }

        /// <summary>
        /// Set to true when the entry reports a finished code and to false on any other report;
        /// enableSubmitButtons also writes it.
        /// </summary>
        public static BindableProperty IsValidatedProperty = BindableProperty.Create(nameof(IsValidated), typeof(bool), typeof(WalletLoginOTPPage), null, BindingMode.TwoWay);
        public bool IsValidated
        {
            get { return (bool)GetValue(IsValidatedProperty); }
            set { SetValue(IsValidatedProperty, value); }
        }

        public WalletLoginOTPPage()
        {
            InitializeComponent();
            // This handler logs in whenever isDone is true, whatever the index. For example,
            // isDone true with index 4 logs in here but only clears IsValidated in the handler
            // below.
            OTPPasswordEntry.OnActivissionCode += async (bool isDone, int index) =>
            {
                if (isDone)
                {
                    IsValidated = true;
                    await ProcessLogin(false);
                    return;
                }

                IsValidated = false;
            };
            // Submits without checking IsValidated, so an incomplete code still reaches
            // onSubmitButtonClicked.
            OTPPasswordEntry.OnDoneClick += async (object model) =>
            {
                await ProcessLogin(false);
            };

            // Logs in only when isDone is true and index is exactly 6.
            OTPPasswordEntry.OnActivissionCodeObject += async (bool isDone, int index) =>
            {
                if (isDone && index == 6)
                {
                    IsValidated = true;
                    await ProcessLogin(false);
                    return;
                }

                IsValidated = false;
            };
            OTPPasswordEntry.OnDoneCodeObject += async (object model) =>
            {
                await ProcessLogin(false);
            };
        }

        protected override async Task doAppearing()
        {
            await base.doAppearing();
            await OTPPasswordEntry?.FocusFistCell();
        }


        protected override Task doDisappearing()
        {
            OTPPasswordEntry?.UnFocusFocusFistCell();
            return base.doDisappearing();
        }

        /// <summary>
        /// Left empty, so none of the base email, company, server URL or animation setup runs for
        /// this page.
        /// </summary>
        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
        }

        protected override string getInputEmailPhone()
        {
            return PhoneNumber;
        }

        protected override bool isInputtingPhone()
        {
            return true;
        }

        protected override string GetServerUrl()
        {
            return defaultUrl;
        }

        protected override string getInputPassword()
        {
            return OTPPasswordEntry.GetCode();
        }

        /// <summary>
        /// Sets the code synchronously and returns an already completed task.
        /// </summary>
        public Task setActivateCode(string code)
        {
            OTPPasswordEntry.SetCode(code);
            return Task.CompletedTask;
        }

        /// <summary>
        /// When joining an organization is accepted, the left button closes the page instead of
        /// going back.
        /// </summary>
        public void setAcceptToJoin(bool acceptJoinOrg)
        {
            if (acceptJoinOrg)
            {
                RootLayout.LeftBtnCommand = RootLayout.CloseCommand;
            }
            else
            {
                RootLayout.LeftBtnCommand = RootLayout.BackCommand;
            }
        }



        /// <summary>
        /// Hiding the button only clears IsHaveRight and leaves any RightBtnCommand set earlier in
        /// place.
        /// </summary>
        public void setRightButtonVisible(bool isRightButtonVisible)
        {
            RootLayout.IsHaveRight = isRightButtonVisible;
            if (isRightButtonVisible)
            {
                RootLayout.RightBtnCommand = new Command(async (object model) =>
                {
                    // This ProcessLogin ignores the true flag; an override may read it.
                    await ProcessLogin(true);
                });
            }
        }

        /// <summary>
        /// Disabling the entry also clears IsValidated, and enabling it marks the code as
        /// validated.
        /// </summary>
        protected void enableSubmitButtons(bool isEnabled)
        {
            OTPPasswordEntry.IsEnabled = isEnabled;
            IsValidated = isEnabled;
        }

        protected void setInputNumeric(bool isNumeric)
        {
            OTPPasswordEntry.Numeric = isNumeric;
        }

        

        /// <summary>
        /// Exceptions from the submit are caught here, so the event handlers and OnLoginClick never
        /// see them.
        /// </summary>
        protected virtual async Task ProcessLogin(bool clickRighButton = false)
        {
            try
            {
                await onSubmitButtonClicked(null, null);
            }
            catch (Exception e)
            {
                await doExceptionHandled(e);
            }
        }

        protected void OnLoginClick(object sender, EventArgs e)
        {
            // Not awaited. Any failure is still handled inside ProcessLogin.
            ProcessLogin();
        }


    }
}
