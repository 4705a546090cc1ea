/*
 * Drives the sensor parameter page: it binds every configuration section control to the reader,
 * keeps section visibility in step with the chosen sensor profile, module outputs and Wi-Fi state,
 * and writes the settings back on submit. onInitPageData runs once from doOneTime and wires the
 * callbacks. Those callbacks update shared flags (_showOsdp, _existedUsbOsdp,
 * IsShowBitTransformation, IsShowMifare), and checkToShowOSDPSection and the OnPropertyChanged
 * override read these flags to show or hide sections. On submit, ProcessData first tries to write
 * the sensor profile. Only if that write does not report success does it run each visible
 * section's own ProcessData in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.ViewModels;
using Cyrodor.ZalleRix.CardSimLib.Card;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Access.Sdk;
using static com.cyrodor.Access.Models.ModelsExtension.ReaderExtensions;
using CardType = Cyrodor.ZalleRix.CardSimLib.Card.CardType;
using Configuration = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration
{
    public partial class SensorParamPage : BaseParamsPage
    {
        public SensorProfile CurrentSensorProfile
        {
            get => currentSensorProfile;
            set
            {
                currentSensorProfile = value;
                OnPropertyChanged();
            }
        }

        public bool IsShowProfile
        {
            get => isShowProfile;
            set
            {
                isShowProfile = value;
                OnPropertyChanged();
            }
        }

        public bool IsNotUsingProfile
        {
            get => isNotUsingProfile;
            set
            {
                isNotUsingProfile = value;
                OnPropertyChanged();
            }
        }

        public bool IsShowSWDK
        {
            get => isShowSWDK;
            set
            {
                isShowSWDK = value;
                OnPropertyChanged();
            }
        }

        public bool IsShowMifare
        {
            get => isShowMifare;
            set
            {
                isShowMifare = value;
                OnPropertyChanged();
            }
        }

        public bool IsShowBitTransformation
        {
            get => isShowBitTransformation;
            set
            {
                isShowBitTransformation = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// isReadOnly decides the final value of isAllowToEdit, which onInitPageData copies into
        /// every section's IsEnabled. The flags are set through their backing fields, not the
        /// properties, so the OnPropertyChanged override does not run during construction.
        /// </summary>
        public SensorParamPage(Reader reader, bool forceIgnoreWifi, bool isReadOnly = false) : base(reader)
        {
            TAG = nameof(SensorParamPage);
            isAllowToEdit = true;
            isShowProfile = true;
            isNotUsingProfile = true;
            isShowBitTransformation = true;

            this.forceIgnoreWifi = forceIgnoreWifi;
            // This overrides the true assigned above, so a read-only page ends with isAllowToEdit
            // false.
            isAllowToEdit = !isReadOnly;
            InitializeComponent();
        }

        /// <summary>
        /// Recomputes OSDP and identity-system section visibility whenever IsNotUsingProfile or
        /// CurrentSensorProfile is raised. Every other property passes straight to the base
        /// implementation.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (string.Equals(propertyName, nameof(IsNotUsingProfile)))
            {
                if (iIdentitySystemSection != null)
                {
                    iIdentitySystemSection.IsVisibleBuildingSystemPicker = IsNotUsingProfile;
                }

                // With no profile in use, a reader that allows OSDP configuration forces the OSDP
                // section visible. The baud-rate field is hidden for the USB G4 sensor, even when
                // the section is shown.
                var isIoTSensor = iReader.AllowConfigOsdp();
                iOsdpSection.IsShowSection = checkToShowOSDPSection(isIoTSensor);
                iOsdpSection.IsShowBaudrate = checkToShowOSDPSection(isIoTSensor) && !iReader.IsIotUsbSensorG4();
            }
            else if (string.Equals(propertyName, nameof(CurrentSensorProfile)))
            {
                // Starts from the visibility implied by the current output flags alone. The
                // profile checks below may then force the section on.
                iOsdpSection.IsShowSection = checkToShowOSDPSection(false);
                if (CurrentSensorProfile != null)
                {
                    if (iIdentitySystemSection != null)
                    {
                        iIdentitySystemSection.IsVisibleCustomerDeviceNumber = false;
                    }

                    if (iOsdpSection != null)
                    {
                        if (currentSensorProfile.OneConfigData != null)
                        {
                            // A profile whose config outputs OSDP cards, or a USB G4 sensor whose
                            // profile uses USB OSDP, forces the section visible with the baud rate
                            // hidden.
                            if (currentSensorProfile.OneConfigData.IsOsdpCardOutput() ||
                                (iReader.IsIotUsbSensorG4() &&
                                 currentSensorProfile.OneConfigData.IsUsbOsdp()))
                            {
                                iOsdpSection.IsShowSection = checkToShowOSDPSection(true);
                                iOsdpSection.IsShowBaudrate = false;
                                // The profile's OSDP address is copied into the device ID field
                                // only for new readers and only when the address is positive.
                                if (iReader.IsNewReader() && currentSensorProfile.OneConfigData.Osdp != null &&
                                    currentSensorProfile.OneConfigData.Osdp.Address > 0)
                                {
                                    iOsdpSection.OsdpDeviceID = currentSensorProfile.OneConfigData.Osdp.Address.ToString();
                                }

                                // Returns early so that the fallback visibility reset at the end
                                // of this block does not hide the section just forced on.
                                base.OnPropertyChanged(propertyName);
                                return;
                            }
                        }

                        iOsdpSection.IsShowSection = checkToShowOSDPSection(false);
                    }
                }
                else
                {
                    if (iOsdpSection != null)
                    {
                        // With the profile cleared on a USB G4 sensor, the reader's own config
                        // decides visibility: the section is forced on only if that config uses
                        // USB OSDP.
                        if (iReader.IsIotUsbSensorG4())
                        {
                            iOsdpSection.IsShowBaudrate = false;
                            iOsdpSection.IsShowSection =
                                checkToShowOSDPSection(iReader.OneConfigData != null && iReader.OneConfigData.IsUsbOsdp());
                        }
                        else
                        {
                            iOsdpSection.IsShowBaudrate = true;
                        }
                    }
                }
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Page data is wired synchronously before the base one-time work starts. The continuation
        /// logs the total time in milliseconds: for example, 25,000,000 elapsed ticks / 10,000
        /// ticks per ms gives 2500 ms.
        /// </summary>
        protected override Task doOneTime()
        {
            long timerInit = DateTime.Now.Ticks;
            onInitPageData();

            return base.doOneTime().ContinueWith(task =>
            {
                Log.Debug(TAG, $"===== Config Sensor: Init Page Config Sensor Took {(DateTime.Now.Ticks - timerInit) / TimeSpan.TicksPerMillisecond} ms");
                // Rethrows any exception from the base task inside the continuation, so the task
                // returned to the caller still fails instead of completing quietly.
                task.GetAwaiter().GetResult();
            });
        }

        protected override async Task<bool> doExceptionHandled(Exception error)
        {
            return await base.doExceptionHandled(error);
        }

        /// <summary>
        /// Gives each section the reader and the editable flag, and connects section callbacks to
        /// the page handlers. It also sets the initial Wi-Fi, second media and Mifare visibility,
        /// and creates the submit, refresh and cancel commands.
        /// </summary>
        private void onInitPageData()
        {
            // iHeaderDeviceInfo
            iHeaderDeviceInfo.IReader = iOriginalReader;

            // iIdentitySystemSection
            iIdentitySystemSection.IReader = iReader;
            iIdentitySystemSection.IsEnabled = isAllowToEdit;

            // iSensorProfileSection
            iSensorProfileSection.IReader = iReader;
            iSensorProfileSection.IsEnabled = isAllowToEdit;

            // xInfoSection
            xInfoSection.IReader = iReader;
            xInfoSection.IsEnabled = isAllowToEdit;

            //iActivationSection
            iActivationSection.IReader = iReader;
            iActivationSection.IsEnabled = isAllowToEdit;

            //iJitterSection
            iJitterSection.IReader = iReader;
            iJitterSection.IsEnabled = isAllowToEdit;

            //iAutoDisconnectSection
            iAutoDisconnectSection.IReader = iReader;
            iAutoDisconnectSection.IsEnabled = isAllowToEdit;

            //txPowerSection
            txPowerSection.IReader = iReader;
            txPowerSection.IsEnabled = isAllowToEdit;
            // A recalculated transmit power is pushed into the activation section, so both
            // sections show the same value.
            txPowerSection.OnTxPowerCalculated = (result) =>
            {
                iActivationSection.RefreshTxPower(result);
            };

            //iContactSection
            iContactSection.IReader = iReader;
            iContactSection.IsEnabled = isAllowToEdit;

            //iMifareSection
            iMifareSection.IReader = iReader;
            iMifareSection.IsEnabled = isAllowToEdit;

            //iOsdpSection
            iOsdpSection.IReader = iReader;
            iOsdpSection.IsEnabled = isAllowToEdit;

            //iWifiSection
            iWifiSection.IReader = iReader;
            iWifiSection.IsEnabled = isAllowToEdit;

            // Wi-Fi is shown only when the constructor did not force it off and the reader
            // supports Wi-Fi. The section is refreshed only in that case.
            iWifiSection.IsShowSection = forceIgnoreWifi == false && iReader.IsSupportWifi();

            if (iWifiSection.IsShowSection == true)
            {
                iWifiSection.RefreshWifiSection();
            }

            iWifiSection.OnEnableWifiChanged = new Action<bool>(OnWifiEnableChanged);

            //iSecondMediaSection
            iSecondMediaSection.IReader = iReader;
            iSecondMediaSection.IsEnabled = isAllowToEdit;
            iSecondMediaSection.IsShowSection = iReader.IsSupportSecondMedia();

            //iAdvancedSection
            iAdvancedSection.IReader = iReader;
            iAdvancedSection.IsEnabled = isAllowToEdit;

            //iExtenderSection
            iExtenderSection.IReader = iReader;

            //iRelaySection
            iRelaySection.IReader = iReader;
            iRelaySection.IsEnabled = isAllowToEdit;

            //iHIDRModuleSection
            iHIDRModuleSection.OnModuleOutputChanged = new Action<IList<int>>(OnOutputChanged);
            // The HIDR module and inline sections both report to the same two handlers, so
            // whichever section raises a change last sets the output flags.
            iHIDRModuleSection.OnSecondMediaModuleOutputChanged = new Action<int>(OnSecondMediaOutputChanged);
            iHIDRModuleSection.IReader = iReader;
            iHIDRModuleSection.IsEnabled = isAllowToEdit;

            //iInlineSection
            iInlineSection.OnModuleOutputChanged = new Action<IList<int>>(OnOutputChanged);
            iInlineSection.OnSecondMediaModuleOutputChanged = new Action<int>(OnSecondMediaOutputChanged);
            iInlineSection.IReader = iReader;
            iInlineSection.IsEnabled = isAllowToEdit;

            //iLidarSection
            iLidarSection.IReader = iReader;
            iLidarSection.IsEnabled = isAllowToEdit;

            //iPirSection
            iPirSection.IReader = iReader;
            iPirSection.IsEnabled = isAllowToEdit;

            //iKeypadSection
            iKeypadSection.IReader = iReader;
            iKeypadSection.IsEnabled = isAllowToEdit;


            // iSensorProfileSection
            iSensorProfileSection.OnSensorProfileChanged = (sensorProfile) => refreshSensorProfileUi(sensorProfile);

            //iIdentitySystemSection
            iIdentitySystemSection.OnIdentitySystemChanged = (identitySystem) =>
            {
                // A new identity system updates the SDK config and stores its ID on the reader. It
                // then takes that system's card systems from iCardSystemMap to update the oldest
                // credential ID and the Mifare visibility.
                UpdateSDKConfig(identitySystem);
                var cardSystems = iCardSystemMap[identitySystem.ID];
                iReader.BuildingSystemId = identitySystem.ID;
                updateOldestCredentialSystemId(cardSystems);
                ShowHideMifareOptions(cardSystems);
            };

            // The initial Mifare visibility comes from the reader's current card system. If that
            // system is not found, the list stays empty and ShowHideMifareOptions leaves
            // IsShowMifare unchanged.
            var list = new List<CardSystem>();
            var cardSystem = context._BLDevices.get(iReader.CardSystemID);
            if (cardSystem != null)
            {
                list.Add(cardSystem);
            }

            ShowHideMifareOptions(list);

            //iSubmitSection
            iSubmitSection.SubmitCommand = new Command(async (sender) =>
            {
                // The button's clicked state is ended in finally, so it resets whether the submit
                // succeeds or throws. Exceptions go to ExceptionHandled with false instead of
                // escaping the command.
                var button = sender as ButtonState;
                try
                {
                    await submitChangeParams();
                }
                catch (Exception e)
                {
                    await ExceptionHandled(e, false);
                }
                finally
                {
                    button?.EndClicked();
                }
            });

            // refresh button
            refreshBtn.Command = new Command(Events.Bound(async () =>
            {
                // Each tap creates a new token source. refresh receives both the token and a
                // callback that cancels it, so refresh can cancel its own run.
                CancellationTokenSource cts = new CancellationTokenSource();
                await refresh(cts.Token, () => cts.Cancel());
            }, this, null, true));

            cancelBtn.Command = new Command(() => SetResult(null));
        }

        /// <summary>
        /// A null profile means no profile is in use: the sensor type field is shown and no name is
        /// built. Setting CurrentSensorProfile raises the OSDP visibility logic in
        /// OnPropertyChanged.
        /// </summary>
        private void refreshSensorProfileUi(SensorProfile sensorProfile)
        {
            IsNotUsingProfile = sensorProfile == null;

            if (xInfoSection != null)
            {
                xInfoSection.IsSensorTypeVisible = IsNotUsingProfile;
            }

            CurrentSensorProfile = sensorProfile;

            if (sensorProfile != null)
            {
                buildSensorName(sensorProfile.SensorType);
                xInfoSection.bindingSensorName();
            }
        }

        /// <summary>
        /// Mifare options appear only when the reader is a decal and at least one card system's
        /// format maps to the Mifare card type. Null entries are skipped.
        /// </summary>
        private void ShowHideMifareOptions(IList<CardSystem> cardSystems)
        {
            if (cardSystems == null || cardSystems.Count <= 0)
            {
                // we don't do anything when there is no iCredential or the card system is invalid.
                return;
            }

            var mifareCardSystems = cardSystems.Where(cardSystem => cardSystem != null
                                                                    && cardSystem.CardFormat?.TypeMapped?.Type == CardType.Mifare
                                                                    && iReader.IsDecal())
                .ToList();

            IsShowMifare = mifareCardSystems.Count > 0;
        }

        /// <summary>
        /// FirstOrDefault returns the matching value or 0, so each check is a presence test. For
        /// example, outputs {1, 4} give 4, which hides bit transformation and the advanced section.
        /// Outputs {3, 10} set both _showOsdp and _existedUsbOsdp.
        /// </summary>
        private void OnOutputChanged(IList<int> outputs)
        {
            int showBitTransformation = outputs.FirstOrDefault(i => i == 4);
            IsShowBitTransformation = showBitTransformation < 1;

            iAdvancedSection.IsShowSection = IsShowBitTransformation;

            var showOsdp = outputs.FirstOrDefault(i => i == 3);
            _showOsdp = showOsdp > 0;
            _existedUsbOsdp = outputs.FirstOrDefault(i => i == 10) > 0;

            iOsdpSection.IsShowSection = checkToShowOSDPSection(false);
        }

        /// <summary>
        /// Shows the OSDP section if any one output or auto-sense condition matches the reader's
        /// capability, or if the caller forces it with isShowSection true. Auto-sense counts only
        /// when the module or inline section both enables it and shows the sense option.
        /// </summary>
        private bool checkToShowOSDPSection(bool isShowSection)
        {
            return (
                       ((_showOsdp && iReader.IsSupportOSDP()) ||
                        (_existedUsbOsdp && iReader.IsIotUsbSensorG4()) ||
                        (iHIDRModuleSection.IsEnableOSDPAutoSense && iReader.IsHidRModuleG3OrG4() && iHIDRModuleSection.IsShowOSDPSense) ||
                        (iInlineSection.IsEnableOSDPAutoSense && iReader.IsIotSensorG3OrG4() && iInlineSection.IsShowOSDPSense)))
                   || isShowSection;
        }

        /// <summary>
        /// Second media is shown only for a supporting reader with a non-zero output while Wi-Fi is
        /// enabled; a missing Wi-Fi section counts as disabled. The output is stored on the reader
        /// even when the section stays hidden, but not when the second media section is null.
        /// </summary>
        private void OnSecondMediaOutputChanged(int output)
        {
            if (iSecondMediaSection == null)
            {
                return;
            }

            iSecondMediaSection.IsShowSection = iReader.IsSupportSecondMedia()
                                                && output != 0
                                                && (iWifiSection?.IsEnableWifi ?? false);

            iReader.SecondMediaOutputMode = (SecondMediaModuleOutput)output;
        }

        /// <summary>
        /// Turning Wi-Fi off hides the second media section and the second media output choice in
        /// both module sections. Turning it on shows them only for readers that support second
        /// media, and the section itself also needs a non-zero stored output mode.
        /// </summary>
        private void OnWifiEnableChanged(bool enable)
        {
            if (iSecondMediaSection != null)
            {
                iSecondMediaSection.IsShowSection = (iReader.IsSupportSecondMedia()
                                                     && (int)iReader.SecondMediaOutputMode != 0) && enable;
            }

            if (iInlineSection != null)
            {
                iInlineSection.IsShowSecondMediaOutput = iReader.IsSupportSecondMedia() && enable;
            }

            if (iHIDRModuleSection != null)
            {
                iHIDRModuleSection.IsShowSecondMediaOutput = iReader.IsSupportSecondMedia() && enable;
            }
        }

        protected override PickerWithLabel getIdentitySystemNamePicker()
        {
            return iIdentitySystemSection?.getIdentitySystemNamePicker();
        }

        protected override PickerWithLabel getSensorProfilePicker()
        {
            return iSensorProfileSection?.getSensorProfilePicker();
        }

        protected override ImageButtonHasLoading getImageButtonHasLoading()
        {
            return refreshBtn;
        }

        protected override Task OnUpdateSensorProfile(IList<SensorProfile> sensorProfiles)
        {
            iSensorProfileSection?.updateSensorProfiles(sensorProfiles);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Submit is enabled only when building systems exist and the identity section selects one.
        /// The selected system's activation distance then feeds the activation section. The contact
        /// source is refreshed in every case.
        /// </summary>
        protected override async Task OnIdentitySystemDataChanged(IList<BuildingSystem> buildingSystems, BuildingSystem currentBuildingSystem, GenericObjectViewerPaging viewerPaging)
        {
            if (buildingSystems != null && buildingSystems.Count > 0)
            {
                var selectedBuildingSystem = iIdentitySystemSection?.RefreshBuildingSystem(buildingSystems, currentBuildingSystem, viewerPaging);
                if (selectedBuildingSystem != null)
                {
                    iActivationSection?.SetActivationSource(selectedBuildingSystem.ActivationDistance);
                    // default activation value if no reader assigned into OPC
                    if (iReader.Serial == "0000000000000000")
                    {
                        iActivationSection?.SetActivationValue(30L);
                    }
                    iActivationSection?.SetActivationSource(selectedBuildingSystem.ActivationDistance);

                    iSubmitSection.IsEnableAction = true;
                }
                else
                {
                    iSubmitSection.IsEnableAction = false;
                }
            }
            else
            {
                iSubmitSection.IsEnableAction = false;
            }

            if (iContactSection != null)
            {
                await iContactSection.RefreshContactSource();
            }
        }

        /// <summary>
        /// When no profile is in use, this returns a dummy context and ProcessData acts on its
        /// isSuccess. Otherwise it writes the profile through IReaderService and returns the
        /// transport result.
        /// </summary>
        private async Task<PelririoTransportContext<Nothing>> ProcessSensorProfileData()
        {
            if (isNotUsingProfile)
            {
                return PelririoTransportContext<Nothing>.dummy();
            }

            if (iOsdpSection is { IsShowSection: true })
            {
                var osdpConfiguration = iReader.OsdpConfiguration;
                // A positive OSDP address entered on the page overrides the profile's own address.
                // If the reader config has no OSDP block yet, one is taken from the profile or
                // created empty before the address is set.
                if (osdpConfiguration is { Address: > 0 } && iReader.OneConfigData != null)
                {
                    if (iReader.OneConfigData.Osdp == null)
                    {
                        iReader.OneConfigData.Osdp = CurrentSensorProfile?.OneConfigData?.Osdp ?? new OSDPConf();
                    }

                    iReader.OneConfigData.Osdp.Address = iReader.OsdpConfiguration.Address;
                }
            }

            if (iWifiSection != null)
            {
                // Wi-Fi is switched off in the UI before the profile is written.
                iWifiSection.IsEnableWifi = false;
            }

            var transportData = await ServiceLocator.get<IReaderService>().writeSensorProfileConfig(iReader, CurrentSensorProfile);
            return transportData;
        }

        /// <summary>
        /// A successful profile write ends the submit here. Otherwise only visible sections write
        /// their data, in this order, so a hidden section's stale values are not applied.
        /// </summary>
        protected override async Task ProcessData()
        {
            var transportData = await ProcessSensorProfileData();
            if (transportData.isSuccess)
            {
                return;
            }

            if (iExtenderSection.IsShowSection)
            {
                iExtenderSection?.ProcessData(UpdateCardSystemID);
            }

            if (iRelaySection.IsShowSection)
            {
                iRelaySection.ProcessData();
            }

            await iActivationSection?.ProcessData();
            iIdentitySystemSection?.ProcessData();

            if (iHIDRModuleSection.IsShowSection)
            {
                await iHIDRModuleSection?.ProcessData();
            }

            if (iInlineSection.IsShowSection)
            {
                await iInlineSection?.ProcessData();
            }

            if (iKeypadSection.IsShowSection)
            {
                iKeypadSection.ProcessData();
            }

            if (iReader.IsSupportSecondMedia())
            {
                // The second media output is mapped only when the reader config already holds one:
                // the Alert mode becomes SecondMediaAlert, and any other mode becomes
                // SecondMediaVideo.
                if (iReader.OneConfigData?.secondSensorOutput != null)
                {
                    iReader.OneConfigData.secondSensorOutput = iReader.SecondMediaOutputMode == SecondMediaModuleOutput.Alert ? Configuration.CardOutput.SecondMediaAlert : Configuration.CardOutput.SecondMediaVideo;
                }
            }

            if (iSecondMediaSection.IsShowSection)
            {
                await iSecondMediaSection.ProcessData();
            }
        }

        /// <summary>
        /// Picks one of four config types: editing gives Update and a new configuration gives
        /// Trigger. Each has an auto-disconnect variant, used when the auto-disconnect section is
        /// on.
        /// </summary>
        protected override ReaderConfigType GetConfigType(bool isEdit)
        {
            bool isAutoDisconnect = iAutoDisconnectSection.IsAutoDisconnect();

            if (isEdit)
            {
                return isAutoDisconnect ? ReaderConfigType.UpdateAutoDisconnect : ReaderConfigType.Update;
            }

            return isAutoDisconnect ? ReaderConfigType.TriggerAutoDisconnect : ReaderConfigType.Trigger;
        }

        /// <summary>
        /// Contained identity systems are excluded from the identity system picker data.
        /// </summary>
        protected override bool FilterIdentitySystem(BuildingSystem buildingSystem)
        {
            return buildingSystem.IdentitySystemType != IdentitySystemType.Contained;
        }

        protected override async Task<bool> ValidData(Reader reader)
        {
            return await base.ValidData(reader);
        }
    }
}
