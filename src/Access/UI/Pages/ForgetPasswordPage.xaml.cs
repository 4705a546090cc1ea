/*
 * A page for changing or resetting an account password, built on the sign-in page base it inherits
 * from. Bindable properties hold the old, new and confirm password texts, a valid flag for each
 * field and the submit button state. The text-changed handlers recompute those flags, and
 * IsPasswordValidated switches the button between Actived and Disactived. On submit, onChangePass
 * checks the typed password and then doChangePass runs either the forgot-password reset path or
 * the change-password path. On success, SetResultAndBack pops the modal stack down through this
 * page and hands the user back through SetResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.Helper;
using Cyteno.Core.Extensions;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using System.Linq;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Plugin.Connectivity;
using com.cyrodor.Access.UI.Utils;
using Draritia.Core;
using com.cyrodor.wallet.sdk.lib;
using Plugin.Messaging;
using Xamarin.Essentials;
using com.cyrodor.Access.Server;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class ForgetPasswordPage : LoginPage, IPageIdentifier, INavigationBar
    {
        /// <summary>
        /// Hides the base Tag with this type's full name, so anything keyed on Tag can tell this
        /// page apart from its base.
        /// </summary>
        public static readonly new string Tag = typeof(ForgetPasswordPage).FullName;
        public static readonly BindableProperty PageDescriptionProperty = BindableProperty.Create(nameof(PageDescription), typeof(string), typeof(ForgetPasswordPage));
        public string PageDescription
        {
            get => (string)GetValue(PageDescriptionProperty);
            set => SetValue(PageDescriptionProperty, value);
        }

        /// <summary>
        /// Set in the constructor to true only when an account is passed. While it is false,
        /// newPasswordTextChanged and confirmPasswordTextChanged treat the old-password check as
        /// satisfied.
        /// </summary>
        public static readonly BindableProperty OldPasswordVisibleProperty = BindableProperty.Create(nameof(OldPasswordVisible), typeof(bool), typeof(ForgetPasswordPage));
        public bool OldPasswordVisible
        {
            get => (bool)GetValue(OldPasswordVisibleProperty);
            set => SetValue(OldPasswordVisibleProperty, value);
        }
        public static readonly BindableProperty OldPasswordHintProperty = BindableProperty.Create(nameof(OldPasswordHint), typeof(string), typeof(ForgetPasswordPage));
        public string OldPasswordHint
        {
            get => (string)GetValue(OldPasswordHintProperty);
            set => SetValue(OldPasswordHintProperty, value);
        }
        public static readonly BindableProperty OldPasswordTextChangedProperty = BindableProperty.Create(nameof(OldPasswordTextChanged), typeof(ICommand), typeof(ForgetPasswordPage));
        public ICommand OldPasswordTextChanged
        {
            get => (ICommand)GetValue(OldPasswordTextChangedProperty);
            set => SetValue(OldPasswordTextChangedProperty, value);
        }
        public static readonly BindableProperty OldPasswordTextProperty = BindableProperty.Create(nameof(OldPasswordText), typeof(string), typeof(ForgetPasswordPage));
        public string OldPasswordText
        {
            get => (string)GetValue(OldPasswordTextProperty);
            set => SetValue(OldPasswordTextProperty, value);
        }
        /// <summary>
        /// Each per-field flag defaults to false, so the combined IsPasswordValidated starts false
        /// and submit starts disabled.
        /// </summary>
        public static readonly BindableProperty IsOldPasswordValidatedProperty = BindableProperty.Create(nameof(IsOldPasswordValidated), typeof(bool), typeof(ForgetPasswordPage), default(bool));
        public bool IsOldPasswordValidated
        {
            get => (bool)GetValue(IsOldPasswordValidatedProperty);
            set => SetValue(IsOldPasswordValidatedProperty, value);
        }
        public static readonly BindableProperty OldPasswordReturnCommandProperty = BindableProperty.Create(nameof(OldPasswordReturnCommand), typeof(ICommand), typeof(ForgetPasswordPage));
        public ICommand OldPasswordReturnCommand
        {
            get => (ICommand)GetValue(OldPasswordReturnCommandProperty);
            set => SetValue(OldPasswordReturnCommandProperty, value);
        }
        public static readonly BindableProperty NewPasswordTextProperty = BindableProperty.Create(nameof(NewPasswordText), typeof(string), typeof(ForgetPasswordPage));
        public string NewPasswordText
        {
            get => (string)GetValue(NewPasswordTextProperty);
            set => SetValue(NewPasswordTextProperty, value);
        }
        public static readonly BindableProperty NewPasswordTextChangedProperty = BindableProperty.Create(nameof(NewPasswordTextChanged), typeof(ICommand), typeof(ForgetPasswordPage));
        public ICommand NewPasswordTextChanged
        {
            get => (ICommand)GetValue(NewPasswordTextChangedProperty);
            set => SetValue(NewPasswordTextChangedProperty, value);
        }
        public static readonly BindableProperty IsNewPasswordValidatedProperty = BindableProperty.Create(nameof(IsNewPasswordValidated), typeof(bool), typeof(ForgetPasswordPage), default(bool));
        public bool IsNewPasswordValidated
        {
            get => (bool)GetValue(IsNewPasswordValidatedProperty);
            set => SetValue(IsNewPasswordValidatedProperty, value);
        }
        public static readonly BindableProperty NewPasswordReturnCommandProperty = BindableProperty.Create(nameof(NewPasswordReturnCommand), typeof(ICommand), typeof(ForgetPasswordPage));
        public ICommand NewPasswordReturnCommand
        {
            get => (ICommand)GetValue(NewPasswordReturnCommandProperty);
            set => SetValue(NewPasswordReturnCommandProperty, value);
        }
        public static readonly BindableProperty ConfirmPasswordTextProperty = BindableProperty.Create(nameof(ConfirmPasswordText), typeof(string), typeof(ForgetPasswordPage));
        public string ConfirmPasswordText
        {
            get => (string)GetValue(ConfirmPasswordTextProperty);
            set => SetValue(ConfirmPasswordTextProperty, value);
        }
        public static readonly BindableProperty ConfirmPasswordTextChangedProperty = BindableProperty.Create(nameof(ConfirmPasswordTextChanged), typeof(ICommand), typeof(ForgetPasswordPage));
        public ICommand ConfirmPasswordTextChanged
        {
            get => (ICommand)GetValue(ConfirmPasswordTextChangedProperty);
            set => SetValue(ConfirmPasswordTextChangedProperty, value);
        }
        public static readonly BindableProperty IsConfirmPasswordValidatedProperty = BindableProperty.Create(nameof(IsConfirmPasswordValidated), typeof(bool), typeof(ForgetPasswordPage), default(bool));
        public bool IsConfirmPasswordValidated
        {
            get => (bool)GetValue(IsConfirmPasswordValidatedProperty);
            set => SetValue(IsConfirmPasswordValidatedProperty, value);
        }
        public static readonly BindableProperty ConfirmPasswordReturnCommandProperty = BindableProperty.Create(nameof(ConfirmPasswordReturnCommand), typeof(ICommand), typeof(ForgetPasswordPage));
        public ICommand ConfirmPasswordReturnCommand
        {
            get => (ICommand)GetValue(ConfirmPasswordReturnCommandProperty);
            set => SetValue(ConfirmPasswordReturnCommandProperty, value);
        }
        public static readonly BindableProperty SubmitButtonCommandProperty = BindableProperty.Create(nameof(SubmitButtonCommand), typeof(ICommand), typeof(ForgetPasswordPage));
        public ICommand SubmitButtonCommand
        {
            get => (ICommand)GetValue(SubmitButtonCommandProperty);
            set => SetValue(SubmitButtonCommandProperty, value);
        }



        public static readonly BindableProperty IsShowOldPasswordProperty = BindableProperty.Create(nameof(IsShowOldPassword), typeof(bool), typeof(ForgetPasswordPage));
        public bool IsShowOldPassword
        {
            get => (bool)GetValue(IsShowOldPasswordProperty);
            set => SetValue(IsShowOldPasswordProperty, value);
        }
        public static readonly BindableProperty IsShowNewPasswordProperty = BindableProperty.Create(nameof(IsShowNewPassword), typeof(bool), typeof(ForgetPasswordPage));
        public bool IsShowNewPassword
        {
            get => (bool)GetValue(IsShowNewPasswordProperty);
            set => SetValue(IsShowNewPasswordProperty, value);
        }
        public static readonly BindableProperty IsShowConfirmPasswordProperty = BindableProperty.Create(nameof(IsShowConfirmPassword), typeof(bool), typeof(ForgetPasswordPage));
        public bool IsShowConfirmPassword
        {
            get => (bool)GetValue(IsShowConfirmPasswordProperty);
            set => SetValue(IsShowConfirmPasswordProperty, value);
        }

        /// <summary>
        /// Defaults to Disactived to match IsPasswordValidated's default of false. The callback
        /// below runs only when that flag's value changes, so it never sets the initial state and
        /// the two defaults must agree.
        /// </summary>
        public static readonly BindableProperty SubmitButtonStateTypeProperty = BindableProperty.Create(nameof(SubmitButtonStateType), typeof(ButtonState.ButtonStateEnum), typeof(ForgetPasswordPage), defaultValue: ButtonState.ButtonStateEnum.Disactived);
        public ButtonState.ButtonStateEnum SubmitButtonStateType
        {
            get => (ButtonState.ButtonStateEnum)GetValue(SubmitButtonStateTypeProperty);
            set => SetValue(SubmitButtonStateTypeProperty, value);
        }

        /// <summary>
        /// Maps the combined flag onto the button: true gives Actived and false gives Disactived.
        /// In this page, this callback is the only code that writes SubmitButtonStateType.
        /// </summary>
        public static readonly BindableProperty IsPasswordValidatedProperty = BindableProperty.Create(nameof(IsPasswordValidated), typeof(bool), typeof(ForgetPasswordPage), default(bool), propertyChanged: (bindable, oldVal, newval) =>
        {
            var view = (ForgetPasswordPage)bindable;
            if ((bool)newval)
                view.SubmitButtonStateType = ButtonState.ButtonStateEnum.Actived;
            else
                view.SubmitButtonStateType = ButtonState.ButtonStateEnum.Disactived;
        });
        public bool IsPasswordValidated
        {
            get => (bool)GetValue(IsPasswordValidatedProperty);
            // The setter is private; only the three text-changed handlers recompute this flag from
            // the per-field flags.
            private set => SetValue(IsPasswordValidatedProperty, value);
        }

     
        /// <summary>
        /// The password change of emailPhone. With an account whose password must be reset, the
        /// old password is asked for (the sign-in page fills in the one typed).
        /// </summary>
        public ForgetPasswordPage(string emailPhone, Company company = null, Account acc = null, PasswordChangeType passwordChangeType = default(PasswordChangeType), bool userCancledPasswordChange = false) : base(emailPhone, company)
        {
            // The old-password field is shown only for an account. EmailPhone and CompanyOfEmail
            // are assigned here as well as being passed to the base constructor, and
            // initializeView runs after all these assignments.
            OldPasswordVisible = acc != null;
            EmailPhone = emailPhone;
            CompanyOfEmail = company;
            iAccount = acc;
            initializeView();
        }

        protected virtual Page getCurrentPage()
        {
            // Returns the Detail page of the main page, or null when App.Instance or its main page
            // is null; it is virtual so a subclass can supply another page.
            return App.Instance?.GetMainPage()?.Detail;
        }

        /// <summary>
        /// Empty override, so the base Initialize does nothing for this page and all of its
        /// arguments are ignored.
        /// </summary>
        protected override void Initialize(string emailPhone = "", Company companyOfEmail = null, bool enableServerUrl = false, bool showAnimation = false)

        {
        }

        protected override string GetServerUrl()
        {
            // The server URL is always defaultUrl, whatever identifier or company was entered.
            return defaultUrl;
        }
        
        protected override string getInputEmailPhone()
        {
            return EmailPhone;
        }

        protected override bool isInputtingPhone()
        {
            // Always reports that the identifier is not a phone number.
            return false;
        }

        protected override string getInputPassword()
        {
            // Returns the confirm field. It equals NewPasswordText whenever
            // IsConfirmPasswordValidated is true, and doChangePass passes it as the second
            // argument to ChangePassword.
            return ConfirmPasswordText;
        }

        private void oldPasswordTextChanged()
        {
            // The old password counts as valid whenever it is non-empty; its content is not
            // checked here.
            if (string.IsNullOrEmpty(OldPasswordText))
                IsOldPasswordValidated = false;
            else
                IsOldPasswordValidated = true;
            // Unlike the other two handlers, this combination always requires a valid old
            // password, whether or not OldPasswordVisible is set.
            IsPasswordValidated = IsOldPasswordValidated && IsNewPasswordValidated && IsConfirmPasswordValidated;
        }

        private void newPasswordTextChanged()
        {
            var inputtedPassword = NewPasswordText;
            if (string.IsNullOrEmpty(inputtedPassword))
                IsNewPasswordValidated = false;
            else
            {
                IsNewPasswordValidated = true;

                // Re-checks the confirm field because editing the new password can make an earlier
                // match stale. For example, new "abc" with confirm "abc" is valid, but editing new
                // to "abcd" sets the confirm flag false and the button back to Disactived. When
                // new is empty the confirm flag is left unchanged, but the combined flag is still
                // false.
                if (string.Equals(ConfirmPasswordText, inputtedPassword))
                    IsConfirmPasswordValidated = true;
                else
                    IsConfirmPasswordValidated = false;
            }
            IsPasswordValidated = (OldPasswordVisible == false || IsOldPasswordValidated) && IsNewPasswordValidated && IsConfirmPasswordValidated;
        }

        private void confirmPasswordTextChanged()
        {
            var inputtedConfirmPassword = ConfirmPasswordText;
            var inputtedPassword = NewPasswordText;
            // A confirm value is valid only when it is non-empty and equals the new password
            // exactly, using a case-sensitive ordinal comparison. With new "abc", confirm "ab"
            // gives false and confirm "abc" gives true. The new-password flag itself is not
            // updated here.
            if (string.IsNullOrEmpty(inputtedConfirmPassword) || !string.Equals(inputtedPassword, inputtedConfirmPassword))
                IsConfirmPasswordValidated = false;
            else
                IsConfirmPasswordValidated = true;
            IsPasswordValidated = (OldPasswordVisible == false || IsOldPasswordValidated) && IsNewPasswordValidated && IsConfirmPasswordValidated;
        }

        protected override async Task<bool> doExceptionHandled(Exception error)
        {
            // Defers entirely to the base handler and returns true only when the base reports the
            // error as handled.
            if (await base.doExceptionHandled(error))
                return true;

            return false;
            
        }

        private async Task onChangePass(object sender, EventArgs e)
        {
            var cts = new CancellationTokenSource();
            // First CheckPass runs with the identifier and the confirm text under a full-screen
            // loading indicator. When it returns false, the button is re-enabled and no change is
            // attempted.
            if (await LoadingHandling.RunWithLoadingText(CheckPass(getInputEmailPhone(), ConfirmPasswordText), showFullLoading: true, token: cts.Cancel))
            {
                var result = await LoadingHandling.RunWithLoadingText(doChangePass(), showFullLoading: true, token: cts.Cancel);

                // CheckResult runs for both outcomes before branching. A null user re-enables the
                // button so the user can try again, and a non-null user closes the page with that
                // user.
                await CheckResult(result);
                if (result.user != null)
                {
                    await SetResultAndBack(result.user);
                }
                else
                {
                    ButtonEndClick(sender);
                }
            }
            else
            {
                ButtonEndClick(sender);
            }
        }

        private void ButtonEndClick(object sender)
        {
            // When the sender is not a ButtonState, the cast yields null and nothing happens.
            var clicked = sender as ButtonState;
            clicked?.EndClicked();
        }

        private async Task<ChangePassResult> doChangePass()
        {
            var result = new ChangePassResult();
            // The forgot-password path: ChangepassLimitedTime receives the confirm text and
            // CheckCode. AfterForgetResetPass is called with the new password only when that first
            // call returns true, and a null user from either step gives Failed.
            if (CurrentForget != null)
            {
                var doResult = await CurrentForget.ChangepassLimitedTime(EmailPhone, ConfirmPasswordText, CheckCode);

                var User = doResult ? await CurrentForget.AfterForgetResetPass(EmailPhone, NewPasswordText) : null;
                if (User != null)
                {
                    result.state = ResultState.Success;
                    result.user = User;
                }
                else
                {
                    result.state = ResultState.Failed;
                }
            }
            else
            {
                // The change-password path sends the confirm, new and old texts together with the
                // company and the base server resolved for this identifier and company; a null
                // user gives Failed.
                var User = await CurrentUser.ChangePassword(this.EmailPhone, getInputPassword(), NewPasswordText, OldPasswordText, this.CompanyOfEmail, HTTPClientHandler.GetBaseServer(EmailPhone, CompanyOfEmail));
                if (User != null)
                {
                    result.state = ResultState.Success;
                    result.user = User;
                }
                else
                {
                    result.state = ResultState.Failed;
                }
            }
            return result;
        }

        protected override string GetLoadingMessage()
        {
            return TranslationData.CHANGING_PASSWORD_PROGRESS;
        }

        public enum ResultState
        {
            Success,
            Failed
        }

        /// <summary>
        /// A struct, so a default instance has state Success, the enum's first member (zero).
        /// doChangePass therefore sets state explicitly in every branch rather than relying on the
        /// default.
        /// </summary>
        public struct ChangePassResult
        {
            public ResultState state { get; set; }
            public User user { get; set; }
            public int limitTime { get; set; }
        }

        private async Task<bool> validData()
        {
            // Copies the three texts into the inherited fields, then validates and hashes them in
            // place. It returns false after showing an error toast, code 109 for any blank field
            // or 110 for mismatched new and confirm values.
            iOldPass = OldPasswordText;
            iNewPass = NewPasswordText;
            iConfirmPass = ConfirmPasswordText;

            // Uses whitespace checks, so a password made only of spaces is rejected here even
            // though the text-changed handlers accept it.
            if (iOldPass.IsNullOrWhiteSpace() || iNewPass.IsNullOrWhiteSpace() || iConfirmPass.IsNullOrWhiteSpace())
            {
                await Toast.Error(109, TranslationData.ERROR, TranslationData.ERROR_FILLDATA);
                return false;
            }

            if (string.Equals(iNewPass, iConfirmPass) == false)
            {
                await Toast.Error(110, TranslationData.ERROR, TranslationData.CHANGEPASS_ERROR_NOTSAME);
                return false;
            }
            // Hashing happens only after both checks pass, so the equality test compares the plain
            // texts. All three fields hold MD5 results from the registered authentication manager
            // when true is returned.
            var encrypter = global::Platform.ManagerRegistry.Authentication;
            iOldPass = encrypter.GetMD5Password(iOldPass);
            iNewPass = encrypter.GetMD5Password(iNewPass);
            iConfirmPass = encrypter.GetMD5Password(iConfirmPass);

            return true;
        }

        public virtual string GetId()
        {
            var id = CyrodorServerConfig.Instance.CommonConstant.IdForAccountPage;
            // Uses the configured account-page id when it is set. Otherwise it falls back to the
            // runtime type name, so a subclass reports its own name.
            return string.IsNullOrEmpty(id) ? this.GetType().Name : id;
        }

        private async Task SetResultAndBack(User user)
        {
            // Posted through FlowHelper with this page. The loop pops every modal page above this
            // one, then pops this page, and only then calls SetResult, so the result is delivered
            // after the page has left the stack. This page must be in the modal stack, because
            // Last() throws when the stack is empty.
            FlowHelper.PostChangePassFlow2(async () =>
            {
                while (iNavigation.ModalStack.Last() != this)
                {
                    await iNavigation.PopModalAsync();
                }
                await iNavigation.PopModalAsync();
                SetResult(user);
            }, this);
        }

        protected override bool OnBackButtonPressed()
        {
            // Schedules a close with a null user through the same flow helper. The method does not
            // await it and returns the base back-button result straight away.
            FlowHelper.PostChangePassFlow2(async () =>
            {
                await SetResultAndBack(null);
            }, this);

            return base.OnBackButtonPressed();
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // Marks the hosting navigation page as not showing the root details page while this
            // page is displayed.
            customNavigationPage.IsDetailsRootPage = false;
        }
    }
}
