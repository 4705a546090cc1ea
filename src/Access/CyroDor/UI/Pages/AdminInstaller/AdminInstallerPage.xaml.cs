/*
 * Drives the installer screen that lists readers and starts per-reader flows: the service page,
 * firmware update, parameter configuration and, for sensor-support users, a reader information
 * page opened when a reader is detected in touch mode. Each flow marks the scenario busy, enters
 * configuration mode through a start callback (startConfig also halts the refresh timer), works
 * behind cancellable loading dialogs, pushes a modal page and awaits its Result, then runs a stop
 * callback from a finally block. A static cache keyed by "Name-Serial" holds readers whose
 * hardware was already read; updateFirmware and ConfigReader share it, and a refresh empties it.
 * The view model comes from the binding context. Menu visibility and slot bounds follow the active
 * user's permissions and are recomputed on every appearance.
 */
using Force.DeepCloner;
using Draritia.Core.UI.Pages;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Controls.AdminInstaller;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration;
using com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Card;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ReaderModel = com.cyrodor.Access.Models.Reader;
using Device = Xamarin.Forms.Device;
using EventType = com.cyrodor.Access.Models.Events.EventType;
using CardType = com.cyrodor.wallet.authV2.Models.Card.CardType;
using com.cyrodor.Access.UI;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class AdminInstallerPage : ContentPageAsync<String>
    {
        private const string TAG = nameof(AdminInstallerPage);
        /// <summary>
        /// Static, so cached readers outlive this page instance and are shared by the static
        /// updateFirmware and ConfigReader flows; TbiRefresh_Clicked is the only place here that
        /// clears it.
        /// </summary>
        private static UtilityCaching<string, ReaderModel> sensorForFwUpdatingCaching = new UtilityCaching<string, ReaderModel>(200);

        /// <summary>
        /// The three bounds properties give each menu button its slot; every setter raises change
        /// notification so bound views pick up the new slot when layoutMenu or doOneTime reassigns
        /// it.
        /// </summary>
        public Rectangle ConfigMenuBounds
        {
            get => configMenuBounds;
            set
            {
                this.configMenuBounds = value;
                OnPropertyChanged(nameof(ConfigMenuBounds));
            }
        }

        public Rectangle UpdateMenuBounds
        {
            get => updateMenuBounds;
            set
            {
                this.updateMenuBounds = value;
                OnPropertyChanged(nameof(UpdateMenuBounds));
            }
        }

        public Rectangle ServicesMenuBound
        {
            get => servicesMenuBound;
            set
            {
                this.servicesMenuBound = value;
                OnPropertyChanged(nameof(ServicesMenuBound));
            }
        }


        public bool IsShowUpdate
        {
            get => isShowUpdate;
            set
            {
                this.isShowUpdate = value;
                OnPropertyChanged(nameof(IsShowUpdate));
            }
        }

        public bool IsShowConfig
        {
            get => isShowConfig;
            set
            {
                this.isShowConfig = value;
                OnPropertyChanged(nameof(IsShowConfig));
            }
        }

        public bool IsShowFilter
        {
            get => isShowFilter;
            set
            {
                isShowFilter = value;
                OnPropertyChanged(nameof(IsShowFilter));
            }
        }

        /// <summary>
        /// Toggles the filter panel; the icon swap happens in OnPropertyChanged, not here.
        /// </summary>
        public ICommand OnFilterShowTapped
        {
            get => onFilterShowTapped;
            set
            {
                onFilterShowTapped = value;
                OnPropertyChanged(nameof(OnFilterShowTapped));
            }
        }

        public string FilterIcon
        {
            get => filterIcon;
            set
            {
                filterIcon = value;
                OnPropertyChanged(nameof(FilterIcon));
            }
        }

        public AdminInstallerPage() : base()
        {
            // Backing fields are set directly, so no change notification fires before
            // InitializeComponent; these defaults match the three-button layout that layoutMenu
            // picks when config and update are both shown.
            configMenuBounds = new Rectangle(0, 0, 0.3333, 1);
            updateMenuBounds = new Rectangle(1, 0, 0.3333, 1);
            servicesMenuBound = new Rectangle(0.5, 0, 0.3333, 1);
            filterIcon = FILTER_DOWN_ARROW;
            OnFilterShowTapped = new Command(async () =>
            {
                IsShowFilter = !IsShowFilter;
            });
            InitializeComponent();
            // Replaces the Bluetooth power handler on the scenario object with this page's
            // override.
            Scenario.geteBl().bluetooth_power_changed_handler = BluetoothPowerChangedHandle;
        }

        protected override async void BluetoothPowerChangedHandle(bool status)
        {
            // Bluetooth turned off while the device is not in reader mode shows the warning
            // instead of the base handling; every other case, including power turned on, goes to
            // the base class.
            if (!status && !Scenario.geteBl().getIsReader())
            {
                await showBleWarning();
            }
            else
            {
                base.BluetoothPowerChangedHandle(status);
            }

        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // FilterIcon's own setter also comes through here, but with a different property name,
            // so setting it inside this branch does not recurse.
            if (propertyName == nameof(IsShowFilter))
            {
                // Icon choice tracks the new IsShowFilter value: true shows FILTER_UP_ARROW, false
                // shows FILTER_DOWN_ARROW.
                TemplateUtils.runUITask(() =>
                {
                    if (IsShowFilter)
                    {
                        FilterIcon = FILTER_UP_ARROW;
                    }
                    else
                    {
                        FilterIcon = FILTER_DOWN_ARROW;
                    }
                }, null);
            }

        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context leaves viewModel as it was; the methods below dereference
            // viewModel, so they depend on an AdminInstallerViewModel having been bound first.
            if (BindingContext is AdminInstallerViewModel)
            {
                this.viewModel = (AdminInstallerViewModel)BindingContext;
                // Runs the organization update off the caller's thread and discards the task, so
                // failures are caught here and sent to ExceptionHandled.
                _ = Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        await viewModel.UpdateOrganization();
                    }
                    catch (Exception exc)
                    {
                        await ExceptionHandled(exc);
                    }
                });
            }
        }

        protected virtual void TbiRefresh_Clicked(object sender, EventArgs eventArgs)
        {
            var action = com.cyrodor.Access.UI.Events.Bound(async (sd, ev) =>
             {
                 var cts = new CancellationTokenSource();
                 // The source's Cancel is handed to Refresh, so cancellation comes from inside the
                 // refresh flow.
                 await viewModel.Refresh(cts.Token, cts.Cancel);
                 // Emptying the cache after a refresh makes the next firmware or configuration
                 // flow read hardware info from the reader again.
                 sensorForFwUpdatingCaching.clear();
             });

            action(sender, eventArgs);
        }

        public ICommand ServiceCommand
        {
            get
            {
                // Builds the command through Events.BoundCommand on every read of this property.
                return com.cyrodor.Access.UI.Events.BoundCommand(OnServiceClick);
            }
        }

        protected virtual async Task OnServiceClick()
        {
            // Either a missing selection or a selection without a reader gives null and stops with
            // error 202.
            var selectedReader = viewModel.SelectedSensor?.Reader;

            if (selectedReader == null)
            {
                await Toast.Error(202, TranslationData.ERROR, TranslationData.DB_SELECT_ERROR);
                return;
            }
            var cancellationTokenSource = new CancellationTokenSource();
            var token = cancellationTokenSource.Token;

            Loading.hide(this);

            try
            {
                Scenario.geteBl().setIsBusy(true);
                // Enters configuration mode behind a loading text whose cancel action cancels the
                // same token later passed to stopConfig.
                await Loading.ShowLoadingText(startConfig(selectedReader, token), TranslationData.ENTER_CONFIGURATION, cancellationTokenSource.Cancel, token);

                // Reads the reader's version; a null or unsuccessful result asks the user whether
                // to continue, and declining returns early, which still runs stopConfig in
                // finally.
                var result = await ReaderManager.geteBl().instance.readTransport(selectedReader, cancellationTokenSource, ReaderManager.instance.readVersionWrapper, EventType.readVersion);

                if (result == null || !result.isSuccess)
                {
                    var confirm = await com.cyrodor.Access.UI.Loading.ConfirmAsync(TranslationData.SENSOR_CANNOT_READ_HARDWARE_INFORMATION, TranslationData.ALERT, TranslationData.OK, TranslationData.CANCEL, true, false, false, true, "ic_warning.png");
                    if (!confirm)
                        return;
                }
                var servicePage = GetServicePage(selectedReader);
                await Navigation.PushModalAsync(servicePage);
                // The page's Result completes when the service page is done; only then is the
                // modal popped.
                await servicePage.Result;
                await Navigation.PopModalAsync();
            }
            catch (Exception exc)
            {
                Log.Exception(TAG, " Service exception", exc);
                await ExceptionHandled(exc);
            }
            finally
            {
                // Called with a null context, which the helper overload replaces with a fresh
                // object; it runs on success, decline and exception alike.
                await stopConfig(null, token);
            }
        }
        /// <summary>
        /// Subclasses can override this to push a different service page for the reader.
        /// </summary>
        protected virtual ContentPageAsync<ReaderModel> GetServicePage(ReaderModel reader)
        {
            return new ReaderServicePage(reader);
        }

        public ICommand UpdateFirmwareCommand
        {
            get
            {
                return com.cyrodor.Access.UI.Events.BoundCommand(async () =>
                {
                    try
                    {
                        Log.Debug(TAG, $"Update Firmware start...");
                        // Passes this page's startConfig and stopConfig as the callbacks, so
                        // entering configuration also halts the refresh timer.
                        await updateFirmware(viewModel.SelectedSensor?.Reader, Navigation, startConfig, stopConfig);
                    }
                    catch (Exception exc)
                    {
                        Log.Exception(TAG, $"Update Firmware got exception", exc);
                        await ExceptionHandled(exc);
                    }
                });
            }
        }


        /// <summary>
        /// Cache key is name and serial joined by a dash, e.g. Name "Door1", Serial "123" gives
        /// "Door1-123"; a null part concatenates as empty, so a null Name gives "-123".
        /// </summary>
        static String getHwCachingKey(ReaderModel sensor)
        {
            return sensor.Name + "-" + sensor.Serial;
        }

        /// <summary>
        /// Flow: fetch the reader from the server (not for PelririoBl), enter configuration mode, read
        /// hardware info or take it from the cache, then show the firmware page. Exceptions
        /// propagate to the caller, which handles them.
        /// </summary>
        public static async Task updateFirmware(ReaderModel reader, INavigation navigation, Func<ReaderModel, CancellationToken, Task<bool>> onstartFunc = null, Func<LfRequestContext, CancellationToken, Task<bool>> onCompleteFunc = null)
        {
            // currentReader is replaced along the way by the server copy and possibly by a cached
            // reader, while reader keeps the caller's object.
            var currentReader = reader;

            if (currentReader == null)
            {
                await Toast.Error(202, TranslationData.ERROR, TranslationData.DB_SELECT_ERROR);
                return;
            }



            // One token source serves every loading dialog in this flow, so cancelling any dialog
            // cancels the token that the later ThrowIfCancellationRequested checks see.
            var cts = new CancellationTokenSource();
            var token = cts.Token;

            // Filled only inside the hardware-read callback; it stays null when the read is
            // skipped (cache hit or PelririoBl) and is passed to onCompleteFunc as it is.
            LfRequestContext lfCtxt = null;

            // PelririoBl readers skip both the server fetch and the hardware read, so currentReader
            // stays the passed-in object for them.
            bool isPelririoBl = reader.IsPelririoBl();

            try
            {
                Scenario.geteBl().setIsBusy(true);


                if (!isPelririoBl)
                {
                    currentReader = await Loading.ShowLoadingText(ReaderManager.geteBl().instance.readSensorFromServerAsync(currentReader), TranslationData.FETCH_SENSOR_FROM_SERVER, cts.Cancel, token);
                }


                // A start callback takes the place of the default step; without one the flow only
                // turns authentication off on the reader.
                if (onstartFunc != null)
                {
                    Log.Debug(TAG, $"Update Firmware invoke...onstartFunc...");
                    await Loading.ShowLoadingText(onstartFunc(currentReader, token), TranslationData.ENTER_CONFIGURATION, cts.Cancel, token);
                }
                else
                {
                    Log.Debug(TAG, $"Update Firmware ...... turn off ble");
                    await Loading.ShowLoadingText(ReaderManager.geteBl().instance.authenticationOff(currentReader, token), TranslationData.FIRMWARE_TURN_OFF_AUTHENTICATION, cts.Cancel, token);
                }

                if (!isPelririoBl)
                {
                    var cachingKey = getHwCachingKey(currentReader);
                    // A cache hit swaps currentReader for the cached reader and skips talking to
                    // the hardware.
                    if (isGetSensorInfoFromCaching(currentReader))
                    {
                        currentReader = sensorForFwUpdatingCaching.get(cachingKey);
                    }
                    else
                    {
                        Log.Debug(TAG, $"Update Firmware ...... read Harware Info");

                        // The callback keeps the transport's context in lfCtxt so the finally
                        // block can hand it to onCompleteFunc.
                        var hardwareReadResult = await ReaderManager.geteBl().instance.readTransport(currentReader, cts, async (ReaderModel sensor, com.cyrodor.wallet.authV2.Models.LfRequestContext lfContext, CancellationTokenSource source) =>
                        {
                            lfCtxt = lfContext;
                            return await ReaderManager.geteBl().instance.writerConfigToSensorAndRead(sensor, lfContext, source);
                        }, EventType.readHardwareId);

                        // Stores the reader after the hardware read, so a later flow for the same
                        // Name-Serial key takes the cache path until a refresh clears it.
                        sensorForFwUpdatingCaching.set(cachingKey, currentReader);
                    }
                }
                // Checked before building the page and again after the Android delay, so a cancel
                // during either wait stops the push.
                token.ThrowIfCancellationRequested();
                var paramsPage = new FirmwarePage();
                paramsPage.BindingContext = new FirmwarePageViewModel()
                {
                    Sensor = currentReader.ShallowClone()
                };

                if (Device.RuntimePlatform == Device.Android)
                {
                    await Task.Delay(500);
                }

                token.ThrowIfCancellationRequested();

                await navigation.PushModalAsync(paramsPage);
                // A true result clears the hardware info and version on currentReader, so they
                // have to be read again before they show.
                if (await paramsPage.Result)
                {
                    currentReader.HardwareInfomation = string.Empty;
                    currentReader.Version = null;
                }
                await navigation.PopModalAsync();
            }
            finally
            {
                // Runs on success, cancellation and exception, so the busy flag is always cleared
                // and the stop callback always called before the exception reaches the caller.
                Scenario.geteBl().setIsBusy(false);
                onCompleteFunc?.Invoke(lfCtxt, token);
            }


        }

        public ICommand ChangeParamsCommand
        {
            get
            {
                return com.cyrodor.Access.UI.Events.BoundCommand(ConfigureSensor);
            }
        }

        protected virtual async Task ConfigureSensor()
        {
            try
            {
                // Configuration needs the server; this check reports online and leaves a missing
                // connection to the requests that follow.
                if (!await global::Platform.ConnectivityChecker.CheckInternet())
                {
                    await Toast.Error(403, TranslationData.ERROR, TranslationData.ERROR_NO_INTERNET, true, true, 2d);
                    return;
                }

                // Stamps the start time in ticks in the static logTimer.
                AdminInstallerPage.logTimer = DateTime.Now.Ticks;

                var currentReader = viewModel.SelectedSensor?.Reader;

                if (currentReader == null)
                {
                    await Toast.Error(202, TranslationData.ERROR, TranslationData.DB_SELECT_ERROR);
                    return;
                }

                var authV2Service = global::Platform.AuthEngineRegistry.get<IAuthV2Scanning>();

                // This context is not used to talk to the reader here; it is captured by the stop
                // closure below so stopConfig receives it when configuration ends.
                LfRequestContext lfContext = new LfRequestContext(currentReader)
                {
                    sendInitPackage = true,
                    sendDisconnect = false,
                    waitForResponse = true,
                    requestDelay = await authV2Service.getDelay(),
                    connectedDevice = currentReader.uuid,
                    guidDevice = global::Platform.AuthEngineRegistry.get<IAuthV2Util>().parseUuid(currentReader.uuid),
                    isLeashingService = false,
                    cardType = CardType.PHYSICAL_CARD,
                    technology = Technology.UNKNOWN,
                    enableDESFire = global::Platform.ManagerRegistry.BleDesFire.canAuthV2(currentReader)
                };

                // A null server result ends with error 203 and never enters configuration; a
                // non-null one is logged and handed on.
                currentReader = await ReaderManager.geteBl().instance.readSensorFromServerAsync(currentReader);
                if (currentReader != null)
                {
                    global::Platform.ManagerRegistry.Readers.logDebugOneCommandData(currentReader.OneConfigData, ReaderManager.TagsForLogging, "Read sensor data from CM");

                    // The closures wrap startConfig and stopConfig into the token-only shape
                    // ConfigReader expects, binding the server copy of the reader and the prepared
                    // context.
                    await ConfigReader(currentReader, Navigation, async (CancellationToken arg) =>
                    {
                        return await startConfig(currentReader, arg);
                    }, async (CancellationToken arg) =>
                    {
                        return await stopConfig(lfContext, arg);
                    }

                    );
                }
                else
                {
                    await Toast.Error(203, TranslationData.ERROR, TranslationData.ERROR_SYNC_SENSOR, true, true, 2d);
                }
            }
            catch (Exception exc)
            {
                Log.Exception(TAG, "ConfigureSensor() exception", exc);
                await ExceptionHandled(exc);
            }
        }



        /// <summary>
        /// Same sequence as updateFirmware, with callbacks that take only the token; the context
        /// for the stop step is captured by the caller. It ends on the reader's parameter page
        /// (read-only when isReadOnly), whose result is the configured copy, or null.
        /// </summary>
        public static async Task ConfigReader(ReaderModel reader, INavigation Navigation, Func<CancellationToken, Task<bool>> onstartFunc = null, Func<CancellationToken, Task<bool>> onCompleteFunc = null, bool isReadOnly = false)
        {
            // Without a start callback the flow turns authentication off instead of entering
            // configuration mode.
            var currentReader = reader;

            if (currentReader == null)
            {
                await Toast.Error(202, TranslationData.ERROR, TranslationData.DB_SELECT_ERROR);
                return;
            }

            // As in updateFirmware, one token source is shared by all loading dialogs and the
            // later cancellation checks.
            var cts = new CancellationTokenSource();
            var token = cts.Token;

            LfRequestContext lfCtxt = null;

            bool isPelririoBl = reader.IsPelririoBl();

            try
            {
                Scenario.geteBl().setIsBusy(true);


                if (!isPelririoBl)
                {
                    currentReader = await Loading.ShowLoadingText(ReaderManager.geteBl().instance.readSensorFromServerAsync(currentReader), TranslationData.FETCH_SENSOR_FROM_SERVER, cts.Cancel, token);
                }

                if (onstartFunc != null)
                {
                    Log.Debug(TAG, $"Update Firmware invoke...onstartFunc...");
                    await Loading.ShowLoadingText(onstartFunc(token), TranslationData.ENTER_CONFIGURATION, cts.Cancel, token);
                }
                else
                {
                    Log.Debug(TAG, $"Update Firmware ...... turn off ble");
                    await Loading.ShowLoadingText(ReaderManager.geteBl().instance.authenticationOff(currentReader, token), TranslationData.FIRMWARE_TURN_OFF_AUTHENTICATION, cts.Cancel, token);
                }

                if (!isPelririoBl)
                {

                    var cachingKey = getHwCachingKey(currentReader);

                    // Same cache as updateFirmware, so a reader read in either flow is served from
                    // the cache in the other.
                    if (isGetSensorInfoFromCaching(currentReader))
                    {
                        currentReader = sensorForFwUpdatingCaching.get(cachingKey);
                    }
                    else
                    {
                        Log.Debug(TAG, $"Update Firmware ...... read Harware Info");

                        var hardwareReadResult = await ReaderManager.geteBl().instance.readTransport(currentReader, cts, async (ReaderModel sensor, com.cyrodor.wallet.authV2.Models.LfRequestContext lfContext, CancellationTokenSource source) =>
                        {
                            lfCtxt = lfContext;
                            return await ReaderManager.geteBl().instance.writerConfigToSensorAndRead(sensor, lfContext, source);
                        }, EventType.readHardwareId);

                        sensorForFwUpdatingCaching.set(cachingKey, currentReader);
                    }
                }

                token.ThrowIfCancellationRequested();
                // isReadOnly is passed through to the parameter page; the false argument is passed
                // as it stands.
                var paramsPage = new SensorParamPage(currentReader, false, isReadOnly);

                if (Device.RuntimePlatform == Device.Android)
                {
                    await Task.Delay(500);
                }

                token.ThrowIfCancellationRequested();

                await Navigation.PushModalAsync(paramsPage);
                // Any non-null result clears the hardware info and version on currentReader; a
                // null result leaves them as they were.
                if (await paramsPage.Result != null)
                {
                    currentReader.HardwareInfomation = string.Empty;
                    currentReader.Version = null;
                }
                await Navigation.PopModalAsync();
            }
            finally
            {
                // The busy flag is cleared and the stop callback called however the try block
                // ended, including cancellation.
                Scenario.geteBl().setIsBusy(false);
                if (onCompleteFunc != null)
                {
                    onCompleteFunc(token);
                }
            }
        }

        private async Task<bool> startConfig(ReaderModel reader, CancellationToken cancellationToken)
        {
            // A token already cancelled throws before the timer is touched, so a cancelled flow
            // leaves the refresh timer running.
            cancellationToken.ThrowIfCancellationRequested();
            // The refresh timer stays stopped until doAppearing starts it again.
            stopRefreshTimmer();
            await ReaderManager.geteBl().instance.goToConfig(reader, cancellationToken);
            // Reports true once goToConfig has completed; a failure inside it propagates as an
            // exception instead.
            return true;
        }

        private async Task<bool> stopConfig(LfRequestContext lfContext = null, CancellationToken cancellationToken = default)
        {
            // The cast to Object sends the call to the object-typed overload instead of back to
            // this one; a null context is replaced with a fresh object, so that overload receives
            // a non-null argument.
            return await stopConfig((lfContext as Object) ?? new Object(), cancellationToken);
        }

        protected override async Task doOneTime()
        {
            var user = global::Platform.ManagerRegistry.Users.GetActiveUser(false);

            // Sensor-support users lose the config button; they keep the update button only when
            // they may update firmware.
            this.IsShowConfig = !user.IsSensorSupport();
            this.IsShowUpdate = !user.IsSensorSupport() || user.IsInstallerUpdateFirmare(); 

            // Cases: both shown gives three third-width slots at x 0, 0.5 and 1; config without
            // update gives config and services half-width at x 0 and 1; update without config
            // gives services and update half-width; neither gives services the full width.
            if (this.IsShowConfig)
            {
                if (this.IsShowUpdate)
                {
                    ConfigMenuBounds = new Rectangle(0, 0, 0.3333, 1);
                    ServicesMenuBound = new Rectangle(0.5, 0, 0.3333, 1);
                    UpdateMenuBounds = new Rectangle(1, 0, 0.3333, 1);
                }
                else
                {
                    ConfigMenuBounds = new Rectangle(0, 0, 0.5, 1);
                    ServicesMenuBound = new Rectangle(1, 0, 0.5, 1);
                }

            }
            else
            {
                if (this.IsShowUpdate)
                {
                    ServicesMenuBound = new Rectangle(0, 0, 0.5, 1);
                    UpdateMenuBounds = new Rectangle(1, 0, 0.5, 1);
                }
                else
                {
                    ServicesMenuBound = new Rectangle(0, 0, 1, 1);
                }
            }
        }

        protected virtual void layoutMenu()
        {
            // Same decisions as doOneTime, but run on every appearance, so a change of the active
            // user's permissions reaches the menu.
            var user = global::Platform.ManagerRegistry.Users.GetActiveUser(false);

            this.IsShowConfig = !user.IsSensorSupport();
            this.IsShowUpdate = !user.IsSensorSupport() || user.IsInstallerUpdateFirmare();

            if (this.IsShowConfig)
            {
                if (this.IsShowUpdate)
                {
                    ConfigMenuBounds = new Rectangle(0, 0, 0.3333, 1);
                    ServicesMenuBound = new Rectangle(0.5, 0, 0.3333, 1);
                    UpdateMenuBounds = new Rectangle(1, 0, 0.3333, 1);
                }
                else
                {
                    ConfigMenuBounds = new Rectangle(0, 0, 0.5, 1);
                    ServicesMenuBound = new Rectangle(1, 0, 0.5, 1);
                }

            }
            else
            {
                if (this.IsShowUpdate)
                {
                    ServicesMenuBound = new Rectangle(0, 0, 0.5, 1);
                    UpdateMenuBounds = new Rectangle(1, 0, 0.5, 1);
                }
                else
                {
                    ServicesMenuBound = new Rectangle(0, 0, 1, 1);
                }
            }
        }

        protected override async Task doAppearing()
        {
            filterName.unFocus();

            // The layout is computed before the base appearing logic and the organization update
            // run.
            layoutMenu();

            await base.doAppearing();
            await viewModel?.UpdateOrganization();
            // Clears the sensors before the refresh timer restarts, so the list is repopulated
            // from scratch.
            viewModel.ClearSensor();

            iRefreshTimer?.Start();

            // Only sensor-support users get the touch-mode action; for others it stays as
            // doDisappearing left it.
            if (global::Platform.ManagerRegistry.Users.GetActiveUser(false).IsSensorSupport())
            {
                viewModel.touchModeSensorAction = (validReader) =>
                {
                    Log.Debug(nameof(viewModel.touchModeSensorAction), $"touchModeSensorAction..... {validReader.Name}, {validReader.RSSI}");

                    // Each detected reader gets its own context for the stop step, with DESFire
                    // enabled when the reader supports AuthV2.
                    var lfContext = new LfRequestContext(validReader) { connectedDevice = validReader.uuid, enableDESFire = global::Platform.ManagerRegistry.BleDesFire.canAuthV2(validReader) };

                    TemplateUtils.runUITask(async () =>
                    {
                        // A live, uncancelled source means an information flow is already running,
                        // so a reader detected meanwhile is ignored.
                        if (showReaderInforCts != null && !showReaderInforCts.IsCancellationRequested)
                        {
                            return;
                        }

                        try
                        {
                            showReaderInforCts = new CancellationTokenSource();
                            await showReaderInfor(validReader, onstartFunc: async (CancellationToken arg) =>
                            {
                                return await startConfig(validReader, arg);
                            }, onCompleteFunc: async (CancellationToken arg) =>
                            {
                                return await stopConfig(lfContext, arg);
                            }
                            , showReaderInforCts.Token);
                        }
                        finally
                        {
                            // Resetting to null lets the next detected reader start a new flow,
                            // whether this one ended normally, by exception or by cancellation.
                            showReaderInforCts = null;
                        }
                    }, this);

                };
            }
        }

        private async Task showReaderInfor(ReaderModel selectedReader = null, Func<CancellationToken, Task<bool>> onstartFunc = null, Func<CancellationToken, Task<bool>> onCompleteFunc = null, CancellationToken cancellationToken = default)
        {
            // New readers open the page only for users allowed to update firmware; everyone else
            // returns without entering configuration.
            if (selectedReader.IsNewReader() && !global::Platform.ManagerRegistry.Users.GetActiveUser(false).IsInstallerUpdateFirmare()) return;

            // Re-entry guard: a second call while a flow runs returns before touching the busy
            // flag or the callbacks.
            if (isRuningInfo) return;

            try
            {
                isRuningInfo = true;

                Scenario.geteBl().setIsBusy(true);

                // Configuration mode is entered before the reader is resolved, so even the early
                // return for a missing reader still runs onCompleteFunc in finally.
                await onstartFunc(cancellationToken);

                cancellationToken.ThrowIfCancellationRequested();

                // A passed reader wins; with none, the list's current selection is used.
                var currentReader = selectedReader == null ? viewModel.SelectedSensor?.Reader : selectedReader;

                if (currentReader == null)
                {
                    await Toast.Error(202, TranslationData.ERROR, TranslationData.DB_SELECT_ERROR);
                    return;
                }

                cancellationToken.ThrowIfCancellationRequested();

                // The information page is built behind a loading text and with the caller's token,
                // and the token is checked again before the push.
                var servicePage = await Loading.RunWithLoadingText(ReaderInformationsPage.CreateWalletReaderInformationPage(currentReader, false, cancellationToken), null);

                cancellationToken.ThrowIfCancellationRequested();

                await Navigation.PushModalAsync(servicePage);
                await servicePage.Result;
                await Navigation.PopModalAsync();
            }
            catch (Exception exc)
            {
                Log.Exception(TAG, " Service exception", exc);
                await ExceptionHandled(exc);
            }
            finally
            {
                // onCompleteFunc must be set; a null value makes this await throw inside finally.
                try
                {
                    // The nested finally resets isRuningInfo even when the stop callback throws,
                    // so one failed stop does not block every later flow.
                    await onCompleteFunc?.Invoke(cancellationToken);
                }
                finally
                {
                    isRuningInfo = false;
                }
            }
        }

        protected override async Task doDisappearing()
        {
            // Cancelling first makes any running information flow stop at its next check, and
            // detaching the touch action keeps newly detected readers from starting another one
            // after the page is gone.
            showReaderInforCts?.Cancel();
            showReaderInforCts = null;
            viewModel.touchModeSensorAction = null;

            filterName.unFocus();
            // The timer stops before the base disappearing logic; doAppearing starts it again.
            stopRefreshTimmer();
            await base.doDisappearing();
            // Selection and sensor list are cleared, so the page comes back with no reader
            // selected.
            viewModel.SelectedSensor = null;
            viewModel.ClearSensor();
        }

        protected void stopRefreshTimmer()
        {
            iRefreshTimer?.Stop();
        }


        protected void ListViewReaders_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Tapped items must be InstallerCellViewModel instances; the direct cast throws for
            // any other type.
            viewModel.SelectedSensor = (InstallerCellViewModel)e.Item;
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // The flag is set before the base setup runs, and the menu icon is set after it.
            customNavigationPage.IsDetailsRootPage = true;
            base.InitializeNavigationBar(page, customNavigationPage);
            Draritia.Core.UI.Pages.NavigationPage.SetBarMenuIcon(customNavigationPage, new FileImageSource() { File = "action_menu.png" });
        }

        public void setStateForServiceButton(bool visible)
        {
            // Shows or hides the service button directly, without going through a bound property.
            btnService.IsVisible = visible;
        }
    }
}
