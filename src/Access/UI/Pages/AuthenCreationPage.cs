/*
 * Lets an account holder set up how they will sign in: by typing and confirming a password, by
 * Google, or by SAML. Initialize wraps the three login handlers in the commands that the page's
 * bindings use. Each password edit recomputes IsPasswordValidated, and its change callback moves
 * SubmitButtonStateType between Actived and Disactived. Submitting checks the button state, then
 * ValidData, then activates with accountName, the typed password and activationPin, and passes the
 * result to SetResult. The Google path accepts only a credential whose email equals accountName,
 * and doOneTime can start it or reuse an existing googleCredential.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

using com.cyrodor.Access;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;

using com.cyrodor.wallet.sdk.lib;
using com.cyrodor.Access.UI.Controls;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.UI.Utils;
using static com.cyrodor.Access.CyroDor.UI.Controls.ButtonState;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class AuthenCreationPage : LoginPage
    {
        public static string Tag = typeof(WalletAuthCreationPage).FullName;

        #region Properties
        public ICommand PasswordTextChanged
        {
            get { return (ICommand)GetValue(PasswordTextChangedProperty); }
            set { SetValue(PasswordTextChangedProperty, value); }
        }
        /// <summary>
        /// Backs PasswordTextChanged two-way, so a binding can read the command that Initialize
        /// assigns.
        /// </summary>
        public static BindableProperty PasswordTextChangedProperty =
            BindableProperty.Create(nameof(PasswordTextChanged), typeof(ICommand), typeof(WalletAuthCreationPage), null, BindingMode.TwoWay);

        public ICommand PasswordReturnCommand
        {
            get { return (ICommand)GetValue(PasswordReturnCommandProperty); }
            set { SetValue(PasswordReturnCommandProperty, value); }
        }

        public static BindableProperty PasswordReturnCommandProperty =
            BindableProperty.Create(nameof(PasswordReturnCommand), typeof(ICommand), typeof(WalletAuthCreationPage), null, BindingMode.TwoWay);


        public ICommand LoginGoogleButtonCommand
        {
            get { return (ICommand)GetValue(LoginGoogleButtonCommandProperty); }
            set { SetValue(LoginGoogleButtonCommandProperty, value); }
        }

        public static BindableProperty LoginGoogleButtonCommandProperty =
            BindableProperty.Create(nameof(LoginGoogleButtonCommand), typeof(ICommand), typeof(WalletAuthCreationPage), null, BindingMode.TwoWay);

        public ICommand LoginSamlButtonCommand
        {
            get { return (ICommand)GetValue(LoginSamlButtonCommandProperty); }
            set { SetValue(LoginSamlButtonCommandProperty, value); }
        }

        public static BindableProperty LoginSamlButtonCommandProperty =
            BindableProperty.Create(nameof(LoginSamlButtonCommand), typeof(ICommand), typeof(WalletAuthCreationPage), null, BindingMode.TwoWay);



        public ICommand SubmitButtonCommand
        {
            get { return (ICommand)GetValue(SubmitButtonCommandProperty); }
            set { SetValue(SubmitButtonCommandProperty, value); }
        }

        public static BindableProperty SubmitButtonCommandProperty =
            BindableProperty.Create(nameof(SubmitButtonCommand), typeof(ICommand), typeof(WalletAuthCreationPage), null, BindingMode.TwoWay);




        /// <summary>
        /// Starts as Disactived (the default below), so submitting does nothing until a non-empty
        /// password and a matching confirmation have been typed.
        /// </summary>
        public com.cyrodor.Access.CyroDor.UI.Controls.ButtonState.ButtonStateEnum SubmitButtonStateType
        {
            get { return (com.cyrodor.Access.CyroDor.UI.Controls.ButtonState.ButtonStateEnum)GetValue(SubmitButtonStateTypeProperty); }
            set { SetValue(SubmitButtonStateTypeProperty, value); }
        }
        public static BindableProperty SubmitButtonStateTypeProperty =
            BindableProperty.Create("SubmitButtonStateType", typeof(com.cyrodor.Access.CyroDor.UI.Controls.ButtonState.ButtonStateEnum), typeof(WalletAuthCreationPage), com.cyrodor.Access.CyroDor.UI.Controls.ButtonState.ButtonStateEnum.Disactived, BindingMode.TwoWay);



        public bool IsPasswordValidated
        {
            get { return (bool)GetValue(IsPasswordValidatedProperty); }
            private set { SetValue(IsPasswordValidatedProperty, value); }
        }

        /// <summary>
        /// The change callback keeps the submit button state in step with validation, so code only
        /// ever sets IsPasswordValidated and never the button state directly.
        /// </summary>
        public static BindableProperty IsPasswordValidatedProperty =
            BindableProperty.Create(nameof(IsPasswordValidated), typeof(bool), typeof(WalletAuthCreationPage), false, BindingMode.TwoWay, null, (bindable, oldVal, newval) =>
            {
                var page = (WalletAuthCreationPage)bindable;
                // True gives Actived and returns at once, so the Disactived assignment below runs
                // only for false.
                if ((bool)newval)
                {
                    page.SubmitButtonStateType = com.cyrodor.Access.CyroDor.UI.Controls.ButtonState.ButtonStateEnum.Actived;
                    return;
                }
                page.SubmitButtonStateType = com.cyrodor.Access.CyroDor.UI.Controls.ButtonState.ButtonStateEnum.Disactived;
            });

        /// <summary>
        /// The private setter lets the page change this value while bindings can only read it;
        /// doOneTime checks it to decide whether to run the Google path.
        /// </summary>
        public bool IsSupportGoogle
        {
            get { return (bool)GetValue(IsSupportGoogleProperty); }
            private set { SetValue(IsSupportGoogleProperty, value); }
        }
        public static BindableProperty IsSupportGoogleProperty =
            BindableProperty.Create(nameof(IsSupportGoogle), typeof(bool), typeof(WalletAuthCreationPage), false, BindingMode.TwoWay);

        public bool IsSupportSaml
        {
            get { return (bool)GetValue(IsSupportSamlProperty); }
            private set { SetValue(IsSupportSamlProperty, value); }
        }
        public static BindableProperty IsSupportSamlProperty =
            BindableProperty.Create(nameof(IsSupportSaml), typeof(bool), typeof(WalletAuthCreationPage), false, BindingMode.TwoWay);

        public bool IsSupportPassword
        {
            get { return (bool)GetValue(IsSupportPasswordProperty); }
            private set { SetValue(IsSupportPasswordProperty, value); }
        }
        public static BindableProperty IsSupportPasswordProperty =
            BindableProperty.Create(nameof(IsSupportPassword), typeof(bool), typeof(WalletAuthCreationPage), false, BindingMode.TwoWay);


        /// <summary>
        /// Read-only to bindings, like the other provider values here, through the private setter.
        /// </summary>
        public string SamlServerName
        {
            get { return (string)GetValue(SamlServerNameProperty); }
            private set { SetValue(SamlServerNameProperty, value); }
        }
        public static BindableProperty SamlServerNameProperty =
            BindableProperty.Create(nameof(SamlServerName), typeof(string), typeof(WalletAuthCreationPage), null, BindingMode.TwoWay);

        public ImageSource SamlServerLogo
        {
            get { return (ImageSource)GetValue(SamlServerLogoProperty); }
            private set { SetValue(SamlServerLogoProperty, value); }
        }

        public static BindableProperty SamlServerLogoProperty =
            BindableProperty.Create(nameof(SamlServerLogo), typeof(ImageSource), typeof(WalletAuthCreationPage), null, BindingMode.TwoWay);



        #endregion


        /// <summary>
        /// The parameters are not used here; only the commands are built.
        /// </summary>
        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)
        {
            // These locals have the same names as the googleLogin and samlLogin members, so the
            // lambdas below use this. to reach the members and call EndClicked on them.
            Func<object, EventArgs, Task> googleLogin = ProcessGoogleLogin;
            Func<object, EventArgs, Task> samlLogin = ProcessSamlLogin;
            Func<object, EventArgs, Task> submitPassword = ProcessSubmitPassword;

            LoginGoogleButtonCommand = new Command((obj) =>
            {
                try
                {
                    // The returned task is not awaited, so the finally block calls EndClicked as
                    // soon as the call hands back its task.
                    googleLogin(obj, null);
                }
                finally
                {
                    this.googleLogin.EndClicked();
                }
            });
            LoginSamlButtonCommand = new Command((obj) =>
            {
                try
                {
                    samlLogin(obj, null);
                }
                finally
                {
                    this.samlLogin.EndClicked();
                }
            });
            PasswordTextChanged = new Command((model) =>
            {
                this.PasswordEntryTextChanged();
            });
            // Pressing return on the password entry runs the same submit handler as the button,
            // but calls no EndClicked because no button was tapped.
            PasswordReturnCommand = new Command((obj) =>
            {
                submitPassword(obj, null);
            });
            SubmitButtonCommand = new Command((obj) =>
            {
                try
                {
                    submitPassword(obj, null);
                }
                finally
                {
                    submit.EndClicked();
                }
            });
        }
        /// <summary>
        /// Always gives defaultUrl, so no server address is typed on this page.
        /// </summary>
        protected override string GetServerUrl()
        {
            return defaultUrl;
        }

        /// <summary>
        /// The identity is the fixed accountName and not typed text, so the Google and SAML checks
        /// always compare against the account being set up.
        /// </summary>
        protected override string getInputEmailPhone()
        {
            return accountName;
        }

        protected override bool isInputtingPhone()
        {
            return false;
        }

        /// <summary>
        /// The null-conditional gives null rather than throwing when the entry does not exist yet.
        /// </summary>
        protected override string getInputPassword()
        {
            return AuthenPasswordEntry?.Text;
        }

        /// <summary>
        /// Both values must be equal and the password non-empty: "abc"/"abc" gives true and
        /// Actived; "abc"/"ab" or ""/"" gives false and Disactived. A null confirmation never
        /// equals a non-empty password.
        /// </summary>
        private void PasswordEntryTextChanged()
        {
            var password = AuthenPasswordEntry.Text;
            var confirmPass = this.confirmPass.Text;
            if (!string.IsNullOrEmpty(password) && string.Equals(password, confirmPass))
            {
                IsPasswordValidated = true;
            }
            else
            {
                IsPasswordValidated = false;
            }
        }

        private async Task ProcessSubmitPassword(object sender, EventArgs e)
        {
            // The || short-circuits, so ValidData and its error toasts run only when the button is
            // active.
            if (SubmitButtonStateType == ButtonStateEnum.Disactived || await ValidData() == false)
            {
                return;
            }
            // The account name, not any typed email, is sent together with the typed password and
            // the activation pin.
            var data = await Activate(accountName, AuthenPasswordEntry.Text, activationPin);
            SetResult(data);
        }

        private async Task<User> Activate(string email, string password, string pin)
        {
            return null;
        }

        /// <summary>
        /// The lambda sends whatever credential Events.BoundSync delivers to this page's
        /// GoogleAuthCallback.
        /// </summary>
        private async Task ProcessGoogleLogin(object sender, EventArgs e)
        {
            M.Sync(Events.BoundSync<GoogleCredential>((cre) => GoogleAuthCallback(cre), this, null, true));
            M.Pop();
        }


        /// <summary>
        /// Gives null, without activating, when there is no credential or its email differs from
        /// accountName; otherwise it wraps the credential in an Account, activates with the
        /// credential's API user name and password, and returns that account.
        /// </summary>
        protected override async Task<Account> GoogleAuthCallback(GoogleCredential credential)
        {
            Account acc = null;
            if (credential != null)
            {
                // string.Equals compares ordinally, so an email that differs from accountName only
                // in letter case still counts as a mismatch.
                if (!string.Equals(credential.Email, getInputEmailPhone()))
                {
                    string msg = string.Format(TranslationData.ERROR_REGISTRATION_USERNAME_NOT_MATCH, getInputEmailPhone());
                    await Toast.Error(103, TranslationData.ERROR, msg);
                    // The label may be absent, so the message is always toasted and is shown
                    // inline only when the label exists.
                    if (lblResultMessage != null)
                    {
                        lblResultMessage.Text = msg;
                        lblResultMessage.IsVisible = true;
                    }
                }
                else
                {
                    acc = new Account()
                    {
                        Credential = credential
                    };
                }
            }

            if (acc == null)
            {
                return null;
            }
            var data = await Activate(acc.Credential.ApiUserName, acc.Credential.ApiPassword, activationPin);
            SetResult(data);
            return acc;
        }

        /// <summary>
        /// Runs the base class step first, then handles the Google case only when IsSupportGoogle
        /// is true.
        /// </summary>
        protected override async Task doOneTime()
        {
            await base.doOneTime();
            if (IsSupportGoogle)
            {
                // With no credential yet, the Google login is queued through M.PushAsync instead
                // of being run here.
                if (googleCredential == null)
                {
                    await M.PushAsync(async () =>
                    {
                        await ProcessGoogleLogin(null, null);
                    });
                }
                else
                {
                    // With a credential already present, activation runs at once and no Google
                    // sign-in is shown.
                    var data = await Activate(googleCredential.ApiUserName, googleCredential.ApiPassword, activationPin);
                    SetResult(data);

                }
            }
        }

        private async Task ProcessSamlLogin(object sender, EventArgs e)
        {
            // The SAML account lookup is put off into a delegate so that DoAuthenLoginWithIdenTity
            // decides when it runs, together with RunCancellableBusy.
            var getAccount = new Func<Task<Account>>(async () =>
            {
                return await getSamlAccount(getInputEmailPhone(), null);
            });
            await DoAuthenLoginWithIdenTity(RunCancellableBusy, getAccount, false);
        }



        /// <summary>
        /// Returns false after showing one error toast for empty or mismatched input; otherwise the
        /// answer comes from CheckPass with the account name and password.
        /// </summary>
        private async Task<bool> ValidData()
        {
            var password = AuthenPasswordEntry.Text;
            var confirmpass = confirmPass.Text;
            if (confirmpass.IsNullOrEmpty() || password.IsNullOrEmpty())
            {
                // When both fields are empty, the confirmation-empty message wins, because
                // confirmpass is tested first.
                var msg = confirmpass.IsNullOrEmpty() ? TranslationData.ERROR_CONFIRMATION_PASSWORD_EMPTY : TranslationData.ERROR_PASSWORD_EMPTY;
                await Toast.Error(109, TranslationData.ERROR, msg);
                return false;
            }

            if (string.Equals(password, confirmpass))
            {
                // Matching fields are only the first step; CheckPass decides the final result.
                return await CheckPass(getInputEmailPhone(), password);
            }
            else
            {
                await Toast.Error(119, TranslationData.ERROR, TranslationData.ERROR_PASSWORD_NOT_MATCH);
                return false;
            }
        }
        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // This is set before the base call so that the base navigation setup already treats
            // the page as not the details root.
            customNavigationPage.IsDetailsRootPage = false;
            base.InitializeNavigationBar(page, customNavigationPage);
        }
    }
}
