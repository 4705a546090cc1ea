/*
 * A Xamarin.Forms view for one wallet card's details, exposing bindable commands for viewing the
 * license and PIN, tapping the transport channel, exporting to Apple Access and explaining why
 * export is unavailable. The constructor creates every command, and OnBindingContextChanged
 * captures the WalletCardItemDetailViewModel that the handlers read CardData from. License and PIN
 * viewing both push a UserAuthenticationPage modal whose forward callback pops it, waits 200 ms
 * and then shows the matching popup. Export either hands off to AppleAccessUIHelper or shows a
 * status alert whose alternate choice opens the remove-pass popup. The export and status paths
 * dereference the view model directly, so a view model must be bound before those commands run.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;

using com.cyrodor.wallet.core.Models;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.Access.UI.Pages.HomePage;
using com.cyrodor.Access.CyroDor;
using com.cyrodor.Access.UI.Pages.HomePage.AppleAccess;
using com.cyrodor.Access.CoreUtils;


namespace com.cyrodor.Access.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletCardDetailPage : ContentView
    {
        /// <summary>
        /// Assigned once in the constructor to the class name.
        /// </summary>
        private readonly string TAG;
        /// <summary>
        /// Stays null until a WalletCardItemDetailViewModel is bound. The license, PIN and
        /// transport commands read CardData through ?. and can pass null, while the Apple Wallet
        /// paths dereference it directly.
        /// </summary>
        private WalletCardItemDetailViewModel iWalletCardPageViewModel;
        /// <summary>
        /// Passed as the event argument to the export command's handler, but exportToAppleAccess
        /// re-checks CardData.isEnableExternalWallet() itself rather than reading this value.
        /// </summary>
        private CustomEventArgs appleAccessBtnEventArg;
        #region Public Properties
        /// <summary>
        /// Every bindable property below follows the same pattern: a static BindableProperty
        /// registration plus a CLR wrapper that calls SetValue and GetValue. This one defaults to
        /// an empty string.
        /// </summary>
        public static readonly BindableProperty PageTitleProperty =
            BindableProperty.Create(
                propertyName: nameof(PageTitle),
                returnType: typeof(string),
                declaringType: typeof(WalletCardDetailPage),
                defaultValue: string.Empty);

        public string PageTitle
        {
            set { SetValue(PageTitleProperty, value); }
            get { return GetValue(PageTitleProperty) as string; }
        }

        public static readonly BindableProperty AddCredentialToExternalCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(AddCredentialToExternalCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WalletCardDetailPage),
                defaultValue: default(ICommand));

        public ICommand AddCredentialToExternalCommand
        {
            set { SetValue(AddCredentialToExternalCommandProperty, value); }
            get { return GetValue(AddCredentialToExternalCommandProperty) as ICommand; }
        }

        public static readonly BindableProperty OnExportAppleAccessCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(OnExportAppleAccessCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WalletCardDetailPage),
                defaultValue: default(ICommand));

        public ICommand OnExportAppleAccessCommand
        {
            set { SetValue(OnExportAppleAccessCommandProperty, value); }
            get { return GetValue(OnExportAppleAccessCommandProperty) as ICommand; }
        }

        public static readonly BindableProperty OnReasonsToDisableAppleWalletCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(OnReasonsToDisableAppleWalletCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WalletCardDetailPage),
                defaultValue: default(ICommand));

        public ICommand OnReasonsToDisableAppleWalletCommand
        {
            set { SetValue(OnReasonsToDisableAppleWalletCommandProperty, value); }
            get { return GetValue(OnReasonsToDisableAppleWalletCommandProperty) as ICommand; }
        }

        public static readonly BindableProperty PinCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(PinCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WalletCardDetailPage),
                defaultValue: default(ICommand));

        public ICommand PinCommand
        {
            set { SetValue(PinCommandProperty, value); }
            get { return GetValue(PinCommandProperty) as ICommand; }
        }

        public static readonly BindableProperty LicenseCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(LicenseCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WalletCardDetailPage),
                defaultValue: default(ICommand));

        public ICommand LicenseCommand
        {
            set { SetValue(LicenseCommandProperty, value); }
            get { return GetValue(LicenseCommandProperty) as ICommand; }
        }

        /// <summary>
        /// The registered name is nameof(OnTransportChannelTapped), not the field's name, so
        /// bindings and property-change notifications use "OnTransportChannelTapped".
        /// </summary>
        public static readonly BindableProperty TransportChannelProperty =
            BindableProperty.Create(
                propertyName: nameof(OnTransportChannelTapped),
                returnType: typeof(ICommand),
                declaringType: typeof(WalletCardDetailPage),
                defaultValue: default(ICommand));

        public ICommand OnTransportChannelTapped
        {
            set { SetValue(TransportChannelProperty, value); }
            get { return GetValue(TransportChannelProperty) as ICommand; }
        }

        #endregion

        /// <summary>
        /// The commands are assigned after InitializeComponent. Each wraps its handler in
        /// Events.Bound, or BoundOnNewTask for export, and invokes the result immediately with the
        /// command parameter as sender.
        /// </summary>
        public WalletCardDetailPage()
        {
            TAG = nameof(WalletCardDetailPage);

            NavigationPage.SetHasNavigationBar(this, false);
            BackgroundColor = CyroDor.Color.GreyBackground;

            InitializeComponent();

            OnExportAppleAccessCommand = new Command((sender) =>
            {
                // appleAccessBtnEventArg is set only in OnBindingContextChanged, so it is null
                // until a WalletCardItemDetailViewModel is bound. The export runs on a new task.
                Events.BoundOnNewTask(async (s, ev) => { await exportToAppleAccess().ConfigureAwait(false); })(sender: sender, e: appleAccessBtnEventArg);
            });
            OnReasonsToDisableAppleWalletCommand = new Command((sender) =>
            {
                // No null guard here: showAppleWalletBtnStatus reads iWalletCardPageViewModel
                // directly.
                Events.Bound(async (s, ev) => { await showAppleWalletBtnStatus(); }).Invoke(sender, EventArgs.Empty);
            });
            LicenseCommand = new Command((sender) =>
            {
                // If no view model is bound, null CardData flows on to onViewLicensePressed, which
                // forwards it to ShowLicensePopup unchecked.
                Events.Bound(async (s, ev) => { await onViewLicensePressed(iWalletCardPageViewModel?.CardData); }).Invoke(sender, EventArgs.Empty);
            });
            PinCommand = new Command((sender) =>
            {
                // The lambda is async but contains no await, so onViewPinPressed runs
                // synchronously inside the bound wrapper.
                Events.Bound(async (s, ev) => { onViewPinPressed(iWalletCardPageViewModel?.CardData); }).Invoke(sender, EventArgs.Empty);
            });
            OnTransportChannelTapped = new Command((sender) =>
            {
                Events.Bound(async (s, ev) => { onTransportChannelPressed(iWalletCardPageViewModel?.CardData); }).Invoke(sender, EventArgs.Empty);
            });

            Padding = new Thickness(0);
        }

        /// <summary>
        /// Only a WalletCardItemDetailViewModel replaces the captured state. Any other context,
        /// including null, leaves the previous view model and event args in place.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is WalletCardItemDetailViewModel)
            {
                iWalletCardPageViewModel = (WalletCardItemDetailViewModel)BindingContext;
                // Rebuilt on every qualifying rebind, so the export arguments follow the latest
                // view model.
                appleAccessBtnEventArg = new CustomEventArgs
                {
                    onCustomStatusForSender = iWalletCardPageViewModel.isEnableExternalWallet
                };
            }
        }

        #region LICENSES AND CREDENTIALS
        /// <summary>
        /// The user must pass the authentication modal before the license is shown. The back
        /// callback does nothing. The forward callback closes the modal and opens the license
        /// popup.
        /// </summary>
        private async Task onViewLicensePressed(WalletCardData data)
        {
                await Navigation.PushModalAsync(new UserAuthenticationPage(
                    onBackCallback: backCB,
                    onForwardCallback: forceFaceIdCB,
                    message: TranslationData.KEYCHAIN_ACCESS_LICENSE_DETAIL
                    ));

            Task backCB()
            {
                return Task.CompletedTask;
            }

            async Task forceFaceIdCB()
            {
                // The modal is popped without animation and 200 ms pass before ShowLicensePopup
                // runs, which receives a fresh UserAuthenticationPage built with the same message
                // key.
                await Navigation.PopModalAsync(animated: false);
                await Task.Delay(TimeSpan.FromMilliseconds(200));
                PopupsUtils.Instance.ShowLicensePopup(data, new UserAuthenticationPage(TranslationData.KEYCHAIN_ACCESS_LICENSE_DETAIL));
            }
        }

        /// <summary>
        /// Guards onViewPinPressed against re-entry. It is set before the bound work starts, and
        /// cleared in the finally block and in the back callback.
        /// </summary>
        private bool isShowingOtherPage = false;
        private void onViewPinPressed(WalletCardData data)
        {
            // A call made while the flag is set returns without doing anything.
            if (isShowingOtherPage)
            {
                return;
            }
            // Null data skips everything, including setting the flag.
            if (data != null)
            {
                try
                {
                    isShowingOtherPage = true;
                    Events.Bound(async () =>
                    {
                        Navigation.PushModalAsync(new UserAuthenticationPage(
                            onBackCallback: backCB,
                            onForwardCallback: forceFaceIdCB,
                            message: TranslationData.KEYCHAIN_ACCESS_VIEW_PIN
                        ));

                        // Backing out of the authentication modal clears the guard so that the PIN
                        // can be requested again.
                        Task backCB()
                        {
                            isShowingOtherPage = false;
                            return Task.CompletedTask;
                        }

                        // Same sequence as the license flow: non-animated pop, 200 ms delay, then
                        // the PIN popup with a new UserAuthenticationPage.
                        async Task forceFaceIdCB()
                        {
                            await Navigation.PopModalAsync(animated: false);
                            await Task.Delay(TimeSpan.FromMilliseconds(200));
                            PopupsUtils.Instance.ShowPinPopup(data, new UserAuthenticationPage(TranslationData.KEYCHAIN_ACCESS_VIEW_PIN));
                        }
                    });
                }
                finally
                {
                    isShowingOtherPage = false;
                }
            }
        }

        /// <summary>
        /// Only the first reported status is shown. An empty list yields
        /// default(AppleWalletStatus), which enters the switch like any other value.
        /// </summary>
        private async Task showAppleWalletBtnStatus()
        {
            AppleWalletStatus reason = iWalletCardPageViewModel.getAppleWalletExportingStatus().FirstOrDefault();

            await showAppleWalletStatus(reason);
        }

        /// <summary>
        /// Maps a status to an icon and a translated message. Apple Access cases use
        /// ic_apple_wallet.png and VAS cases use ic_apple_vas.png. Unlisted values fall to default
        /// with an empty icon and an empty message, yet the alert is still shown.
        /// </summary>
        private async Task showAppleWalletStatus(AppleWalletStatus reason)
        {
            String imagePath;
            String message;
            switch (reason)
            {
                case AppleWalletStatus.WALLET_SETTING_NOT_ENABLE:
                    imagePath = "ic_apple_wallet.png";
                    message = TranslationData.WALLET_SETTING_NOT_ENABLE;
                    break;

                // CREDENTIAL_VAS_INVALID below reuses this same message text and differs only in
                // icon; the LICENSE pair behaves the same way.
                case AppleWalletStatus.CREDENTIAL_APPLE_ACCESS_INVALID:
                    imagePath = "ic_apple_wallet.png";
                    message = TranslationData.CREDENTIAL_APPLE_WALLET_INVALID;
                    break;

                case AppleWalletStatus.LICENSE_APPLE_ACCESS_INVALID:
                    imagePath = "ic_apple_wallet.png";
                    message = TranslationData.LICENSE_APPLE_WALLET_INVALID;
                    break;

                case AppleWalletStatus.CREDENTIAL_VAS_INVALID:
                    imagePath = "ic_apple_vas.png";
                    message = TranslationData.CREDENTIAL_APPLE_WALLET_INVALID;
                    break;
                case AppleWalletStatus.LICENSE_VAS_INVALID:
                    imagePath = "ic_apple_vas.png";
                    message = TranslationData.LICENSE_APPLE_WALLET_INVALID;
                    break;


                // The linked user ID is appended only when present. With ID "u1" the message
                // becomes APPLE_ACCESS_PASS_ALEADY_USED + " " + BY_APPLE_ACCESS_USER_ID_LINKED
                // formatted with "u1" + "."; with a null or empty ID it is just the base text +
                // ".".
                case AppleWalletStatus.ALREADY_USED:
                    imagePath = "ic_apple_wallet.png";
                    string appleAccessUserIdLinked =  iWalletCardPageViewModel?.CardData?.Credential?.AppleWalletInformation?.AppleAccessUserIdLinked;
                    String userIdInfoText = string.IsNullOrEmpty(appleAccessUserIdLinked) ? String.Empty : " " + string.Format(TranslationData.BY_APPLE_ACCESS_USER_ID_LINKED, appleAccessUserIdLinked);
                    message = TranslationData.APPLE_ACCESS_PASS_ALEADY_USED + userIdInfoText + ".";
                    break;
                case AppleWalletStatus.DISABLE_AFTER_EXPORTING:
                    imagePath = "ic_apple_wallet.png";
                    message = TranslationData.DISABLE_APPLE_ACCESS_AFTER_EXPORTING;
                    break;

                case AppleWalletStatus.NOT_SUPPORT_APPLE_ACCESS:
                    imagePath = "ic_apple_wallet.png";
                    message = TranslationData.NOT_SUPPORT_APPLE_ACCESS;
                    break;
                case AppleWalletStatus.OVER_LIMIT_DEVICE:
                    imagePath = "ic_apple_wallet.png";
                    message = TranslationData.APPLE_ACCESS_OVER_LIMIT_DEVICE;
                    break;
                case AppleWalletStatus.APPLE_ACCESS_LICENSE_AGREEMENT_INVALID:
                    imagePath = "ic_apple_wallet.png";
                    message = TranslationData.APPLE_ACCESS_LICENSE_AGREEMENT_INVALID;
                    break;


                case AppleWalletStatus.NOT_SUPPORT_APPLE_VAS:
                    imagePath = "ic_apple_vas.png";
                    message = TranslationData.NOT_SUPPORT_APPLE_VAS;
                    break;
                case AppleWalletStatus.VISUAL_TEMPLATE_NOT_EXISTED:
                    imagePath = "ic_apple_vas.png";
                    message = TranslationData.VISUAL_TEMPLATE_NOT_EXISTED;
                    break;
                default:
                    imagePath = "";
                    message = "";
                    break;
            }
            // The alert gets INFORMATION as its title, OK and REMOVE_APPLE_PASS_HEADER as its two
            // button labels, blue text and the chosen icon.
            var title = TranslationData.INFORMATION;
            var okBtnText = TranslationData.OK;
            var infoTitle = title;
            var infoMessage = okBtnText;
            var removeWalletPassBtnTitle = TranslationData.REMOVE_APPLE_PASS_HEADER;
            var showRemovePass = await Loading.GenericAlertAsync(message, infoTitle, infoMessage, removeWalletPassBtnTitle, CyroDor.Color.BlueText, imagePath);
            // A false result from the alert opens the remove-pass popup; a true result ends the
            // method.
            if (!showRemovePass)
            {
                await openRemoveApplePassCredentialsPage();
            }
        }

        /// <summary>
        /// Checks CardData.isEnableExternalWallet() at call time. If it is enabled, the export
        /// runs; otherwise the first exporting status is explained through the same alert used by
        /// the status command. A view model must already be bound.
        /// </summary>
        public async Task exportToAppleAccess()
        {
            if (iWalletCardPageViewModel.CardData.isEnableExternalWallet())
            {
                await runAppleAccess();
            }
            else
            {
                AppleWalletStatus appleWalletStatus = iWalletCardPageViewModel.getAppleWalletExportingStatus().FirstOrDefault();
                await showAppleWalletStatus(appleWalletStatus);
            }
        }

        /// <summary>
        /// If the VAS pass for this card ID is already installed, or IsCreatedSuccessful reports
        /// success, the stored file is added with null callbacks. Otherwise RefreshPass is awaited
        /// for the same ID. The || stops IsCreatedSuccessful from being awaited when didInstall is
        /// true.
        /// </summary>
        private async Task runAppleVas()
        {
            if (AppleVasServiceHelper.didInstall(iWalletCardPageViewModel.CardData.ID) ||
                await AppleVasServiceHelper.IsCreatedSuccessful(iWalletCardPageViewModel.CardData.ID))
            {
                var appleVasFile = AppleVasServiceHelper.getAppleVasFile(iWalletCardPageViewModel.CardData.ID);
                IosAppleVasService.addCredentialAppleVas(appleVasFile, null, null);

            }
            else
            {
                        await RefreshPass(iWalletCardPageViewModel.CardData.ID);
            }
        }

        /// <summary>
        /// The card ID and openRemoveApplePassCredentialsPage go to the helper, so the helper can
        /// open the same remove-pass popup that the status alert uses.
        /// </summary>
        private async Task runAppleAccess()
        {
            await AppleAccessUIHelper.runAppleAccess(iWalletCardPageViewModel.CardData.ID, openRemoveApplePassCredentialsPage);
        }

        /// <summary>
        /// Builds the removal view from the card ID and its credential profile's transport channel,
        /// wraps it in a PopupWrapper and pushes it onto the Rg.Plugins.Popup stack. CardData and
        /// CredentialProfile must be non-null.
        /// </summary>
        private async Task openRemoveApplePassCredentialsPage()
        {
            var transportChannelType = iWalletCardPageViewModel.CardData.CredentialProfile.TransportChannel;
            var content = new RemovePassCredentialsPage(iWalletCardPageViewModel.CardData.ID, transportChannelType);
            var rootPopupPage = new PopupWrapper()
            {
                InnnerContent = content
            };
            await PopupNavigation.Instance.PushAsync(rootPopupPage);
        }
        #endregion

    }
}
