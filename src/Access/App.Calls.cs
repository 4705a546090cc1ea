using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using Platform;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App's helpers that the pages call: main-thread work, messages, the loading popup, the
    /// internet check and the way back to the first pages.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Runs the work on the main thread; the task ends when the work has.
        /// </summary>
        public static Task GuiThread(Func<Task> action)
        {
            return Device.InvokeOnMainThreadAsync(action);
        }

        public static void ShowMessage(string message)
        {
            RunOnMain(() => UI.Loading.AlertAsync(message));
        }

        public static Task<T> RunWithLoadingText<T>(Task<T> task, string title, Action onCancel = null)
        {
            return LoadingRunner.RunWithLoadingText(task, title, onCancel);
        }

        public static Task<bool> CheckInternet()
        {
            return global::Platform.ConnectivityChecker.CheckInternetAlive();
        }

        /// <summary>
        /// After users were removed: when the active user went, the first stored user becomes
        /// active; onRestored gets the active user (null when none is left).
        /// </summary>
        public async Task RestoreActiveUser(CancellationToken cancellationToken, Action<User> onRestored)
        {
            var state = AppState.Get();
            User user = state.GetActiveUser(true);
            if (user == null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var users = await ManagerRegistry.Users.GetAllAsync(null);
                user = users?.FirstOrDefault();
                if (user != null)
                {
                    state.ChangeActiveUser(user);
                }
            }
            onRestored?.Invoke(user);
        }

        /// <summary>
        /// Closes the page on top: the current page of the home's navigation, else the top modal
        /// page.
        /// </summary>
        public async Task CloseCurrentPage()
        {
            var navigation = (GetMainPage()?.Detail as NavigationPage)?.Navigation;
            if (navigation != null && navigation.NavigationStack.Count > 1)
            {
                await navigation.PopAsync();
            }
            else if (MainPage.Navigation.ModalStack.Count > 0)
            {
                await MainPage.Navigation.PopModalAsync();
            }
        }

        /// <summary>
        /// Closes every page over the root and shows the first pages again (home or sign-in).
        /// </summary>
        public static void GoInitialPage()
        {
            RunOnMain(async () =>
            {
                await Instance.clearOpeners();
                Instance.showFirstPages();
            });
        }

        /// <summary>
        /// The app package's configuration and its common constants (the pages' DC.GetAppPackage()).
        /// </summary>
        public static CyrodorServerConfig GetAppPackage()
        {
            return CyrodorServerConfig.Instance;
        }

        /// <summary>
        /// The app build's configuration (the pages' DC.AppConfig).
        /// </summary>
        public static CyrodorServerConfig AppConfig
        {
            get { return CyrodorServerConfig.Instance; }
        }

        /// <summary>
        /// The home flyout (the pages' DC.FlyoutMain); null before the App is created.
        /// </summary>
        public static FlyoutPage FlyoutMain
        {
            get { return Instance?.GetMainPage(); }
        }

        /// <summary>
        /// The App's account checks as the pages name them (MainPage: App.CyroDor().CreateEmptyValidateObj(id)).
        /// </summary>
        public static App CyroDor()
        {
            return Instance;
        }

        /// <summary>
        /// The sign-out check of an account: the users of a stored account are signed out; for an
        /// id of no account (MainPage's empty page passes long.MinValue) the sign-in is shown again
        /// when no signed-in user is left.
        /// </summary>
        public async Task CreateEmptyValidateObj(long accountId)
        {
            if (accountId > 0)
            {
                await performSessionOut(accountId);
            }
            else
            {
                await checkAuthPair(default(CancellationToken), null);
            }
        }

        /// <summary>
        /// After the signed-in users were removed (CredentialPage's clearLoggedInUsers): with no
        /// signed-in user left the sign-in is shown again, the buildings of the users still signed
        /// in are synced again; then the caller's follow-up runs.
        /// </summary>
        public async Task SignOut(CancellationToken cancellationToken, Action onDone)
        {
            await checkAuthPair(cancellationToken, null);
            onSignedOut();
            onDone?.Invoke();
        }

        /// <summary>
        /// Whether the Bluetooth timeout is switched on: PasscodePage switches it on while it is on
        /// screen and off when it goes (no other file names what it governs, and nothing reads it yet).
        /// </summary>
        public bool IsBluetoothTimeout { get; private set; }

        /// <summary>
        /// Signs the active user's account out (AuthVerificationPage, when its profile cannot be
        /// confirmed): App.Nav.LogOut.
        /// </summary>
        public static System.Windows.Input.ICommand LogoutCommand { get; } = new Command(async () => await Nav.LogOut());

        public void setBluetoothTimeout(bool value)
        {
            IsBluetoothTimeout = value;
        }
    }
}
