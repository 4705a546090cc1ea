using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access {
    /// <summary>
    /// The members AccessApplication.cs (a piece of the App, once the class AccessApplication)
    /// uses and no other piece holds: each hands on to what does the job in the App (its home
    /// page, its navigator and its sign-ins).
    /// </summary>
    public partial class App {

        /// <summary>
        /// The showing of the start page; set once by InitializeNavigation.
        /// </summary>
        private Task StartScreenTask;

        /// <summary>
        /// Completed by InitializeNavigation once the start page has shown. Nothing in the tree
        /// creates it (nothing starts InitializeNavigation), so it stays null and
        /// WaitInitNavigation returns at once.
        /// </summary>
        private static TaskCompletionSource<bool> TaskWaitApp;

        /// <summary>
        /// The command run once the start page has shown; null until one is set.
        /// </summary>
        public ICommand NavigationReadyCommand { get; set; }

        /// <summary>
        /// Set by the one who starts processing a link; ProcessDeepLinkData clears it once the
        /// link's data was read.
        /// </summary>
        public bool IsProcessingDataFromDeepLink { get; set; }

        /// <summary>
        /// The home page: it refreshes the menu for a changed role, opens the first menu page and
        /// closes the installer page. Null before home was shown.
        /// </summary>
        private MainPage ReviewController {
            get { return GetMainPage() as MainPage; }
        }

        private ICommand GetNavigationReadyCommand() {
            return NavigationReadyCommand;
        }

        /// <summary>
        /// The App's first page: home when a signed-in user is kept, else the sign-in page
        /// (App.showFirstPages).
        /// </summary>
        private Page CreateStartPage() {
            if (AppState.Get()?.GetActiveUser() != null)
                return new MainPage();
            return new CustomNavigationPage(new WalletLoginPage());
        }

        /// <summary>
        /// Shows the page over the App's root (fromTop: over the modal page on top).
        /// </summary>
        private Task ShowStartPage(Page page, bool animated, bool fromTop) {
            return Nav.PushModalAsync(page, animated, fromTop);
        }

        /// <summary>
        /// The page whose navigation holds the modal pages: the one on top, else the root.
        /// </summary>
        private Page FindModalHostPage() {
            return MainPage.Navigation.ModalStack.LastOrDefault() ?? MainPage;
        }

        /// <summary>
        /// Closes every page over the App's root and shows its first pages again (home or sign-in).
        /// </summary>
        private Task OpenFirstPage(bool animated, object parameter) {
            GoInitialPage();
            return Task.CompletedTask;
        }

        private void UpdateStatus(string status) {
            Log.Info(TAG, status);
        }

        /// <summary>
        /// A reset-credential link: signs in to the target companies with the account its data
        /// holds (as LoginFromJson does; the App's sign-in registers no account).
        /// </summary>
        private async Task<User> ProcessResetCredentialLink(JSONObject json, bool isRegister, IList<long> targetCompanies) {
            return await Login(await CreateAccount(json), targetCompanies);
        }

        /// <summary>
        /// An activation link: signs in with the activation PIN its data holds.
        /// </summary>
        private Task<User> ProcessActivationLink(JSONObject json) {
            return LoginWithActivation(json);
        }

        /// <summary>
        /// No page or handler of the app takes a credential-acceptance link: it fails, and
        /// ProcessDeepLinkData reports it.
        /// </summary>
        private Task ProcessAcceptCredentialLink(JSONObject json) {
            throw new NotSupportedException(com.cyrodor.Access.BL.Managers.LinkType.AcceptCredential.ToString());
        }

        /// <summary>
        /// No page or handler of the app takes a credential-transfer link: it fails, and
        /// ProcessDeepLinkData reports it.
        /// </summary>
        private Task ProcessTransferCredentialLink(JSONObject json) {
            throw new NotSupportedException(com.cyrodor.Access.BL.Managers.LinkType.TransferCredential.ToString());
        }

        /// <summary>
        /// The app's translations by key; a key they lack gives null.
        /// </summary>
        private static class textResources {
            public static string getString(string key) {
                return TranslationData.ResourceManager.GetString(key, TranslationData.Culture);
            }
        }
    }
}
