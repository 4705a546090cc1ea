/*
 * Base page for configuring a sensor (Reader). It edits a shallow clone of the given reader, loads
 * sensor profiles and identity (building) systems from the server through paging helpers, and
 * passes the results to virtual callbacks that subclasses override to fill their pickers. The
 * constructor prepares the clone and its name. doOneTime and doFromSecondTime reset defaults and
 * load data, and refresh re-syncs and reloads. submitChangeParams runs the subclass hooks
 * ProcessData and ValidData, then writes the configuration to the device. Shared state is iReader,
 * isNewReader and the two maps keyed by building system ID.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.CoreUtils;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.PagingLoad;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.ViewModels;
using Force.DeepCloner;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Cyteno.Core;
using com.cyrodor.Access.UI.Utils;
using System.ComponentModel;
using SensorSetupHelper = global::Platform.ReaderHelper;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration
{
    public partial class BaseParamsPage : ContentPageAsync<Reader>
    {   
        /// <summary>
        /// Building systems that have at least one card system, keyed by building system ID.
        /// doSetSelectedIdentitySystem fills it and never clears it, so entries from earlier loads
        /// stay and are overwritten by ID.
        /// </summary>
        protected Dictionary<long, BuildingSystem> iBuildingSystemMap;
        /// <summary>
        /// Card systems for each building system, with the same keys as iBuildingSystemMap;
        /// building systems with no card systems never get an entry.
        /// </summary>
        protected Dictionary<long, IList<CardSystem>> iCardSystemMap;
        /// <summary>
        /// The maps are created before the null check, and the base constructor has already
        /// received the reader when the ArgumentNullException is thrown.
        /// </summary>
        public BaseParamsPage(Reader reader) : base(reader)
        {
            iBuildingSystemMap = new Dictionary<long, BuildingSystem>();
            iCardSystemMap = new Dictionary<long, IList<CardSystem>>();

            if (reader == null)
                throw new ArgumentNullException(nameof(reader));
            
            // iOriginalReader keeps the reader as passed in. All edits go to the shallow clone, so
            // reference-typed members are still shared between the two.
            iOriginalReader = reader;
            iReader = reader.ShallowClone();

            // Captured once here; UpdateCardSystemID and submitChangeParams use it to choose
            // between adding and editing a reader.
            isNewReader = iReader.IsNewReader();
            
            // This must run after iReader and iOriginalReader are set, because buildSensorName
            // reads both.
            buildSensorName();
            // refresh calls FetchLocation again later, through the timeout executor.
            SensorSetupHelper.FetchLocation(iReader);
            
            requireInternet(true);
            InitializeComponent();
        }

        /// <summary>
        /// Only new readers are changed. The base name comes from the original reader's Name for
        /// universal sensors and from FullAdvertisedName for others. GenerateReaderName is called
        /// with true for Name and false for Description. NOT_SET, the default, means the reader's
        /// current SensorType is used.
        /// </summary>
        protected void buildSensorName(SensorType sensorType = SensorType.NOT_SET)
        {
            var readerName = iReader.IsUniversalSensor ? iOriginalReader.Name : iReader.FullAdvertisedName;
            var curSensorType = sensorType == SensorType.NOT_SET ? iReader.SensorType : sensorType;
            if (iReader.IsNewReader())
            {
                iReader.Name = SensorSetupHelper.GenerateReaderName(readerName, iReader.GetChipType(), true,
                    curSensorType);
                iReader.Description = SensorSetupHelper.GenerateReaderName(readerName, iReader.GetChipType(), false,
                    curSensorType);
                iReader.AntiPassBack = 65280d;
            }
        }

        /// <summary>
        /// Picks the smallest card system ID; for IDs 12, 7 and 30 it passes 7 on. Min throws
        /// InvalidOperationException when the list is empty.
        /// </summary>
        protected void updateOldestCredentialSystemId(IList<CardSystem> credentialSystems)
        {
            var oldestCardSystemId = credentialSystems.Min(cs => cs.ID);
            Log.Debug(TAG, $"Sensor configuration with oldest credential system id: {oldestCardSystemId}");
            UpdateCardSystemID(oldestCardSystemId);
        }

        /// <summary>
        /// Existing readers keep their stored CardSystemID; only a new reader takes the given
        /// value.
        /// </summary>
        protected void UpdateCardSystemID(long cardSystemId)
        {
            if (isNewReader)
            {
                iReader.CardSystemID = cardSystemId;
            }
        }

        /// <summary>
        /// Every appearance after the first resets defaults and reloads from the server, the same
        /// as the first appearance.
        /// </summary>
        protected override async Task doFromSecondTime()
        {
            await base.doFromSecondTime();

            resetDefaultValue();
            await getConfigurationData();
        }

        protected override async Task doOneTime()
        {
            await base.doOneTime();

            resetDefaultValue();
            await getConfigurationData();
        }

        /// <summary>
        /// For new readers, every key and ID is set to -1 so nothing looks preselected.
        /// setSelectedSensorProfile only searches when SensorProfileKey &gt; 0, and
        /// doSetSelectedIdentitySystem only selects when CardSystemID &gt; 0. Existing readers keep
        /// their stored values.
        /// </summary>
        private void resetDefaultValue()
        {
            if (!iReader.IsNewReader()) return;
            
            iReader.SensorConfTemplateKey = -1;
            iReader.SensorProfileKey = -1;
            iReader.DeviceNumber = -1;
            iReader.CardSystemID = -1;
            iReader.BuildingSystemId = -1;
            iReader.ID = -1;
        }

        /// <summary>
        /// Runs the two syncs one after the other, card systems first. Only refresh passes a real
        /// cancellation token; the paging refresh handlers pass the default.
        /// </summary>
        private async Task syncDataFromServer(CancellationToken cancellationToken = default)
        {
            /// Update card systems
            await Core.CardSystemManager.SyncAll(null, false, cancellationToken);
            
            /// Update contacts
            await Core.ContactManager.SyncAll(null, cancellationToken);
        }

        /// <summary>
        /// The refresh handler is registered before the first load, so pull-to-refresh on the
        /// profile list works from then on.
        /// </summary>
        private async Task getConfigSensorProfile(User activeUser)
        {
            var sensorProfilePaging = new SensorProfileViewerPaging();
            await RunnerProvider.GetInstance().GetRunner()?.RunnerHelperAsync(async () =>
            {
                doHandleSensorProfilePaging(activeUser, sensorProfilePaging);

                /// Query the default sensor profile
                await setSelectedSensorProfile(activeUser, sensorProfilePaging);
            }, null);
        }

        /// <summary>
        /// Only Refresh requests are handled; any other request value is ignored. Each call adds
        /// one more handler to the paging object.
        /// </summary>
        private void doHandleSensorProfilePaging(User activeUser, SensorProfileViewerPaging sensorProfilePaging)
        {
            sensorProfilePaging.onPagingRequestEvent += async (sender, args) =>
            {
                switch (args)
                {
                    case ViewPagingRequestEvent.Refresh:
                        try
                        {
                            // A failure in the sync, or in the fetch that follows, ends in the
                            // catch: a log entry, a toast and RefreshFailure.
                            await syncDataFromServer();
                            var refreshSensorProfiles = new List<SensorProfile>();
                            var cachedSensorProfiles = new List<SensorProfile>();

                            var sensorProfiles = await sensorProfilePaging.getSensorProfiles(activeUser, iReader.HardwareType);
                            // A null result leaves the list empty, so the callback still runs and
                            // receives an empty list.
                            sensorProfiles?.ToList().ForEach(p => cachedSensorProfiles.Add(p));
                            refreshSensorProfiles.AddRange(cachedSensorProfiles);

                            /// Update changed sensor profiles
                            UIHelper.RunOnUIThread(async () =>
                            {
                                // RefreshSuccess is raised before the data callback and
                                // RefreshUpdateItem after it, so the item update comes once the
                                // new profiles are applied.
                                sensorProfilePaging.onPagingResponseEvent?.Invoke(this,
                                    ViewPagingResponseEvent.RefreshSuccess);
                                await OnSensorProfileDataChanged(refreshSensorProfiles,
                                    null, sensorProfilePaging);
                                sensorProfilePaging.onPagingResponseEvent?.Invoke(this,
                                    ViewPagingResponseEvent.RefreshUpdateItem);
                            });
                        }
                        catch (Exception)
                        {
                            Log.Debug(TAG,
                                $"SensorProfileKey failed cannot be found which means new went wrong about the desfire communication {iReader.SensorProfileKey}");
                            Toast.LongAlert(text.config_param.ft_sensor_profile_params_load_error_msg.Translate());
                            sensorProfilePaging.onPagingResponseEvent?.Invoke(this,
                                ViewPagingResponseEvent.RefreshFailure);
                        }

                        break;
                }
            };
        }

        /// <summary>
        /// There are three cases. If a key is set and getSensorProfileByKey finds it, the callback
        /// gets a one-item list with that profile selected. If it is not found, the code pages
        /// until a match appears or no pages remain. With no key, only the first page is loaded and
        /// nothing is selected.
        /// </summary>
        private async Task setSelectedSensorProfile(User activeUser, SensorProfileViewerPaging sensorProfilePaging)
        {
            if (iReader.SensorProfileKey > 0)   // it mean has been matched 
            {
                var sensorProfile = await sensorProfilePaging.getSensorProfileByKey(activeUser, 
                    iReader.SensorProfileKey);

                if (sensorProfile != null)
                {
                    UIHelper.RunOnUIThread(async () =>
                    {
                        await OnSensorProfileDataChanged(new List<SensorProfile>() {sensorProfile},
                            sensorProfile, sensorProfilePaging);
                    });
                }
                else
                {
                    SensorProfile currentSensorProfile = null;
                    IList<SensorProfile> sensorProfiles = new List<SensorProfile>();
                    
                    // The loop depends on getSensorProfiles advancing the paging until
                    // isCanLoadMore returns false. Only the last fetched page reaches the
                    // callback; for example, if key 42 is on page 3, the callback gets page 3 with
                    // 42 selected. If no page can be loaded, it gets an empty list and null.
                    while (sensorProfilePaging.isCanLoadMore() && currentSensorProfile == null)
                    {
                        sensorProfiles = await sensorProfilePaging
                            .getSensorProfiles(activeUser, iReader.HardwareType);
                        currentSensorProfile = sensorProfiles.FirstOrDefault(arg =>
                            arg.SensorProfileKey == iReader.SensorProfileKey);
                    }

                    UIHelper.RunOnUIThread(async () =>
                    {
                        await OnSensorProfileDataChanged(sensorProfiles,
                            currentSensorProfile, sensorProfilePaging);
                    });
                }
            }
            else
            {
                /// Only query the first page and not have matching.
                var sensorProfiles = await sensorProfilePaging.getSensorProfiles(activeUser, iReader.HardwareType);
                UIHelper.RunOnUIThread(async () =>
                {
                    await OnSensorProfileDataChanged(sensorProfiles,
                        null, sensorProfilePaging);
                });
            }
        }

        /// <summary>
        /// Unlike the profile load, the final callback is awaited directly here and not posted
        /// through UIHelper.RunOnUIThread.
        /// </summary>
        private async Task getConfigIdentitySystem(User activeUser)
        {
            var viewerPaging = new GenericObjectViewerPaging();
            viewerPaging.setItemCountFetched((0, 0));

            await RunnerProvider.GetInstance().GetRunner()?.RunnerHelperAsync(async () =>
            {
                doHandleIdentitySystemViewPaging(viewerPaging, activeUser);
            }, null);
            (var buildingSystems, var currentBuildingSystem) =
                await doSetSelectedIdentitySystem(activeUser, viewerPaging);
            await OnIdentitySystemDataChanged(buildingSystems, currentBuildingSystem, viewerPaging);
        }

        /// <summary>
        /// Lists the company's building systems (null becomes empty), applies FilterIdentitySystem,
        /// and drops any that have no card systems. The selected building system is the last kept
        /// one whose card systems contain iReader.CardSystemID. For example, with A (2 cards), B
        /// (none) and C (holding ID 5) and CardSystemID 5, the result is [A, C] with C selected.
        /// </summary>
        private async Task<(IList<BuildingSystem>, BuildingSystem)>
            doSetSelectedIdentitySystem(User activeUser, GenericObjectViewerPaging viewerPaging)
        {
            var manager = Core.BuildingSystemManager;

            var origin = await manager.ListByCompanyAsync(activeUser.CompanyID);
            var buildingSystems = origin ?? new List<BuildingSystem>();
            buildingSystems = buildingSystems.Where(FilterIdentitySystem).ToList();

            BuildingSystem currentBuildingSystem = null;
            for (var i = 0; i < buildingSystems.Count; i++)
            {
                var bs = buildingSystems[i];
                // There is one server or store query per building system, run one after another.
                var cards = (await Core.CardSystemManager.ListByBuildingSystemAsync(bs.ID)).ToList();

                if (cards.Count > 0)
                {
                    iBuildingSystemMap[bs.ID] = bs;
                    iCardSystemMap[bs.ID] = cards;
                    // If several building systems contain the ID, the later one in the list wins.
                    if (iReader.CardSystemID > 0 && cards.Any(p => p.ID == iReader.CardSystemID))
                        currentBuildingSystem = bs;
                }
                else
                {
                    // The decrement makes the next pass look at the element that shifted into slot
                    // i, so it is not skipped.
                    buildingSystems.RemoveAt(i--);
                }
            }

            return (buildingSystems, currentBuildingSystem);
        }

        /// <summary>
        /// This follows the same Refresh-only pattern as the profile handler. Any exception from
        /// the sync or the reload turns into RefreshFailure.
        /// </summary>
        private void doHandleIdentitySystemViewPaging(GenericObjectViewerPaging viewerPaging, User activeUser)
        {
            viewerPaging.onPagingRequestEvent += async (sender, arg) =>
            {
                if(arg != ViewPagingRequestEvent.Refresh) return;

                try
                {
                    await syncDataFromServer();
                    (var buildingSystems, var currentBuildingSystem) = 
                        await doSetSelectedIdentitySystem(activeUser, viewerPaging);

                    viewerPaging.onPagingResponseEvent?.Invoke(this,ViewPagingResponseEvent.RefreshSuccess);
                    await OnIdentitySystemDataChanged(buildingSystems, currentBuildingSystem, viewerPaging);
                    viewerPaging.onPagingResponseEvent?.Invoke(this,
                        ViewPagingResponseEvent.RefreshUpdateItem);
                }
                catch (Exception)
                {
                    viewerPaging.onPagingResponseEvent?.Invoke(this,ViewPagingResponseEvent.RefreshFailure);
                }
            };
        }

        /// <summary>
        /// Sensor profiles are always loaded. Each load is wrapped in UITimeoutHelper.executor
        /// together with the control that subclasses return, which is null by default.
        /// </summary>
        private async Task getConfigurationData(Action onCancel = default)
        {
            var activeUser = this.GetActiveUser();
            
            await UITimeoutHelper.executor(getConfigSensorProfile(activeUser), getSensorProfilePicker(), onCancel);

            // Identity systems are loaded for new readers and for existing readers without a
            // matched profile. An existing reader with SensorProfileKey 15 stops here.
            if (!iReader.IsNewReader() && iReader.SensorProfileKey > 0) return;
            await UITimeoutHelper.executor(getConfigIdentitySystem(activeUser), getIdentitySystemNamePicker(), onCancel);
        }

        /// <summary>
        /// Forwards the progress of WriteConfigAsync to the page's progress dialog.
        /// </summary>
        private void onConfigStateHandle(PelririoConfigContext context)
        {
            UIHelper.UpdateProgressDialog(iProgressDialog, context);
        }

        /// <summary>
        /// The order is: reset defaults, sync, restart the Pelririo manager, reload configuration
        /// data, then fetch the location. Each step is awaited before the next one starts.
        /// </summary>
        protected async Task refresh(CancellationToken cancellationToken = default, Action onCancel = default)
        {
            // Ticks are 100 ns units, so dividing the difference by 10000 gives milliseconds;
            // 25,000,000 ticks is logged as 2500ms.
            var time = DateTime.Now.Ticks;

            resetDefaultValue();

            await UITimeoutHelper.executor(syncDataFromServer(cancellationToken), getImageButtonHasLoading(), onCancel);

            // The Pelririo manager is restarted between the server sync and the reload of
            // configuration data.
            await UITimeoutHelper.executor(PelririoManager.GetInstance().Restart(), getImageButtonHasLoading(), onCancel);

            await getConfigurationData(onCancel);
            await UITimeoutHelper.executor(SensorSetupHelper.FetchLocation(iReader), getImageButtonHasLoading(), onCancel);
            Log.Debug(TAG, "===== Config Sensor: Refresh Data took: " + ((DateTime.Now.Ticks - time) / 10000) + "ms");
        }

        /// <summary>
        /// Shows a spinner, writes the configuration, logs how many debug log entries the write
        /// produced, and transports the reader. If WriteConfigAsync throws, the finally block still
        /// dismisses the spinner and the exception propagates, so no transport happens.
        /// </summary>
        private async Task<PelririoTransportContext<ConfigResult>> submit(bool isEdit)
        {
            PelririoTransportContext<ConfigResult> ret;
            var spinnerDialog = Loading();
            spinnerDialog.message = Luncher.iContext.translate(text.config_param.ft_config_sensor_sending_progress_msg);
            spinnerDialog.Show();

            // Taking the count before the write lets the difference afterwards give the number of
            // log entries produced by this one write.
            var timesBeforeConfig = Core.SensorDebugLog.OneCommandDataLogs.Count();
            // The write can change iReader.Proximity. A completed write whose proximity differs
            // from this captured value leads to the distance dialog and an exception report.
            var proximity = iReader.Proximity;
            Log.Debug(TAG, $"===== Proximity value: {iReader.Proximity}");
            var chipType = iReader.GetChipType();
            
            /// Get the right config type
            var configType = GetConfigType(isEdit);
            try
            {
                // Set before the write, so the timestamp is part of what is written and
                // transported.
                iReader.LastUpdatedOn = DateTime.UtcNow;
                ret = await PelririoCommander.Instance.WriteConfigAsync(iReader, configType, onConfigStateHandle,
                    timeout: Conf.Const.READER_CONFIG_TIMEOUT);

                var timesForAllLogsConfig = Core.SensorDebugLog.OneCommandDataLogs.Count() -
                                            timesBeforeConfig;
                Log.Debug(TAG, "===== Config Sensor: Num of logs " + (timesForAllLogsConfig));

                // This runs after every write that returns, whatever the result code. Metering is
                // on when ApiUrl contains "live".
                await LocalReaderManager.Instance.TransportAsync(new TransportModel
                {
                    type = TransportType.Reader,
                    reader = iReader,
                    meteringOn = Configuration.Get().ApiUrl.Contains("live")
                });
            }
            finally
            {
                spinnerDialog.Dismiss();
            }

            if (ret.getData().Code == ConfigResultCode.C_COMPLETED &&
                proximity != iReader.Proximity)
            {
                var distanceMessage = Luncher.iContext.translate(text.config_param.ft_distance_hint);
                var messages = distanceMessage.Split('.');
                await DialogHelper.DisplayConfirmationMeasurer(Luncher.activeAlert(),
                    text.config_param.ft_distance_measure_fail_title,
                    distanceMessage, positiveButtonText: text.ft_common_yes,
                    negativeButtonText: text.ft_dialog_retry_button,
                    imageResource: ImageResource.ic_config_fail);
            
                SendException(new CoreConfigException(
                    $"Proximity measurement failed - Serial number({iReader.Serial}), " +
                    $"chip type({iReader.GetChipType()}), mode type({iReader.GetSensorLocation()}), " +
                    $"software version({iReader.SWVersion}), new value({iReader.Proximity}), " +
                    $"old value({proximity})"), false);
            }

            return ret;
        }

        /// <summary>
        /// The returned value is not used, and nothing is written when ValidData returns false. New
        /// readers are added with submit(false) and existing ones are edited with submit(true).
        /// </summary>
        protected async Task submitChangeParams()
        {
            await ProcessData();

            iReader.ServerHost = Configuration.Get().ApiUrl;
            // The default completed result only applies if the ValidData branch never runs.
            var ret = PelririoTransportContext<ConfigResult>.dummy();
            ret.data = new ConfigResult {Code = ConfigResultCode.C_COMPLETED};

            Core.SensorDebugLog.logDebugOneCommandData(iReader.OneConfigData, ReaderManager.TagsForLogging,
                "Write data to Sensor");
            
            if (await ValidData(iReader))
            {
                if (isNewReader)
                {
                    iReader.SABRID = "123456";
                    // The serial is captured before submit. After a completed add, local records
                    // with that old serial are deleted, compared case-insensitively.
                    var old = iReader.Serial;
                    ret = await submit(false);

                    if (ret.getData().Code == ConfigResultCode.C_COMPLETED)
                    {
                        await this.GetService<ReaderLocalService>().deleteAllAsync(arg =>
                            arg?.Serial != null && arg.Serial.Equals(old, StringComparison.OrdinalIgnoreCase));
                    }
                }
                else
                {
                    ret = await submit(true);
                }

                // On completion, the transport path is stored and the edited clone becomes the
                // page result; otherwise the error for ret is shown.
                if (ret.getData().Code == ConfigResultCode.C_COMPLETED)
                {
                    iReader.isConfigOverDesfire = ret.isOverDesfire;
                    SetResult(iReader);
                    
                }
                else
                {
                    await UIHelper.ShowConfigError(ret);
                }
            }
        }

#region Callback events

        /// <summary>
        /// On Sensor profile is fetched
        /// </summary>
        /// <param name="sensorProfiles">Taken sensor profiles</param>
        /// <param name="currentSensorProfile">Current sensor profile</param>
        /// <param name="viewerPaging">Sensor profile view paging</param>
        protected virtual Task OnSensorProfileDataChanged(IList<SensorProfile> sensorProfiles,
            SensorProfile currentSensorProfile, GenericObjectViewerPaging viewerPaging)
        {
            return Task.CompletedTask;
        }

        protected virtual Task OnUpdateSensorProfile(IList<SensorProfile> sensorProfiles)
        {
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// On fetched identity system
        /// </summary>
        /// <param name="buildingSystems">Taken building systems</param>
        /// <param name="currentBuildingSystem">Current building system</param>
        /// <param name="viewerPaging">Building system view paging</param>
        protected virtual Task OnIdentitySystemDataChanged(IList<BuildingSystem> buildingSystems,
            BuildingSystem currentBuildingSystem, GenericObjectViewerPaging viewerPaging)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Filter by implementation which fetched identity
        /// </summary>
        /// <param name="buildingSystem">Building system</param>
        /// <returns>True if it match other build false skip</returns>
        protected virtual bool FilterIdentitySystem(BuildingSystem buildingSystem) { return true; }

        /// <summary>
        /// By default, editing maps to CHANGE_PARAMS and adding maps to ADD_READER; subclasses can
        /// override this.
        /// </summary>
        protected virtual ReaderConfigType GetConfigType(bool isEdit)
        {
            return isEdit ? ReaderConfigType.CHANGE_PARAMS : ReaderConfigType.ADD_READER;
        }

        protected virtual Task ProcessData()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The default accepts every reader, so submitChangeParams always goes on to write.
        /// </summary>
        protected virtual Task<bool> ValidData(Reader reader)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// These default to null and are passed straight to UITimeoutHelper.executor as the control
        /// tied to each load.
        /// </summary>
        protected virtual PickerWithLabel getIdentitySystemNamePicker() { return default; }

        protected virtual PickerWithLabel getSensorProfilePicker() { return default; }
        
        protected virtual ImageButtonHasLoading getImageButtonHasLoading() { return default; }
        #endregion

        /// <summary>
        /// Marks the page as a details root and hides the back button on the navigation page.
        /// </summary>
        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            base.InitializeNavigationBar(page, customNavigationPage);

            customNavigationPage.IsDetailsRootPage = true;
            NavigationPage.SetHasBackButton(customNavigationPage, false);
        }
    }
}
