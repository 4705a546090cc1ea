/*
 * Wires the card detail view's commands to handlers that show popups and dialogs for one wallet
 * card: the license agreement, why Apple Wallet can't be added, and the PIN options. Each command
 * wraps its handler with Events.Bound or Events.BoundOnNewTask and reads the card from
 * iWalletCardPageViewModel only when it fires. A null view model or card then gives an early
 * return or a skipped call. Both license flows share the isShowingOtherPage flag, which is set
 * before a popup is pushed and cleared in a finally block, so a tap made while a popup is open
 * does nothing. After the popup closes, an accepted result syncs the card data, and the view
 * model's dismiss callback is given the result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.wallet.core.Models;
using com.cyrodor.wallet.authV2;
using TD = com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Interaction logic for WalletCardDetailPage.xaml
    /// </summary>
    public partial class WalletCardDetailPage : ContentView
    {
        /// <summary>
        /// Bindable properties are created two-way with a null default, so the hosting page can
        /// both read and replace each command.
        /// </summary>
        public static readonly BindableProperty PageTitleProperty =
            BindableProperty.Create("PageTitle", typeof(string), typeof(WalletCardDetailPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty AddCredentialToExternalCommandProperty =
          BindableProperty.Create("AddCredentialToExternalCommand", typeof(ICommand), typeof(WalletCardDetailPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty OnExportAppleAccessCommandProperty =
          BindableProperty.Create("OnExportAppleAccessCommand", typeof(ICommand), typeof(WalletCardDetailPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty OnReasonsToDisableAppleWalletCommandProperty =
          BindableProperty.Create("OnReasonsToDisableAppleWalletCommand", typeof(ICommand), typeof(WalletCardDetailPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty PinCommandProperty =
          BindableProperty.Create("PinCommand", typeof(ICommand), typeof(WalletCardDetailPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty LicenseCommandProperty =
          BindableProperty.Create("LicenseCommand", typeof(ICommand), typeof(WalletCardDetailPage), null, BindingMode.TwoWay);

        /// <summary>
        /// Registered under the name OnTransportChannelTapped, the property the constructor
        /// assigns.
        /// </summary>
        public static readonly BindableProperty TransportChannelProperty =
          BindableProperty.Create("OnTransportChannelTapped", typeof(ICommand), typeof(WalletCardDetailPage), null, BindingMode.TwoWay);

        public WalletCardDetailPage()
        {
            InitializeComponent();

            // The export handler runs through BoundOnNewTask, and ConfigureAwait(false) means its
            // continuation need not resume on the calling context.
            OnExportAppleAccessCommand = new Command(sender => Events.BoundOnNewTask(async (s, ev) => await exportToAppleAccess().ConfigureAwait(false), null, null, true).Invoke(sender, appleAccessBtnEventArg));
            OnReasonsToDisableAppleWalletCommand = new Command(sender => Events.Bound(async (s, ev) => await showAppleWalletBtnStatus(), null, null, true).Invoke(sender, EventArgs.Empty));

            // The card is read each time the command fires, not when the view is built, so a card
            // bound later is still used.
            LicenseCommand = new Command(sender => Events.Bound(async (s, ev) => await onViewLicensePressed(iWalletCardPageViewModel?.CardData), null, null, true).Invoke(sender, EventArgs.Empty));
            // onViewPinPressed is synchronous; it only opens the action sheet and returns.
            PinCommand = new Command(sender => Events.Bound(async (s, ev) => onViewPinPressed(iWalletCardPageViewModel?.CardData), null, null, true).Invoke(sender, EventArgs.Empty));
            OnTransportChannelTapped = new Command(sender => Events.Bound(async (s, ev) => onTransportChannelPressed(iWalletCardPageViewModel?.CardData), null, null, true).Invoke(sender, EventArgs.Empty));

        }

        class CustomEventArgs : EventArgs { }

        //Export key cards to Apple wallet and Apple access
        private async Task exportToAppleAccess()
        {
            try
            {
                // Guard against re-entry: a second tap while the license popup is open returns
                // without pushing another one.
                if (isShowingOtherPage) return;
                var data = iWalletCardPageViewModel?.CardData;
                if (data == null) return;

                // The flag is set before the push, so taps made while the popup is loading are
                // also ignored.
                isShowingOtherPage = true;
                var licenseAgreement = new LicenseAgreementPage(
                    new List<BuildingSystem> { data.Credential.CardSystem.BuildingSystem },
                    new List<BuildingAccess> { data.Credential }, true);
                await Loading.RunAsyncWithLoadingText(async () => await PopupNavigation.Instance.PushAsync(licenseAgreement));
                // Result completes with a bool once the popup is closed, true when the agreement
                // was accepted.
                var result = await licenseAgreement.Result;
                await Loading.RunAsyncWithLoadingText(async () => await Task.CompletedTask);

                // Card data is synced only after acceptance; a declined agreement leaves it
                // unchanged.
                if (result)
                {
                    await (iWalletCardPageViewModel?.CardData?.SyncData());
                }

                // The dismiss callback gets the result whether it is true or false, unlike
                // onViewLicensePressed, which calls it only on acceptance.
                iWalletCardPageViewModel?.OnLicenseAgreementDismiss?.Invoke(result).RunWithLoadingText(abortOnCancel: true, onAbort: (() => new System.Threading.CancellationTokenSource().Cancel()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs even when an exception is thrown, so the view never stays locked against
                // showing popups.
                isShowingOtherPage = false;
            }
        }

        // call an Alert to explain reasons why Apple Wallet is disable
        private async Task showAppleWalletBtnStatus()
        {
            // VAS access is checked before plain Apple access, so a card that allows both shows
            // only the VAS toast.
            if (iWalletCardPageViewModel?.CardData.MayAccessViaAppleVAS == true)
            {
                await Toast.ShortAlert(TD.APPLE_VAS_STATUS_CAN_ADD);
            }
            else if (iWalletCardPageViewModel?.CardData.CanAccessViaApple == true)
            {
                await Toast.ShortAlert(TD.APPLE_WALLET_STATUS_CAN_ADD);
            }
            else
            {
                // Every reason line is a "-  " item ending in a newline after a leading blank
                // line. For a disabled, expired card the text is newline, the disabled-credential
                // line, then the expiry line.
                string message = $"{Environment.NewLine}";
                // The wallet-disabled reason and the VAS reason exclude each other, so at most one
                // of them is listed.
                if (iWalletCardPageViewModel?.CardData.IsViaWalletDisabled == true)
                {
                    message += $"-  {TD.APPLE_WALLET_STATUS_CANT_ADD}{Environment.NewLine}";
                }
                else if (iWalletCardPageViewModel?.CardData.MayAccessViaAppleVAS == false)
                {
                    message += $"-  {TD.APPLE_VAS_STATUS_CANT_ADD}{Environment.NewLine}";
                }
                // These three checks are independent, so one card can list several reasons at
                // once.
                if (iWalletCardPageViewModel?.CardData.Enabled == false)
                {
                    message += $"-  {TD.APPLE_WALLET_STATUS_CREDENTIAL_DISABLE}{Environment.NewLine}";
                }
                if (iWalletCardPageViewModel?.CardData.IsExpired == true)
                {
                    message += $"-  {TD.APPLE_WALLET_STATUS_CREDENTIAL_EXPIRY}{Environment.NewLine}";
                }
                if (iWalletCardPageViewModel?.CardData.IsPendingStart == true)
                {
                    message += $"-  {TD.APPLE_WALLET_STATUS_CREDENTIAL_PENDING}{Environment.NewLine}";
                }
                await Loading.AlertAsync(message, TD.WHY_CANT_ADD_APPLE_WALLET, TD.OK, false, true);
            }
        }

        //Display license and PIN on screen
        private async Task onViewLicensePressed(WalletCardData data)
        {
            // Both guards come before the try block, so a skipped call does not clear a flag that
            // another flow set.
            if (isShowingOtherPage) return;
            if (data == null) return;
            try
            {
                isShowingOtherPage = true;
                var licenseAgreement = new LicenseAgreementPage(new List<BuildingSystem> { data.Credential.CardSystem.BuildingSystem },
                    new List<BuildingAccess> { data.Credential }, isViewingLicense: true);
                // Unlike the export flow, the license is opened with isViewingLicense set and the
                // push is animated.
                await Loading.RunAsyncWithLoadingText(async () => await PopupNavigation.Instance.PushAsync(licenseAgreement, true));
                var result = await licenseAgreement.Result;
                await Loading.RunAsyncWithLoadingText(async () => await Task.CompletedTask);

                if (result)
                {
                    // Sync and the dismiss callback both run only on acceptance, and the callback
                    // is awaited here.
                    await (iWalletCardPageViewModel?.CardData?.SyncData());
                    await iWalletCardPageViewModel?.OnLicenseAgreementDismiss?.Invoke(result).RunWithLoadingText(abortOnCancel: true, onAbort: (() => new System.Threading.CancellationTokenSource().Cancel()));
                }
            }
            finally
            {
                isShowingOtherPage = false;
            }
        }
        private void onViewPinPressed(WalletCardData data)
        {
            if (isShowingOtherPage) return; // Without this flag, screen will show "Loading ..." in the loop
            // This token source goes only to ChangePin, which the first option calls.
            var cts = new System.Threading.CancellationTokenSource();
            // The credential is captured once and shared by all three options, so they act on the
            // card shown when the sheet opened.
            var credential = data.Credential;
            var options = new List<ActionSheetOption>
            {
                new ActionSheetOption(TD.PIN_SETUP_NEW, async () =>
                    {
                        // The loading text is shown while the PIN is generated and hidden after
                        // ChangePin finishes.
                        iWalletCardPageViewModel?.LoadingText.SignalAppear(TD.GENERATING_PIN);
                        await iWalletCardPageViewModel?.ChangePin(credential.ID, 0, cts.Token, true);
                        iWalletCardPageViewModel?.LoadingText.SignalAppear(TD.GENERATING_PIN, false);
                    })// call change PIN
                ,
                new ActionSheetOption(TD.PIN_SETUP_SHOW_PIN, async () =>
                    {
                        // The PIN is read again from the building access manager by credential ID,
                        // and becomes empty when the record or its PIN is missing.
                        var userPin = ManagerFactory.GetBuildingAccessManager().Get(credential.ID)?.UserPin ?? string.Empty;
                       
                        // An empty PIN gives a warning toast instead of an alert showing the PIN.
                        if (string.IsNullOrEmpty(userPin))
                           await Toast.Warning(TD.WARNING, TD.PIN_SETUP_NOT_EXISTED);
                        else
                           await Loading.AlertAsync(userPin, TD.PIN, TD.OK,isError: false,messageIsTranslationKey: true,imageName: "ic_info.png");
                    })
                ,
                new ActionSheetOption(TD.PIN_SETUP_REQUEST_OTP_PIN, async () =>
                {
                    // Same show, await and hide pattern as PIN generation, around opening the OTP
                    // viewer for this credential.
                    iWalletCardPageViewModel?.LoadingText.SignalAppear(TD.LOADING_DOT_3);
                    await iWalletCardPageViewModel?.OTPViewer.OpenAsync(credential);
                    iWalletCardPageViewModel?.LoadingText.SignalAppear(TD.LOADING_DOT_3, false);
                })// open OTPPage
               
            };
            var config = new ActionSheetConfig()
            {
                Cancel = new ActionSheetOption(TD.CANCEL),
                Options = options
            };
            // The sheet is shown and this method returns at once; the chosen option's action runs
            // later, when the user taps it.
            UserDialogs.Instance.ActionSheet(config);
        }
    }
}
