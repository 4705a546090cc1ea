/*
 * A Xamarin.Forms service screen for one reader that lets a user run maintenance actions and open
 * configuration sub-pages. The constructor works out, once, which sections and buttons are visible
 * from the reader's capabilities and the current user's role, and stores each result in a bindable
 * property. Each XAML-bound handler is wrapped by Events.Bound or Events.BoundSync. It either runs
 * a device operation through processTask and IReaderService, passing onConfigStateHandle as the
 * state callback, or pushes a modal page, awaits its Result and then pops it. All operations act
 * on the same iReader passed to the constructor.
 */
using com.cyrodor.Access;
using Access.Sdk;
using Platform;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Cyteno.Core.Services;
using AccessUtilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class ReaderServicePage : BaseServicePage
    {
        public ReaderServicePage(Reader reader) : base(reader)
        {
            // A picker entry with value -1 and the text of ConfigLed.Off.
            noneValue = new PickerValue(-1, ConfigLed.Off.ToString());
            iReader = reader;
            InitializeComponent();

            // Visibility flags are computed here, after InitializeComponent, and each setter
            // raises a change notification so the loaded XAML picks it up.
            CanSeeAdvanceItems = UtilsHelper.CanSeeAdvanceMenuInService();

            IsHIDR = iReader.IsHidRModule();

            IsSupportReboot = iReader.IsIotSensorG4() || iReader.IsHidRModule();

            // The OSDP section needs both reader support and permission to see advanced menu
            // items.
            ShowOSDPSection = iReader.AllowConfigOsdp() && CanSeeAdvanceItems;

            var user = this.GetUser();

            // True only for a developer or admin whose user account lacks sensor support.
            NotSensorSupport = !user.IsSensorSupport() && UtilsHelper.IsDeveloperOrAdmin();

            IsAdvanceUser = UtilsHelper.IsDeveloper(false);

            IsSupportTelnet = IsAdvanceUser && iReader.isV4();


            // Advanced testing needs a developer user and DeveloperMode turned on in the app
            // configuration.
            IsAdvancedTesting = IsAdvanceUser && Models.Configuration.Get().DeveloperMode;

            Log.Debug(TAG, $"CanSeeAdvanceItems: {CanSeeAdvanceItems} - IsHIDR: {IsHIDR} - IsSupportReboot: {IsSupportReboot} - ShowOSDPSection: {ShowOSDPSection} - NotSensorSupport: {NotSensorSupport} - IsAdvanceUser: {IsAdvanceUser} - IsSupportTelnet: {IsSupportTelnet} - IsAdvancedTesting: {IsAdvancedTesting}");

            var config = iReader.OneConfigData;
            // Three outcomes. Telnet is shown as enabled when the flag is true. It is shown as
            // disabled when config data exists but the flag is false or its section is null. It is
            // left empty when the reader has no OneConfigData at all.
            if (config?.telnetServerConfig?.enableTelnetServer == true)
            {
                CurrentTelnetStatus = TranslatorUtils.Resources.TranslationData.ENABLED;
            }
            else if (iReader.OneConfigData != null)
            {
                CurrentTelnetStatus = TranslatorUtils.Resources.TranslationData.DISABLED;
            }
            else
            {
                CurrentTelnetStatus = string.Empty;
            }

            // The header control is a named XAML element, so this assignment must follow
            // InitializeComponent.
            iHeaderDeviceInfo.IReader = iReader;

            // For example, a developer on a non-V4 reader gets IsSupportTelnet false but
            // IsAdvanceUser true, so the config section still shows.
            ShowConfigSection = ShowOSDPSection || NotSensorSupport || IsSupportTelnet || IsAdvanceUser;

            // The action section shows only when at least one of reboot or HID R-module actions
            // applies.
            ShowActionSection = IsSupportReboot || IsHIDR;
        }

        public void CancelClicked(object sender, EventArgs e)
        {
            // Cancel ends the page with null as its result.
            SetResult(null);
        }

        /// <summary>
        /// Every Func handler ignores its argument, and Events.Bound runs the call bound to this
        /// page. ConfigureAwait(true) keeps continuations on the captured context, which the later
        /// Navigation calls rely on.
        /// </summary>
        public Func<object, Task> ResetPelririoTask => async (obj) => await Events.Bound(async (obj2) => await resetPELRIRIO().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        /// <summary>
        /// The getter builds a new Command on every read; the reset and restore actions run
        /// synchronously through BoundSync.
        /// </summary>
        public ICommand ResetRFIDCommand => new Command(Events.BoundSync(resetRfid, this));

        public ICommand RestoreFactorySettingCommand => new Command(Events.BoundSync(restoreFactory, this));

        public Func<object, Task> ResetHIDTask => async (obj) => await Events.Bound(async (obj2) => await restartHidReader().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> PowerCycleRModuleTask => async (obj) => await Events.Bound(async (obj2) => await powerCycleHidRender().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> ShowHardwareInformationTask => async (obj) => await Events.Bound(async (obj2) => await doGetInfo().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> ShowOSDPInformationTask => async (obj) => await Events.Bound(async (obj2) => await showOSDPPage().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> ReBootTask => async (obj) => await Events.Bound(async (obj2) => await rebootReader().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> LocateTask => async (obj) => await Events.Bound(async (obj2) => await locateSensor().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> SendCLITask => async (obj) => await Events.Bound(async (obj2) => await sendCLICommand().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> ConfigTelnetServerTask => async (obj) => await Events.Bound(async (obj2) => await configTelnetServerCommand().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> ConfigLedTask => async (obj) => await Events.Bound(async (obj2) => await configLedCommand().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        public Func<object, Task> ShowAdvanceTestingTask => async (obj) => await Events.Bound(async (obj2) => await showAdvanceTestingCommand().ConfigureAwait(true), this, new object[] { obj }).ConfigureAwait(true);

        /// <summary>
        /// Each property setter raises OnPropertyChanged on every assignment, even when the value
        /// is unchanged.
        /// </summary>
        string sensorName = string.Empty;
        public string SensorName
        {
            get => sensorName; set
            {
                sensorName = value;
                OnPropertyChanged(nameof(SensorName));
            }
        }

        string sensorVersion = string.Empty;
        public string SensorVersion
        {
            get => sensorVersion; set
            {
                sensorVersion = value;
                OnPropertyChanged(nameof(SensorVersion));
            }
        }

        string chipTypeName = string.Empty;
        public string ChipTypeName
        {
            get => chipTypeName; set
            {
                chipTypeName = value;
                OnPropertyChanged(nameof(ChipTypeName));
            }
        }

        bool isHIDR = false;
        public bool IsHIDR
        {
            get => isHIDR; set
            {
                isHIDR = value;
                OnPropertyChanged(nameof(IsHIDR));
            }
        }
        
        bool isSupportReboot = false;
        public bool IsSupportReboot
        {
            get => isSupportReboot; set
            {
                isSupportReboot = value;
                OnPropertyChanged(nameof(IsSupportReboot));
            }
        }

        bool isAdvanceUser = false;
        public bool IsAdvanceUser
        {
            get => isAdvanceUser; set
            {
                isAdvanceUser = value;
                OnPropertyChanged(nameof(IsAdvanceUser));
            }
        }

        bool isSupportTelnet = false;
        public bool IsSupportTelnet
        {
            get => isSupportTelnet; set
            {
                isSupportTelnet = value;
                OnPropertyChanged(nameof(IsSupportTelnet));
            }
        }

        bool canSeeAdvanceItems = false;
        public bool CanSeeAdvanceItems
        {
            get => canSeeAdvanceItems; set
            {
                canSeeAdvanceItems = value;
                OnPropertyChanged(nameof(CanSeeAdvanceItems));
            }
        }

        string currentTelnetStatus = string.Empty;
        public string CurrentTelnetStatus
        {
            get => currentTelnetStatus; set
            {
                currentTelnetStatus = value;
                OnPropertyChanged(nameof(CurrentTelnetStatus));
            }
        }

        bool notSensorSupport = false;
        public bool NotSensorSupport
        {
            get => notSensorSupport; set
            {
                notSensorSupport = value;
                OnPropertyChanged(nameof(NotSensorSupport));
            }
        }
        
        bool isAdvancedTesting = false;
        public bool IsAdvancedTesting
        {
            get => isAdvancedTesting; set
            {
                isAdvancedTesting = value;
                OnPropertyChanged(nameof(IsAdvancedTesting));
            }
        }

        bool showConfigSection = false;
        public bool ShowConfigSection
        {
            get => showConfigSection; set
            {
                showConfigSection = value;
                OnPropertyChanged(nameof(ShowConfigSection));
            }
        }

        bool showActionSection = false;
        public bool ShowActionSection
        {
            get => showActionSection; set
            {
                showActionSection = value;
                OnPropertyChanged(nameof(ShowActionSection));
            }
        }

        bool showOSDPSection = false;
        public bool ShowOSDPSection
        {
            get => showOSDPSection; set
            {
                showOSDPSection = value;
                OnPropertyChanged(nameof(ShowOSDPSection));
            }
        }

        /// <summary>
        /// processTask supplies the session id. The lambda returns the service call, which reports
        /// progress back through onConfigStateHandle.
        /// </summary>
        Task resetPELRIRIO()
        {
            return processTask(sessionId =>
            {
                return ServiceLocator.get<IReaderService>().reset(iReader, onConfigStateHandle, sessionId);
            });
        }

        /// <summary>
        /// Same processTask pattern as the reset, calling restartHidReader on the service.
        /// </summary>
        Task restartHidReader()
        {
            return processTask(sessionId =>
            {
                return ServiceLocator.get<IReaderService>().restartHidReader(iReader, onConfigStateHandle, sessionId);
            });
        }

        /// <summary>
        /// Same pattern, power-cycling the R-module through the service.
        /// </summary>
        Task powerCycleHidRender()
        {
            return processTask(sessionId =>
            {
                return ServiceLocator.get<IReaderService>().powerCycleRModule(iReader, onConfigStateHandle, sessionId);
            });
        }

        async Task rebootReader()
        {
            try
            {
                // The flag is raised before the reboot request and cleared in finally, so it is
                // reset even when processTask throws.
                iReader.IsStandaloneRebootCommand = true;

                await processTask(sessionId =>
                {
                    return ServiceLocator.get<IReaderService>().reboot(iReader, onConfigStateHandle, sessionId);
                });
            }
            finally
            {
                iReader.IsStandaloneRebootCommand = false;
            }
        }

        async Task locateSensor()
        {
            // The service reads the command text from iReader, so it has to be set before the
            // call. It is left set afterwards.
            iReader.CLICommand = "locate";

            await processTask(sessionId =>
            {
                return ServiceLocator.get<IReaderService>().sendLocateByCLICommand(iReader, onConfigStateHandle, sessionId);
            });
        }

        async Task configTelnetServerCommand()
        {
            // The sensor is synced first so that TelnetPage receives fresh config data. A null
            // reader means the sync failed.
            var reader = await PageUtils.syncSensor(iReader).RunWithLoadingText();

            if (reader != null)
            {
                // Only the telnetServerConfig part of the synced config is logged.
                Global.Logger().logDebugOneCommandData(reader.OneConfigData, new List<string> { "telnetServerConfig" }, "Read sensor data from CM");

                // The modal stays open until the telnet page completes its Result, and only then
                // is it popped.
                var page = new TelnetPage(reader);
                await Navigation.PushModalAsync(page);
                await page.Result;
                await Navigation.PopModalAsync();
            }
            else
            {
                // Error toast 203 reports that the sensor could not be synced, and no page is
                // opened.
                await Toast.Error(203, TranslatorUtils.Resources.TranslationData.ERROR, TranslatorUtils.Resources.TranslationData.ERROR_SYNC_SENSOR);
            }
        }

        async Task configLedCommand()
        {
            // Unlike the telnet command, the LED page gets iReader directly, without syncing
            // first.
            var page = new LedPage(iReader);
            await Navigation.PushModalAsync(page);
            await page.Result;
            await Navigation.PopModalAsync();
        }

        async Task showAdvanceTestingCommand()
        {
            // Opened with iReader as-is, following the same push, await Result, pop sequence.
            var page = new AdvanceTestingPage(iReader);
            await Navigation.PushModalAsync(page);
            await page.Result;
            await Navigation.PopModalAsync();
        }

        async Task sendCLICommand()
        {
            // The console page uses the same modal push, await and pop sequence on the unsynced
            // reader.
            var page = new ConsolePage(iReader);
            await Navigation.PushModalAsync(page);
            await page.Result;
            await Navigation.PopModalAsync();
        }

        async Task doGetInfo()
        {
            // The cancel callback of the loading overlay sets isCancel and cancels the token. The
            // page is not shown if creation still returns one after a cancel.
            bool isCancel = false;

            var cts = new System.Threading.CancellationTokenSource();

            // The page is built while a loading text is shown, and the token lets that build be
            // aborted.
            var infopage = await ReaderInformationsPage.CreateWalletReaderInformationPage(iReader, true, cts.Token).RunWithLoadingText(cancelToken: () =>
            {
                isCancel = true;
                cts.Cancel();
            });

            // The information page is shown only when the user did not cancel and creation
            // produced a page.
            if (!isCancel && infopage != null)
            {
                await Navigation.PushModalAsync(infopage);
                await infopage.Result;
                await Navigation.PopModalAsync();
            }

        }

        async Task showOSDPPage()
        {
            // PageUtils.Bound wraps the whole request-building and navigation sequence with this
            // page.
            await PageUtils.Bound(async () =>
            {
                IAuthV2Scanning authV2 = AuthEngineRegistry.get<IAuthV2Scanning>();
                // The request targets this reader by uuid. It is sent as a non-leashing request
                // that waits for a response.
                LfRequestContext request = new LfRequestContext(iReader);
                request.connectedDevice = iReader.uuid;
                request.isLeashingService = false;
                request.waitForResponse = true;
                // The request delay comes from the AuthV2 scanning engine and has to be awaited
                // before the request is sent.
                request.requestDelay = await authV2.getDelay();
                // The device GUID is parsed from the same uuid string that is used for
                // connectedDevice.
                request.guidDevice = AuthEngineRegistry.get<IAuthV2Util>().parseUuid(iReader.uuid);
                // DESFire is enabled only when the AuthV2 feature check passes for this reader.
                request.enableDESFire = Global.Features().canAuthV2(iReader);

                // The trailing true is passed to getOSDPInfo, and the read runs behind a loading
                // text.
                var conf = await ServiceLocator.get<IReaderService>().getOSDPInfo(iReader, request, true).RunWithLoadingText();

                // When no OSDP info comes back, error toast 228 is shown and nothing is opened.
                if (conf == null)
                {
                    await Toast.Error(228, TranslatorUtils.Resources.TranslationData.ERROR, TranslatorUtils.Resources.TranslationData.READ_SENSOR_INFO_ERROR);
                    return;
                }

                // The OSDP page is pushed as a regular page rather than a modal, so nothing awaits
                // or pops it here.
                await Navigation.NavigatePushPageAsync(new ReaderOsdpPage(iReader, conf));
            }, this);
        }
    }
}
