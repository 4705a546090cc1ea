using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Passcode;
using com.cyrodor.wallet.core.Models;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Asks the user to prove it is them before a card's licence or PIN is shown (used by
    /// WalletCardDetailPage): when the page appears the app's passcode is asked (PasscodePage,
    /// Validate); verified runs onForwardCallback (which closes this page), anything else closes
    /// the page and runs onBackCallback.
    /// </summary>
    public class UserAuthenticationPage : Xamarin.Forms.ContentPage
    {
        private readonly Func<Task> iOnBackCallback;
        private readonly Func<Task> iOnForwardCallback;
        private bool iAsked;

        public UserAuthenticationPage(string message) : this(null, null, message)
        {
        }

        public UserAuthenticationPage(Func<Task> onBackCallback = null, Func<Task> onForwardCallback = null, string message = null)
        {
            iOnBackCallback = onBackCallback;
            iOnForwardCallback = onForwardCallback;
            Message = message;
            Content = new StackLayout
            {
                Padding = new Thickness(20),
                VerticalOptions = LayoutOptions.Center,
                Children = { new Label { Text = message, HorizontalTextAlignment = TextAlignment.Center } }
            };
        }

        public string Message { get; }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (iAsked) return;
            iAsked = true;
            await Authenticate();
        }

        /// <summary>
        /// Asks the passcode; true when the user was verified.
        /// </summary>
        public async Task<bool> Authenticate()
        {
            var passcode = new PasscodePage(PasscodeTarget.Validate);
            await PopupNavigation.Instance.PushAsync(passcode);
            var verified = await passcode.Result == Response.Verified;
            if (verified)
            {
                if (iOnForwardCallback != null) await iOnForwardCallback();
            }
            else
            {
                if (Navigation.ModalStack.Contains(this)) await Navigation.PopModalAsync();
                if (iOnBackCallback != null) await iOnBackCallback();
            }
            return verified;
        }
    }

    /// <summary>
    /// The popups of a wallet card's licence and PIN (used by WalletCardDetailPage, which shows
    /// them after the user was authenticated).
    /// </summary>
    public class PopupsUtils
    {
        public static PopupsUtils Instance { get; } = new PopupsUtils();

        /// <summary>
        /// The licence agreement of the card's building system, read from the credential.
        /// </summary>
        public async void ShowLicensePopup(WalletCardData data, UserAuthenticationPage authentication)
        {
            if (data?.Credential == null) return;
            var licenseAgreement = new LicenseAgreementPage(new List<BuildingSystem> { data.Credential.CardSystem?.BuildingSystem ?? data.Credential.BuildingServer },
                new List<BuildingAccess> { data.Credential }, true);
            await PopupNavigation.Instance.PushAsync(licenseAgreement);
        }

        /// <summary>
        /// The card's PIN, under the page's message.
        /// </summary>
        public async void ShowPinPopup(WalletCardData data, UserAuthenticationPage authentication)
        {
            if (data?.Credential == null) return;
            await Application.Current.MainPage.DisplayAlert(authentication?.Message ?? TranslationData.PIN, data.Credential.UserPin, TranslationData.OK);
        }
    }

    /// <summary>
    /// A popup that shows a view (used by WalletCardDetailPage).
    /// </summary>
    public class PopupWrapper : PopupPage
    {
        public View InnnerContent
        {
            get => Content;
            set => Content = value;
        }
    }

    /// <summary>
    /// The content of the pass removal popup (used by WalletCardDetailPage): for Apple
    /// Access passes it opens the removal list of the card (RemoveApplePassCredentialsPage)
    /// and closes the popup.
    /// </summary>
    public class RemovePassCredentialsPage : ContentView
    {
        public RemovePassCredentialsPage(long credentialId, TransportChannel transportChannel)
        {
            var remove = new Button { Text = TranslationData.REMOVE_APPLE_PASS_DESCRIPTION };
            remove.Clicked += async (sender, e) =>
            {
                var credential = await global::Platform.ManagerRegistry.BuildingAccesses.GetAsync(credentialId);
                await PopupNavigation.Instance.PopAsync();
                if (credential != null && transportChannel == TransportChannel.APPLE_ACCESS)
                {
                    await Application.Current.MainPage.Navigation.PushAsync(new RemoveApplePassCredentialsPage(credential));
                }
            };
            Content = new StackLayout { Padding = new Thickness(20), BackgroundColor = Color.White, VerticalOptions = LayoutOptions.Center, Children = { remove } };
        }
    }
}
