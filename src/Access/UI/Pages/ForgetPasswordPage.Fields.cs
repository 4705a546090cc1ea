using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.BL.Managers;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the password change page that ForgetPasswordPage.xaml.cs uses and does not
    /// declare: its fields, its view (the three password entries and the submit button bound to
    /// the page's properties), and the helpers its change runs through.
    /// </summary>
    public partial class ForgetPasswordPage
    {
        // The old, new and confirmed password as validData reads them (then their MD5 forms).
        private string iOldPass;
        private string iNewPass;
        private string iConfirmPass;
        // The account the password is changed for when the sign-in page opens this page.
        private Account iAccount;

        /// <summary>
        /// The organisation of the e-mail or phone the password is changed for.
        /// </summary>
        public Company CompanyOfEmail { get; private set; }

        /// <summary>
        /// The check code of a reset started by the server (with CurrentForget).
        /// </summary>
        protected string CheckCode { get; set; }

        /// <summary>
        /// The reset of a forgotten password the server started, when one is running; null for a
        /// plain password change.
        /// </summary>
        protected IForgetPassword CurrentForget { get; set; }

        // The navigation this page was pushed on; its modal stack is popped down to this page.
        private INavigation iNavigation => Navigation;

        // The account whose password the change is for: the one handed in, else the signed-in
        // user's.
        private PasswordOwner CurrentUser => new PasswordOwner(iAccount);

        public interface IForgetPassword
        {
            Task<bool> ChangepassLimitedTime(string emailPhone, string newPassword, string checkCode);
            Task<User> AfterForgetResetPass(string emailPhone, string newPassword);
        }

        private void initializeView()
        {
            OldPasswordTextChanged = new Command(model => oldPasswordTextChanged());
            NewPasswordTextChanged = new Command(model => newPasswordTextChanged());
            ConfirmPasswordTextChanged = new Command(model => confirmPasswordTextChanged());
            SubmitButtonCommand = new Command(async sender =>
            {
                try
                {
                    await onChangePass(sender, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    ButtonEndClick(sender);
                    await doExceptionHandled(e);
                }
            });

            var description = new Label { HorizontalTextAlignment = TextAlignment.Center };
            description.SetBinding(Label.TextProperty, new Binding(nameof(PageDescription), source: this));
            var oldPassword = passwordEntry(OldPasswordTextProperty, OldPasswordTextChangedProperty, OldPasswordHintProperty);
            oldPassword.SetBinding(IsVisibleProperty, new Binding(nameof(OldPasswordVisible), source: this));
            var newPassword = passwordEntry(NewPasswordTextProperty, NewPasswordTextChangedProperty, null);
            newPassword.Placeholder = TranslationData.CHANGEPASS_NEWPASS_ENTRY;
            var confirmPassword = passwordEntry(ConfirmPasswordTextProperty, ConfirmPasswordTextChangedProperty, null);
            confirmPassword.Placeholder = TranslationData.CHANGEPASS_CONFIRMPASS_ENTRY;
            var submit = new CyroDor.UI.Controls.ButtonState
            {
                Text = TranslationData.CHANGEPASS_CHANGE_PASS,
                UpperCaseText = true,
                CornerRadius = 30,
                HeightRequest = 60
            };
            submit.SetBinding(CyroDor.UI.Controls.ButtonState.ButtonStateTypeProperty, new Binding(nameof(SubmitButtonStateType), source: this));
            submit.SetBinding(IsEnabledProperty, new Binding(nameof(IsPasswordValidated), source: this));
            submit.SetBinding(CyroDor.UI.Controls.ButtonState.ClickedCommandProperty, new Binding(nameof(SubmitButtonCommand), source: this));

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(20),
                    Spacing = 18,
                    Children = { description, oldPassword, newPassword, confirmPassword, submit }
                }
            };
        }

        // A password entry whose text goes two-way to the page's property, and whose every change
        // runs the page's command.
        private Entry passwordEntry(BindableProperty textProperty, BindableProperty textChangedProperty, BindableProperty hintProperty)
        {
            var entry = new Entry { IsPassword = true };
            entry.SetBinding(Entry.TextProperty, new Binding(textProperty.PropertyName, BindingMode.TwoWay, source: this));
            if (hintProperty != null)
            {
                entry.SetBinding(Entry.PlaceholderProperty, new Binding(hintProperty.PropertyName, source: this));
            }
            entry.TextChanged += (sender, e) => ((System.Windows.Input.ICommand)GetValue(textChangedProperty))?.Execute(entry);
            return entry;
        }

        /// <summary>
        /// Tells the user whether the server changed the password.
        /// </summary>
        private async Task CheckResult(ChangePassResult result)
        {
            if (result.state == ResultState.Success)
            {
                await Toast.Success(TranslationData.SUCCESS, TranslationData.CHANGEPASS_SUCCESS);
            }
            else
            {
                await Toast.Error((int)ErrorCodes.CHANGEPASS_ERROR_NOTSUCCESS, TranslationData.ERROR, TranslationData.CHANGEPASS_ERROR_NOTSUCCESS);
            }
        }

        /// <summary>
        /// The password change of the active user through the app's UI, on the main page (the
        /// error handlers' PasswordChangePage.ShowAsync); the user when the password was changed,
        /// else null.
        /// </summary>
        public static Task<User> ShowAsync(PasswordChangeType changeType)
        {
            var user = global::Platform.ManagerRegistry.Users.GetActiveUser(false);
            return AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials().ChangePassword(Application.Current.MainPage.Navigation, user?.UserName, user?.Company, changeType);
        }

        /// <summary>
        /// The busy popup over the page while a step of the change runs; the popup always covers
        /// the whole page, and token runs when the user cancels it.
        /// </summary>
        private static class LoadingHandling
        {
            public static Task<T> RunWithLoadingText<T>(Task<T> task, string title = null, bool showFullLoading = false, Action token = null)
            {
                return Loading.RunWithLoadingText(task, title, token);
            }
        }

        /// <summary>
        /// The server a user's password is changed on: the one the app points at.
        /// </summary>
        private static class HTTPClientHandler
        {
            public static string GetBaseServer(string emailPhone, Company company)
            {
                return Configuration.Get().ServerUrl;
            }
        }

        /// <summary>
        /// Runs what follows a password change on the UI thread; an error goes to the page's
        /// exception handling.
        /// </summary>
        private static class FlowHelper
        {
            public static void PostChangePassFlow2(Func<Task> flow, ForgetPasswordPage page)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await flow();
                    }
                    catch (Exception e)
                    {
                        await page.ExceptionHandled(e);
                    }
                });
            }
        }

        /// <summary>
        /// Changes the password of an account on the server (AuthenticateManager.ChangePass, which
        /// hashes the passwords itself).
        /// </summary>
        private class PasswordOwner
        {
            private readonly Account iAccount;

            public PasswordOwner(Account account)
            {
                iAccount = account;
            }

            /// <summary>
            /// Gives back the user of the account, or null when the server refused the change.
            /// </summary>
            public async Task<User> ChangePassword(string emailPhone, string password, string newPassword, string oldPassword, Company company, string baseServer)
            {
                var user = CyrodorAccessApp.Instance.AppState.CurrentUser;
                var account = iAccount ?? user?.Account;
                if (account == null)
                {
                    return null;
                }
                if (!await global::Platform.ManagerRegistry.Authentication.ChangePass(account.ID, oldPassword, newPassword))
                {
                    return null;
                }
                if (user != null && user.Account?.ID == account.ID)
                {
                    return user;
                }
                return new User { Account = account };
            }
        }
    }
}
