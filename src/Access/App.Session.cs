using System;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using Cyteno.Core.Services;
using Rg.Plugins.Popup.Services;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App's session state that the sign-out, pairing and location jobs of App.Actions.cs rest
    /// on: whether a signed-in user is kept, the pages shown for it, and the location permission.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Lets one sign-out run at a time (performSignOut).
        /// </summary>
        private readonly SemaphoreSlim _locker = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Completed once the location permission prompt was answered.
        /// </summary>
        private readonly TaskCompletionSource<bool> _locationReady = new TaskCompletionSource<bool>();

        private LocationServiceStatus _locationStatus = LocationServiceStatus.NotDetermined;

        /// <summary>
        /// True while a signed-in user is kept, i.e. the app is paired with an account.
        /// </summary>
        private bool _hasPairedUser
        {
            get { return AppState.Get()?.GetActiveUser() != null; }
        }

        private async Task openHome()
        {
            await MainPage.Navigation.PushModalAsync(new MainPage(), false);
        }

        /// <summary>
        /// Shows the sign-in; the user guide comes first when asked for and not yet seen.
        /// </summary>
        private async Task openPairing(bool animated, bool showTutorial)
        {
            if (showTutorial && Configuration.Get().ShouldShowTutorial)
            {
                var tutorialPage = new UserGuidePage();
                await MainPage.Navigation.PushModalAsync(new CustomNavigationPage(tutorialPage), animated);
                await tutorialPage.Result;
                Configuration.Get().ShouldShowTutorial = false;
            }

            await MainPage.Navigation.PushModalAsync(new CustomNavigationPage(new WalletLoginPage()), animated);
        }

        /// <summary>
        /// Pops the modal pages, then the popups, down to the blank root.
        /// </summary>
        private async Task clearOpeners()
        {
            while (MainPage.Navigation.ModalStack.Count > 0)
            {
                await MainPage.Navigation.PopModalAsync(false);
            }

            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAllAsync(false);
            }
        }

        /// <summary>
        /// Removes every user of the account (e.g. when its privacy policy was declined).
        /// </summary>
        public Task SignOutAccount(long accountId)
        {
            return performSignOut(accountId);
        }

        /// <summary>
        /// After users were removed: with no signed-in user left the sign-in is shown again; then
        /// the caller's follow-up runs.
        /// </summary>
        private async Task checkAuthPair(CancellationToken cancellationToken, Func<Task> onChecked)
        {
            cancellationToken.ThrowIfCancellationRequested();

            if (!_hasPairedUser)
            {
                await clearOpeners();
                await openPairing(false, false);
            }

            if (onChecked != null)
            {
                await onChecked();
            }
        }

        /// <summary>
        /// The buildings of the users still signed in are synced again, so the accesses of the
        /// removed account go.
        /// </summary>
        private async void onSignedOut()
        {
            notifyLogoutAccount();
            if (!_hasPairedUser)
            {
                return;
            }

            try
            {
                await syncBuildings(default(CancellationToken));
            }
            catch (Exception e)
            {
                Log.Error(TAG, e.ToString());
            }
        }

        /// <summary>
        /// Location is not granted and its prompt has not been answered yet.
        /// </summary>
        private bool isLocationPermissionPending()
        {
            return !global::Platform.ApplicationService.IsLocationGrant() && _locationStatus == LocationServiceStatus.NotDetermined;
        }

        private bool isLocationRequestRunning()
        {
            return LocationService.IsUdating;
        }

        private void onLocationStatusChanged(LocationServiceStatus status)
        {
            _locationStatus = status;
            if (status != LocationServiceStatus.NotDetermined)
            {
                _locationReady.TrySetResult(true);
            }
        }

        /// <summary>
        /// A rooted or jailbroken device gets the error page over everything else.
        /// </summary>
        private void onJailbroken()
        {
            RunOnMain(async () =>
            {
                await MainPage.Navigation.PushModalAsync(new ErrorBase(TranslationData.JAILBROKEN_ERROR_TITLE, TranslationData.JAILBROKEN_ERROR_MESSAGE, false), false);
            });
        }
    }
}
