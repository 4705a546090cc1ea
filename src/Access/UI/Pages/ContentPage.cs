/*
 * Base page for the app's screens. Its lifecycle template works like this: OnAppearing runs
 * doOneTime on the first appearance and doFromSecondTime on later ones, then doAppearing. Failures
 * in the lifecycle and push/pop hooks go to ExceptionHandled, which lets a subclass claim the
 * error in doBeforeExceptionHandled before falling back to doExceptionHandled and the registered
 * listener. The page also raises and dismisses the Bluetooth, NFC and low-battery prompts. The
 * Bluetooth prompt lives in a static field, so every page instance sees the same one. Toolbar
 * helpers build translated items and wrap click handlers, and PushAsync updates the application's
 * navigating-items list before pushing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Polly;
using Xamarin.Forms;
using Xamarin.Essentials;
using com.cyrodor.wallet.core.Models;
using Rg.Plugins.Popup.Pages;
using FFImageLoading.Transformations;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Plugin.Connectivity.Abstractions;
using Cyteno.Core.Extensions;
using com.cyrodor.wallet.authV2;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using Draritia.Core.UI.Pages;
using Plugin.Connectivity;
using Plugin.SimpleAudioPlayer;
using com.cyrodor.Access.TranslatorUtils.Resources;
using PhoneNumbers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Server;
using App.Access;
using AccessUtilities;
using TaskRunner = AccessUtilities.TaskRunner;
using Platform;
using AccessControl;
using com.cyrodor.wallet.sdk.lib;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class ContentPage : Draritia.Core.UI.Pages.ContentPage, IListener, GestureDetector, INavigationBar
    {
        // Below this battery level (percent) CheckBattery warns.
        const int PRIVACY_PADDING_TOP = 20;
        /// <summary>
        /// Static, so it is shared by all ContentPage instances. It is non-null while a Bluetooth
        /// prompt from showBleWarning is pending, and is cleared by the prompt's callback or when
        /// CheckBluetooth sees Bluetooth switched on.
        /// </summary>
        private static ConfirmPopupPage bluetoothAskingPopup;
        /// <summary>
        /// Per-page NFC prompt. It is cleared by its own callback or when CheckNfc(true) hides it.
        /// </summary>
        private ConfirmPopupPage nfcAskingPopup;
        /// <summary>
        /// Set for the duration of a battery alert so CheckBattery does not open a second one over
        /// it. It is reset in a finally block, so a failed alert cannot leave it stuck.
        /// </summary>
        private bool iBatteryWarningShowing;
        /// <summary>
        /// When true, doExceptionHandled shows the retry dialog for no-internet errors. It is set
        /// by the constructor or by requireInternet.
        /// </summary>
        private bool iInternetRequired;
        /// <summary>
        /// False until the first OnAppearing, which lets that call run doOneTime instead of
        /// doFromSecondTime.
        /// </summary>
        private bool iRunned;
        /// <summary>
        /// Cleared on every disappearance by doDisappearing.
        /// </summary>
        protected string iTransactionID;

        public ContentPage(bool internetRequired = false)
        {
            iInternetRequired = internetRequired;
        }

        /// <summary>
        /// Converts the pixel width to device-independent units, truncating the result. For
        /// example, 1080 px at density 2.625 gives 411.
        /// </summary>
        protected int screenWidth
        {
            get
            {
                return (int)(DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density);
            }
        }
        public bool CancelsTouchesInView { get; private set; } = false;

        public static readonly BindableProperty CustomTitleProperty = BindableProperty.Create(
            propertyName: "CustomTitle",
            returnType: typeof(string),
            declaringType: typeof(ContentPage),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay);

        public string CustomTitle
        {
            get { return (string)GetValue(CustomTitleProperty); }
            set { SetValue(CustomTitleProperty, value); }
        }

        public static readonly BindableProperty CustomTitleColorProperty = BindableProperty.Create(
            propertyName: "CustomTitleColor",
            returnType: typeof(Color),
            declaringType: typeof(ContentPage),
            defaultValue: Color.White,
            defaultBindingMode: BindingMode.OneWay);

        public Color CustomTitleColor
        {
            get { return (Color)GetValue(CustomTitleColorProperty); }
            set { SetValue(CustomTitleColorProperty, value); }
        }

        public static readonly BindableProperty CustomTitleFontSizeProperty = BindableProperty.Create(
            propertyName: "CustomTitleFontSize",
            returnType: typeof(float),
            declaringType: typeof(ContentPage),
            defaultValue: 0f,
            defaultBindingMode: BindingMode.OneWay);

        public float CustomTitleFontSize
        {
            get { return (float)GetValue(CustomTitleFontSizeProperty); }
            set { SetValue(CustomTitleFontSizeProperty, value); }
        }

        /// <summary>
        /// Compares the root page's type with this page's type, not the instances. Any page of the
        /// same class as the root therefore gets no menu icon and no back button. Every other page
        /// gets a back button with an empty title.
        /// </summary>
        public virtual void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            if (customNavigationPage.RootPage.GetType().Equals(this.GetType()))
            {
                Draritia.Core.UI.Pages.NavigationPage.SetBarMenuIcon(customNavigationPage, null);
                Xamarin.Forms.NavigationPage.SetHasBackButton(customNavigationPage, false);
            }
            else
            {
                Xamarin.Forms.NavigationPage.SetHasBackButton(customNavigationPage, true);
                Xamarin.Forms.NavigationPage.SetBackButtonTitle(customNavigationPage, string.Empty);
            }
        }

        public bool HandleGesture { get; protected set; }

        /// <summary>
        /// Defaults to true, so pages show a back icon unless they turn it off.
        /// </summary>
        public static readonly BindableProperty HasBackIconProperty = BindableProperty.Create(
            propertyName: "HasBackIcon",
            returnType: typeof(bool),
            declaringType: typeof(ContentPage),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay);

        public bool HasBackIcon
        {
            get { return (bool)GetValue(HasBackIconProperty); }
            set { SetValue(HasBackIconProperty, value); }
        }

        public bool HasTitle { get; set; }

        public bool HasVersion { get; set; }

        public string BackButtonText { get; set; }

        //Bluetooth
        protected virtual async void BluetoothPowerChangedHandle(bool status)
        {
            // Passes no forced warning. When Bluetooth goes off, the prompt therefore appears only
            // if LeashingManager.isSupportBleAuthMode() is true.
            await CheckBluetooth(status);
        }

        //Battery
        public void CheckBattery(Reader reader)
        {
            // A null reader yields false, so nothing further happens and reader is never
            // dereferenced below.
            bool checkBattery = reader?.BatteryLevelWarning ?? false;
            if (!iBatteryWarningShowing && !ApplicationService.TestModeEnabled() && checkBattery)
            {
                // The listener is read on the calling thread and handed to RunOnMainThread along
                // with the alert work.
                var listener = ListenerRegistry.GetListener();
                ThreadUtils.RunOnMainThread(async () =>
                {
                    try
                    {
                        iBatteryWarningShowing = true;
                        var bat = reader.BatteryLevel;
                        // A value of -1 is excluded. For example, level 15 triggers the alert
                        // because 15 < 20, while level 20 does not.
                        if (bat != -1 && bat < PRIVACY_PADDING_TOP)
                        {
                            // A false result comes from the button passed as DONT_SHOW_AGAIN. That
                            // choice switches this reader's warning off and saves the change, so
                            // later CheckBattery calls return at the checkBattery test.
                            if (!await DisplayAlert(string.Empty, TranslationData.BATTERY_WARNING, TranslationData.OK, TranslationData.DONT_SHOW_AGAIN))
                            {
                                reader.BatteryLevelWarning = false;
                                await ManagerRegistry.Readers.Set(reader);
                            }
                        }
                    }
                    finally
                    {
                        iBatteryWarningShowing = false;
                    }
                }, listener);

            }
        }

        /// <summary>
        /// Returns false only in test mode. Otherwise it returns true whatever the Bluetooth state,
        /// after running the check against the live enabled flag.
        /// </summary>
        public async Task<bool> DoCheckBluetooth(bool isForceShowWarning = false)
        {
            if (ApplicationService.TestModeEnabled())
            {
                return false;
            }
            else
            {
                await CheckBluetooth(ApplicationService.IsBluetoothEnabled(), isForceShowWarning);
            }
            return true;
        }


        //bluetooth
        protected async Task CheckBluetooth(bool status, bool isForceShowWarning = false)
        {
            if (ApplicationService.TestModeEnabled())
            {
                return;
            }
            // With Bluetooth off, the prompt is shown only if the caller forces it or BLE
            // authentication mode is supported.
            if (!status)
            {
                if (isForceShowWarning || LeashingManager.isSupportBleAuthMode())
                {
                    await showBleWarning();
                }
            }
            else
            {
                // With Bluetooth on, an open prompt is hidden and the shared field cleared, so the
                // next outage can raise a fresh prompt.
                if (bluetoothAskingPopup != null)
                {
                    await bluetoothAskingPopup.Hide();
                    SetBluetoothAskingPopup(null);
                }
            }
        }

        protected async Task showBleWarning()
        {
            // Returns early if a prompt already exists on any page, which prevents stacked
            // Bluetooth prompts.
            if (bluetoothAskingPopup != null)
            {
                return;
            }
            // Whichever button is chosen, the callback clears the shared field. On accept, iOS
            // opens the phone settings, while other platforms request Bluetooth directly.
            SetBluetoothAskingPopup(Loading.CreateConfirmPopupPage(string.Empty,
                                                                   Translate(TranslationData.BLUETOOTH_WARNING),
                                                                   Translate(TranslationData.SETTINGS),
                                                                   Translate(TranslationData.LATER),
                                                                   Color.Gray,
                                                                   (sender, result) =>
                                                                   {
                                                                       if (result.isAccepted())
                                                                       {
                                                                           if (Device.RuntimePlatform == Device.iOS)
                                                                           {
                                                                               ApplicationService.GoPhoneSetting();
                                                                           }
                                                                           else
                                                                           {
                                                                               ApplicationService.RequestBluetooth();
                                                                           }
                                                                       }
                                                                       SetBluetoothAskingPopup(null);
                                                                   },
                                                                   false, false, true, "ic_ble.png", null, "", false, true));
            // The prompt is shown only when creation stored a non-null popup.
            if (bluetoothAskingPopup != null)
            {
                await bluetoothAskingPopup.Show();
            }
        }

        /// <summary>
        /// Single setter for the static field, used by both the prompt callback and CheckBluetooth.
        /// </summary>
        private static void SetBluetoothAskingPopup(ConfirmPopupPage value)
        {
            bluetoothAskingPopup = value;
        }

        /// <summary>
        /// Whether the shared prompt to turn Bluetooth on is open (BleController.IsTurnOnPageShown).
        /// </summary>
        public static bool IsBluetoothAskingPopupShown()
        {
            return bluetoothAskingPopup != null;
        }

        /// <summary>
        /// Guard chain: test mode, pages other than WalletPage, devices without NFC support and iOS
        /// all return early. Only then is the live NFC state read from the DesFire auth manager and
        /// passed to the overload.
        /// </summary>
        public async Task CheckNfc()
        {
            if (ApplicationService.TestModeEnabled())
            {
                return;
            }

            if (!(this is WalletPage))
            {
                return;
            }

            if (!ApplicationService.IsSupportNfc())
            {
                return;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                return;
            }

            var status = AuthEngineRegistry.get<IAuthV2DesfireManager>().isNfcEnabled();
            await CheckNfc(status);
        }

        /// <summary>
        /// Called directly, this overload skips the test-mode, NFC-support and iOS guards. It still
        /// requires a WalletPage and at least one stored DesFire entry.
        /// </summary>
        public async Task CheckNfc(bool status)
        {
            if (!(this is WalletPage))
            {
                return;
            }
            if (!ManagerRegistry.DesFire.GetAll().Any())
            {
                return;
            }
            if (!status)
            {
                // A new prompt is created when none exists or the previous one is no longer shown,
                // which replaces a stale reference instead of stacking prompts.
                if (nfcAskingPopup == null || !nfcAskingPopup.isShown)
                {
                    nfcAskingPopup = Loading.CreateConfirmPopupPage(string.Empty,
                                                                    Translate(TranslationData.NFC_WARNING),
                                                                    Translate(TranslationData.SETTINGS),
                                                                    Translate(TranslationData.LATER),
                                                                    Color.Gray,
                                                                    (sender, result) =>
                                                                    {
                                                                        if (result.isAccepted())
                                                                        {
                                                                            ApplicationService.RequestNfc();
                                                                        }
                                                                        // Cleared on either button so a later
                                                                        // CheckNfc(false) can prompt again.
                                                                        nfcAskingPopup = null;
                                                                    },
                                                                    false, false, true, "ic_nfc.png", null, "", false, true);
                    await nfcAskingPopup.Show();
                }

            }
            else
            {
                // NFC turned on while the prompt is open hides the prompt and forgets it.
                if (nfcAskingPopup != null)
                {
                    await nfcAskingPopup.Hide();
                    nfcAskingPopup = null;
                }
            }
        }

        /// <summary>
        /// The text goes through Translate, so callers pass a translation key. The extender runs
        /// before the item is added to ToolbarItems, letting it attach handlers or change
        /// properties first.
        /// </summary>
        protected ToolbarItem AddToolBarButton(string id, string translateKey, string icon, Action<ToolbarItem> extender = null, ToolbarItemOrder order = ToolbarItemOrder.Default, int priority = 0)
        {
            var tbitem = new ToolbarItem()
            {
                Text = Translate(translateKey),
                Icon = icon,
                Order = order,
                Priority = priority,
                AutomationId = id
            };
            if (extender != null)
            {
                extender(tbitem);
            }
            ToolbarItems.Add(tbitem);
            return tbitem;
        }

        protected ToolbarItem AddHelpTBI(Action<ToolbarItem> extender)
        {
            return AddToolBarButton("toolbaritem.help", string.Empty, "help.png", extender);
        }

        protected async Task back()
        {
            await Navigation.PopModalAsync();
        }
        protected ToolbarItem AddRefreshTBI(Action<ToolbarItem> extender, string text = null)
        {
            return AddToolBarButton("toolbaritem.refresh", text, "action_refresh.png", extender);
        }
        /// <summary>
        /// Shows a retry/cancel dialog. Retry first runs CheckRunOffline, then re-authenticates the
        /// active user. Cancel does nothing. Errors are routed through
        /// TaskRunner.RunAndHandleError.
        /// </summary>
        protected virtual async void showInternetError()
        {
            await TaskRunner.RunAndHandleError(async () =>
            {
                if (await Loading.ConfirmAsync(TranslationData.CP_NO_INTERNET, TranslationData.ALERT, TranslationData.LOGIN_ERROR_RETRY, TranslationData.CANCEL, true, false, false, true, "ic_internet.png"))
                { //retry
                    await ManagerRegistry.CheckRunOffline();
                    await ManagerRegistry.Authentication.ReAuthenticate(ManagerRegistry.Users.GetActiveUser(false), false, true);
                }
            }, null, null);
        }
        /// <summary>
        /// Does nothing without a main page. An iPad toggles the menu pane, while every other
        /// device only opens it.
        /// </summary>
        protected void showMasterDetail()
        {
            var mp = App.Instance.GetMainPage();
            if (mp == null)
            {
                return;
            }
            if (Device.Idiom == TargetIdiom.Tablet && Device.RuntimePlatform == Device.iOS)
            {
                mp.IsPresented = !mp.IsPresented;
            }
            else
            {
                mp.IsPresented = true;
            }
        }

        /// <summary>
        /// The handler variable is declared null first so the lambda can refer to itself. It
        /// detaches itself before awaiting func and reattaches in finally, so taps during a running
        /// action do not start a second run, and the item stays clickable after a failure.
        /// </summary>
        protected Action<ToolbarItem> ToolBarItemClick(Func<Task> func, string text = null)
        {
            return new Action<ToolbarItem>((item) =>
            {
                EventHandler handler = null;
                handler = Events.Bound(async (sender, e) =>
                {
                    item.Clicked -= handler;
                    try
                    {
                        await func();
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        item.Clicked += handler;
                    }
                }, this, text, true);

                // First attachment, done when the returned action is used as an AddToolBarButton
                // extender.
                item.Clicked += handler;
            });
        }

        /// <summary>
        /// Alerts go through Loading rather than the platform dialog. Title, message and button
        /// texts are all translated, so callers pass translation keys.
        /// </summary>
        public Task DisplayAlert(string title, string message, string cancel)
        {
            return Loading.AlertAsync(Translate(message), Translate(title), Translate(cancel), true, true, "ic_info.png");
        }

        /// <summary>
        /// Confirm variant. Its result is the bool from Loading.ConfirmAsync.
        /// </summary>
        public Task<bool> DisplayAlert(string title, string message, string ok, string cancel)
        {
            return Loading.ConfirmAsync(Translate(message), Translate(title), Translate(ok), Translate(cancel), Color.Gray, "ic_question_mark.png");
        }

        /// <summary>
        /// Runs the battery check for the session's current reader on the main thread. Overrides
        /// must call base to keep that check.
        /// </summary>
        protected virtual async Task doAppearing()
        {
            ThreadUtils.RunOnMainThread(async () =>
            {
                CheckBattery(SessionState.GetInstance().UsingReader);

            }, this);
        }
        /// <summary>
        /// The default false lets ExceptionHandled continue to doExceptionHandled. A subclass
        /// returns true to claim the error.
        /// </summary>
        protected virtual Task<bool> doBeforeExceptionHandled(Exception error)
        {
            return Task.FromResult(false);
        }
        protected virtual async Task doDisappearing()
        {
            iTransactionID = null;
        }
        protected virtual Task<bool> doExceptionHandled(Exception error)
        {
            // The internet dialog is shown without awaiting it. The error is then still passed to
            // the listener, whose result is returned, or false when no listener is registered.
            if (iInternetRequired && ApplicationService.CheckNoInternetException(error))
                showInternetError();
            var listener = ListenerRegistry.GetListener();
            if (listener != null)
                return listener.ExceptionHandled(error, false);
            return Task.FromResult(false);
        }
        /// <summary>
        /// Empty hooks for subclasses. doOneTime runs on the first appearance, doFromSecondTime on
        /// later ones, and doOnPopped and doOnPushed from OnPopped and OnPushed.
        /// </summary>
        protected virtual async Task doFromSecondTime()
        {
        }
        protected virtual async Task doOneTime()
        {
        }
        protected virtual void doOnPopped()
        {
        }
        protected virtual void doOnPushed()
        {
        }
        /// <summary>
        /// An exception thrown by the handlers themselves is passed to the registered listener
        /// instead of escaping this method.
        /// </summary>
        public async Task<bool> ExceptionHandled(Exception error, bool showUI = false)
        {
            try
            {
                if (await doBeforeExceptionHandled(error))
                {
                    return true;
                }
                return await doExceptionHandled(error);
            }
            catch (Exception err)
            {
                return await ListenerRegistry.GetListener().ExceptionHandled(err, false);
            }
        }

        protected void requireInternet(bool required)
        {
            iInternetRequired = required;
        }
        /// <summary>
        /// Sealed, so subclasses customize appearance only through the do* hooks. The order is:
        /// base call, then the first-time or repeat hook, then doAppearing.
        /// </summary>
        protected sealed override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                if (!iRunned)
                {
                    // Set before awaiting doOneTime, so even if doOneTime throws, the next
                    // appearance goes to doFromSecondTime rather than repeating the one-time work.
                    iRunned = true;
                    await doOneTime();
                }
                else
                {
                    await doFromSecondTime();
                }
                await doAppearing();
            }
            catch (Exception excep)
            {
                await ExceptionHandled(excep);
            }
        }
        /// <summary>
        /// Any error from doDisappearing is routed to ExceptionHandled instead of escaping the
        /// async void method.
        /// </summary>
        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                await doDisappearing();
            }
            catch (Exception excep)
            {
                await ExceptionHandled(excep);
            }
        }

        /// <summary>
        /// Wraps the synchronous hook so its exceptions reach ExceptionHandled. OnPushed below does
        /// the same.
        /// </summary>
        public virtual async void OnPopped()
        {
            try
            {
                doOnPopped();
            }
            catch (Exception error)
            {
                await ExceptionHandled(error);
            }
        }
        public virtual async void OnPushed()
        {
            try
            {
                doOnPushed();
            }
            catch (Exception error)
            {
                await ExceptionHandled(error);
            }
        }

        /// <summary>
        /// A page already in the application's navigating list is swapped for the instance
        /// popNavigatingItems returns. Otherwise the page is recorded only when the list may grow.
        /// Any exception from this bookkeeping is discarded, so the push is still attempted.
        /// </summary>
        protected new Task PushAsync(Page page)
        {
            try
            {
                if (ApplicationService.inNavigatingStack(page))
                {
                    page = (Page)ApplicationService.popNavigatingItems(page);
                }
                else
                {
                    if (ApplicationService.isNavigationStackExpandable())
                    {
                        ApplicationService.pushNavigatingItems(page);
                    }
                }

            }
            catch (Exception)
            {
            }

            return Navigation.PushAsync(page);
        }
    }
}
