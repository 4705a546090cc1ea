using System;
using System.Threading;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Platform;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    /// <summary>
    /// The account page's fields, view and password dialog (used by AccountPage.xaml.cs, which
    /// reads them).
    /// </summary>
    public partial class AccountPage
    {
        private AccountPageViewModel viewModel;
        private EventHandler activeUserChangedHandler;
        private bool isShowingOtherPage;
        private bool isShowing;
        private bool isNeedRefresh;

        /// <summary>
        /// The door authentications that wait to reach the server (sent after an account is added).
        /// </summary>
        private WalletAuthenticationManager CurrentUserManager => WalletManager.GetInstance().GetAuthenticationManager();

        /// <summary>
        /// The page's view, in its plainest form: the active user's profile, the signed-in users
        /// (tap one for its credentials), and the account actions.
        /// </summary>
        private void InitializeComponent()
        {
            var fullName = new Label { FontAttributes = FontAttributes.Bold };
            fullName.SetBinding(Label.TextProperty, nameof(AccountPageViewModel.FullName));
            var userName = new Label();
            userName.SetBinding(Label.TextProperty, nameof(AccountPageViewModel.UserName));
            var lastLogin = new Label();
            lastLogin.SetBinding(Label.TextProperty, nameof(AccountPageViewModel.LastLogin));
            var lastSync = new Label();
            lastSync.SetBinding(Label.TextProperty, nameof(AccountPageViewModel.LastSync));

            var users = new Xamarin.Forms.ListView { ItemTemplate = new DataTemplate(typeof(TextCell)) };
            users.ItemTemplate.SetBinding(TextCell.TextProperty, nameof(User.UserName));
            users.ItemTemplate.SetBinding(TextCell.DetailProperty, nameof(User.CompanyName));
            users.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(AccountPageViewModel.UserList));
            users.ItemTapped += OnUserSelected;

            var changePassword = new Button { Text = TranslationData.CHANGE_PASSWORD_TEXT, Command = ChangePasswordCommand };
            changePassword.SetBinding(IsVisibleProperty, nameof(AccountPageViewModel.CanChangePassword));
            var sessions = new Button { Text = TranslationData.ABOUT_ACTIVE_SESSIONS, Command = ShowDevicesCommand };
            var addAccount = new Button { Text = TranslationData.SIGN_IN, Command = AddAccountCommand };
            var signOut = new Button { Text = TranslationData.ACCOUNT_SIGN_OUT };
            signOut.SetBinding(Button.CommandProperty, nameof(AccountPageViewModel.SignOutCommand));

            Content = new StackLayout
            {
                Children = { fullName, userName, lastLogin, lastSync, users, changePassword, sessions, addAccount, signOut }
            };

            BindingContext = new AccountPageViewModel();
        }

        /// <summary>
        /// The password change of the active user through the app's UI; the user when the password
        /// was changed, else null.
        /// </summary>
        private Task<User> DisplayAction(PasswordChangeType changeType)
        {
            var user = this.GetActiveUser();
            return SessionState.GetInstance().GetPrimaryCredentials().ChangePassword(Navigation, user?.UserName, user?.Company, changeType);
        }
    }

    /// <summary>
    /// The managers the account page reaches through one name (used by AccountPage): each
    /// hands on to the manager that does the work.
    /// </summary>
    public static class CurrentManager
    {
        public static AccountLoadingManager LoadingManager { get; } = new AccountLoadingManager();

        public static AccountLogoutManager LogoutManager { get; } = new AccountLogoutManager();

        public static AccountNotificationManager NotificationManager { get; } = new AccountNotificationManager();

        public static UserManager CurrentUserManager => ManagerRegistry.Users;

        /// <summary>
        /// The companies, whose settings (AllowUpdateAvatar) the page reads.
        /// </summary>
        public static CompanyManager ViewConfigManager => ManagerRegistry.Companies;

        public static BottomTabState BottomTabManager { get; } = new BottomTabState();

        public static BuildingAccessManager AllBuildingAccessUseCase => ManagerRegistry.BuildingAccesses;

        public static BuildingAccessManager BuildingAccessSyncManager => ManagerRegistry.BuildingAccesses;
    }

    /// <summary>
    /// Runs a task behind the loading popup (AccessUtilities.LoadingExtensions, App.RunWithLoadingText).
    /// </summary>
    public class AccountLoadingManager
    {
        /// <summary>
        /// ignoreCheckTime: the popup is shown whenever the task runs (no time is kept between
        /// refreshes).
        /// </summary>
        public Task RunWithLoadingText(Task task, string title = null, Action onCancel = null, bool ignoreCheckTime = false)
        {
            return task.RunWithLoadingText(title, onCancel);
        }

        public Task<T> RunWithLoadingText<T>(Task<T> task, string title, Action onCancel)
        {
            return App.RunWithLoadingText(task, title, onCancel);
        }
    }

    /// <summary>
    /// LogoutFinished is raised after an account was signed out (the App's sign-out handlers).
    /// </summary>
    public class AccountLogoutManager
    {
        public event Action LogoutFinished
        {
            add { App.Instance.AddLogoutAccountHandler(value); }
            remove { App.Instance.RemoveLogoutAccountHandler(value); }
        }
    }

    /// <summary>
    /// The handlers run for each notification the platform hands to Platform.NotificationManager.
    /// </summary>
    public class AccountNotificationManager
    {
        private Action iNewNotification;
        private bool iRegistered;

        public void AddNewNotification(Action handler)
        {
            iNewNotification += handler;
            if (!iRegistered)
            {
                iRegistered = true;
                Platform.NotificationManager.UpdateNotificationReceived(data => iNewNotification?.Invoke());
            }
        }

        public void RemoveNewNotification(Action handler)
        {
            iNewNotification -= handler;
        }
    }

    /// <summary>
    /// Whether a page was pushed over the home tabs (the account page sets it while the sign-in
    /// of an added account is open).
    /// </summary>
    public class BottomTabState
    {
        public bool IsBeenPushed { get; private set; }

        public void SetBeenPushed(bool value)
        {
            IsBeenPushed = value;
        }
    }
}
