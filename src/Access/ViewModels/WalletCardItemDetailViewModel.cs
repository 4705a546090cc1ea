/*
 * Backs the detail screen for one wallet card. The constructor stores the card data, subscribes to
 * Bluetooth power and sensor callbacks, and fills the bindable properties from the card's
 * credential, company, user, building server and card system. Most setters raise change
 * notifications, and the NotifyPropertyChanged override chains side effects from one property to
 * others: it saves the auto-auth flag to the profile, resizes the avatar and recomputes which
 * Bluetooth-dependent rows show. The license title and the external wallet status run
 * asynchronously inside the primary credentials' runner and post their results back through the
 * main thread helper. Picker pairs keep a selected item and an enum-typed binding in step, and
 * getAppleWalletExportingStatus reduces the credential's state to at most one reason code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Pages.HomePage.AppleAccess;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.core.Models;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Access.Sdk;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.TranslatorUtils.Resources;
using AccessUtilities;
using CredentialRole = com.cyrodor.Access.Models.UserStatus;
using BuildingManager = com.cyrodor.Access.BL.Managers.BuildingSystemManager;
namespace com.cyrodor.Access.ViewModels
{
    /// <summary>
    /// The class holds one card for its whole life. The parameterless constructor leaves iData
    /// null, registers no Bluetooth handlers and fills no property.
    /// </summary>
    public class WalletCardItemDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// This is the only source of card state. It is assigned once in the constructor and read
        /// through CurrentBuildingAccess by the refresh paths.
        /// </summary>
        private readonly WalletCardData iData;

        public WalletCardData CardData
        {
            get => iData;
        }

        /// <summary>
        /// This is null when no card was given or the card carries no credential. updateInfo and
        /// updateExternalWallet return early on null. The other members that read it expect a
        /// credential to be present.
        /// </summary>
        private BuildingAccess CurrentBuildingAccess => iData?.Credential;

        /// <summary>
        /// The service is resolved from the service locator on each read, not cached in a field.
        /// </summary>
        private IAccessControlService configService => ServiceLocator.get<IAccessControlService>();

        public Func<bool, Task> OnLicenseAgreementDismiss { get; set; }

        public WalletCardItemDetailViewModel()
        {
        }

        /// <summary>
        /// The Bluetooth handlers are registered before updateInfo runs. A power callback can
        /// therefore already have updated IsBleStatus by the time doBindingCredentialSetting reads
        /// it at the end of updateInfo.
        /// </summary>
        public WalletCardItemDetailViewModel(WalletCardData data)
        {
            iData = data;
            RegisterBluetoothHandler();
            updateInfo();
        }

        /// <summary>
        /// The status callback and the sensor callback both feed the same BluetoothPowerHandle, so
        /// either source can change IsBleStatus.
        /// </summary>
        private void RegisterBluetoothHandler()
        {
            BluetoothManager.RegisterStatusHandler(BluetoothPowerHandle);
            BluetoothManager.RegisterSensorHandle(BluetoothPowerHandle);
        }

        /// <summary>
        /// The base notification is raised first, then the override reacts to the name that
        /// changed. The branches are else-if, so exactly one rule runs per notification, chosen by
        /// property name. A setter that raises its own name here triggers the matching rule.
        /// </summary>
        protected override void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.NotifyPropertyChanged(propertyName);

            // AuthenticateChangedEnabled starts false and nothing in this class sets it. The value
            // that updateInfo assigns during construction is therefore kept local. After the flag
            // is turned on, each real change of AutoAuthenticateStatus is written, including
            // changes made through the auto-auth picker.
            if (propertyName == nameof(AutoAuthenticateStatus) && AuthenticateChangedEnabled == true)
            {
                // The work is queued on the primary credentials' runner. With no primary
                // credentials the ?. skips it and the change stays in the view model. The card
                // data is synced only after the profile update has completed.
                AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials()?.RunnerHelper(async () =>
                {
                    await ProfileManager.Default.enableAutoAuthentication(CurrentBuildingAccess.ID, AutoAuthenticateStatus);
                    await iData?.SyncData();
                });
            }
            else if (string.Equals(propertyName, nameof(AvatarImage)) == true && !string.IsNullOrEmpty(AvatarImage))
            {
                // The avatar file is measured so its width keeps the image's aspect ratio at the
                // fixed AvatarHeight. For example, height 200 and a 400x100 image give 200*400/100
                // = 800, which is capped at screen width minus 80, so 320 on a 400-wide screen.
                var imgSize = global::Platform.MediaService.Instance.GetImageSize(AvatarImage);
                // A zero side would break the ratio (the height is the divisor). An image the size
                // call cannot measure leaves AvatarWidth at its previous value, which is 200 at
                // the start.
                if (imgSize.Height > 0 && imgSize.Width > 0)
                {
                    MainThreadHelper.NotifyOnMainThread(() => { AvatarWidth = Math.Min(AvatarHeight * imgSize.Width / imgSize.Height, Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width - 80); });
                }
            }
            else if (string.Equals(propertyName, nameof(HasPin)) == true || string.Equals(propertyName, nameof(HasLicense)) == true)
            {
                // The value is true when either HasPin or HasLicense is true, and false only when
                // both are false. It is recomputed on each change of either flag.
                ExpireIsLastItem = HasPin || HasLicense;
            }
            else if (string.Equals(propertyName, nameof(IsBleStatus)))
            {
                // With the credential setting hidden, the not-available notice is forced off and
                // IsShowAuthenticateSetting keeps its old value. With it shown, Bluetooth off
                // shows the notice and Bluetooth on shows the setting, so in that branch the two
                // are never both true.
                if (!IsShowCredentialSetting)
                {
                    IsShowAutoAuthNotAvailable = false;
                }
                else
                {
                    IsShowAutoAuthNotAvailable = !IsBleStatus;
                    IsShowAuthenticateSetting = IsBleStatus && IsShowCredentialSetting;
                }
            }
        }

        /// <summary>
        /// Fills the display properties from the card in one pass and stops at once when the card
        /// has no credential. The whole body goes to TaskRunner.RunAndSuppressError as a single
        /// lambda, and its steps run in the order written: avatar and names, anti-passback choices,
        /// asynchronous wallet and license refreshes, contact number, auto-auth flag, channel
        /// flags, and finally the picker bindings.
        /// </summary>
        void updateInfo()
        {
            if (CurrentBuildingAccess == null) return;

            AccessUtilities.TaskRunner.RunAndSuppressError(() =>
            {
                // update logo
                updateAvatar();
                // update org name
                OrgName = iData.Company.Name;
                // update user name
                UserName = iData.User.DisplayName;
                // update JobID
                Title = iData.Credential.JobType;

                // Guests get no anti-passback choices and no license-agreement refresh. For other
                // roles, the picker list is built from the server's supported modes, each labelled
                // by its enum description. The refresh is also skipped when the credential itself
                // is anonymous or guest, which is checked separately from the card's current role.
                if (iData.CurrentRole != (int)CredentialRole.Guest)
                {
                    AntiPassBackValues = CurrentBuildingAccess.BuildingServer.SupportedAntiPassbackModes.Select(v => new PickerDoubleValue(v.GetEnumDescription(), v)).ToList();

                    if (!CurrentBuildingAccess.IsAnonymousOrGuest())
                    {
                        // This call is started and not awaited. The license title below is
                        // computed from the agreement the building server already holds, or from
                        // one that updateLicenseStatus fetches itself.
                        BuildingManager.Default.UpdateBuildingLicenseAgreementAsync(CurrentBuildingAccess.BuildingSystemID);
                    }
                }
                // Both calls start asynchronous work and return before it finishes. Their results
                // arrive later through showTransportChannels and showLicenseTitle on the main
                // thread, after the rest of this pass has already run.
                updateExternalWallet();
                updateLicenseStatus(CurrentBuildingAccess.BuildingServer);

                // update phone number
                var writer = new AccessPassCommander(CurrentBuildingAccess);
                // Contact number rule: when the access pass has a write-and-SN applet, its failure
                // contact is used. Otherwise the building server's phone number is used.
                WriteAndSNApplet writeAndSnApplet = writer.hasWriteAndSN();
                if (writeAndSnApplet != null)
                {
                    ContactInformation = writeAndSnApplet.ContactWhenFailedToAccess;
                }
                else
                {
                    ContactInformation = CurrentBuildingAccess.BuildingServer.Phone;
                }

                // enable auto auth
                AutoAuthenticateStatus = CurrentBuildingAccess.CanExportAccessPass() == AccessPassExportStatus.Available && CurrentBuildingAccess.EnableAutoAuthentication;

                // Get transport channels
                var avaiableChannels = CurrentBuildingAccess.CardSystem.TransportChannels;
                // Each channel check takes the first matching entry, or the enum's default when
                // nothing matches. Comparing with > 0 treats the default as not found. These
                // checks only ever set a flag to true, so a channel absent from the list leaves
                // its flag as it was.
                var hasAndroidHCE = avaiableChannels.Where(e => e == TransportChannel.ANDROID_HCE).FirstOrDefault();
                if (hasAndroidHCE > 0)
                {
                    IsSupportAndroidHCE = true;
                }
                var hasAppleAccess = avaiableChannels.Where(e => e == TransportChannel.APPLE_ACCESS).FirstOrDefault();
                if (hasAppleAccess > 0)
                {
                    IsSupportAppleAccess = true;
                }
                var hasCyrodorBle = avaiableChannels.Where(e => e == TransportChannel.CYRODOR_BLE).FirstOrDefault();
                if (hasCyrodorBle > 0)
                {
                    IsSupportCyrodorBLE = true;
                }

                var hasMifareDesfire = avaiableChannels.Where(e => e == TransportChannel.PHYSICAL_DESFIRE).FirstOrDefault();
                if (hasMifareDesfire > 0)
                {
                    IsSupportMifareDesfire = true;
                }

                var hasVas = avaiableChannels.Where(e => e == TransportChannel.APPLE_VAS).FirstOrDefault();
                if (hasVas > 0)
                {
                    IsSupportAppleVas = true;
                }

                var hasHID = avaiableChannels.Where(e => e == TransportChannel.HID_ICLASS).FirstOrDefault();
                if (hasHID > 0)
                {
                    IsSupportHID = true;
                }

                // binding current setting
                doBindingCredentialSetting();

                // A local function may be called before its declaration inside the lambda.
                // Assigning AvatarImage triggers the measuring rule in NotifyPropertyChanged, but
                // only when the path differs from the current one.
                void updateAvatar()
                {
                    AvatarImage = UtilsHelper.GetImageFullPathByBuildingAccess(CurrentBuildingAccess);
                }
            });
        }

        /// <summary>
        /// Publishes a readable license agreement type for the building server as LicenseTitle.
        /// When the server has no agreement loaded, it finds the local user whose CompanyID matches
        /// the server's company, fetches or reuses the agreement by key for that user, and stores
        /// it on the server object so later calls take the else branch. A null server publishes an
        /// empty title.
        /// </summary>
        private async Task updateLicenseStatus(BuildingSystem bs)
        {
            await AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials()?.RunnerHelperAsync(async () =>
            {
                var licenseTitle = string.Empty;
                if (bs != null)
                {
                    if (bs.LicenseAgreement == null)
                    {
                        var users = await global::Platform.ManagerRegistry.Users.GetAllAsync();
                        // When no user matches the server's company, -1 is passed as the user ID
                        // to the agreement lookup.
                        var userId = users.FirstOrDefault(u => u.CompanyID == bs.CompanyID)?.ID ?? -1;
                        var targetBs = bs;

                        var license = await global::Platform.ManagerRegistry.LicenseAgreements.GetOrFetch(bs.LicenseAgreementKey, userId);
                        targetBs.LicenseAgreement = license;
                        licenseTitle = LicenseAgreementPage.GetLicenseAgreementType(bs.LicenseAgreement);
                    }
                    else
                    {
                        licenseTitle = LicenseAgreementPage.GetLicenseAgreementType(bs.LicenseAgreement);
                    }
                }

                // This runs on every path, so a null server replaces any earlier title with an
                // empty one.
                showLicenseTitle(licenseTitle);
            });
        }

        /// <summary>
        /// Fetches the external wallet status from the server only when the stored status has
        /// expired or force is true. A non-null result is logged and saved on the credential. The
        /// transport channel flags are then recomputed either way. The loading-indicator callback
        /// assigns ShowExternalWalletBtn from the bool it reports on completion.
        /// </summary>
        public async Task updateExternalWallet(bool force = false)
        {
            if (CurrentBuildingAccess == null) return;

            await AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials()?.RunnerHelperAsync(async () =>
            {
                Action<bool> OnCompleteFetch = (status =>
                {
                    ShowExternalWalletBtn = status;
                });

                // The expiry check comes first. With force set to true, the status is fetched even
                // while the stored one is still current.
                var needFetchStatus = global::Platform.ManagerRegistry.BuildingAccesses.checkAppleAccessStatusExpire(CurrentBuildingAccess) || force;
                if (needFetchStatus)
                {
                    var bA = await AppleAccessUIHelper.fetchAppleAccessStatus(CurrentBuildingAccess).RunWithLoadingIndicator(OnCompleteFetch);

                    // A null result writes nothing, and the channel flags below are derived from
                    // the status already stored on the credential.
                    if (bA != null)
                    {
                        Log.Debug(nameof(WalletCardItemDetailViewModel), $"fetchAppleAccessStatus - EnableAppleAccess: {bA.EnableAppleAccess}");
                        Log.Debug(nameof(WalletCardItemDetailViewModel), $"fetchAppleAccessStatus - AppleAccessUserIdLinked: {bA.AppleWalletInformation?.AppleAccessUserIdLinked}");
                        Log.Debug(nameof(WalletCardItemDetailViewModel), $"fetchAppleAccessStatus - ReasonInfo: {bA.AppleWalletInformation?.ReasonInfo}");
                        await global::Platform.ManagerRegistry.BuildingAccesses.updateAppleAccessStatus(CurrentBuildingAccess, bA);
                    }
                }
                // This runs whether or not a fetch happened, so the availability flags always
                // reflect the credential's latest stored status.
                showTransportChannels();
            });
        }

        /// <summary>
        /// Assigning EnableExternalWallet also moves ExternalWalletOpacity between 1 and 0.5. The
        /// call also recomputes ShowDisableAppleWalletReasonsBtn as a side effect of
        /// isEnableExternalWallet.
        /// </summary>
        public void updateEnableExternalWallet()
        {
            EnableExternalWallet = isEnableExternalWallet();
        }

        /// <summary>
        /// The wallet is enabled only when the user's per-credential setting allows adding to the
        /// wallet and the server allows VAS export, access export or both. For example, setting on,
        /// VAS off and access on gives true, while setting off gives false whatever the server
        /// allows. The method also sets ShowDisableAppleWalletReasonsBtn, so the reasons button
        /// shows when export is disabled or when the device limit is exceeded even though export is
        /// enabled.
        /// </summary>
        public bool isEnableExternalWallet()
        {
            var enableWalletInSetting = global::Platform.ManagerRegistry.WalletCredentialSettings.Get(CurrentBuildingAccess.ID).IsEnableAddToAppleWallet;
            var enableVasViaServer = CurrentBuildingAccess.IsEnableExportVas();
            var enableNativeAccessViaServer = CurrentBuildingAccess.IsEnableExportAppleAccess();

            var enableExternalWallet = enableWalletInSetting && (enableVasViaServer || enableNativeAccessViaServer);
            Log.Debug("ExternalWallet", $"Setting={enableWalletInSetting}, VAS={enableVasViaServer}, AppleAccess={enableNativeAccessViaServer} => {enableExternalWallet}");

            ShowDisableAppleWalletReasonsBtn = !enableExternalWallet || CurrentBuildingAccess.checkIfOverLimitDevice();
            return enableExternalWallet;
        }

        /// <summary>
        /// Returns a list with at most one reason: the first failing check in the fixed order
        /// below. When access is supported, the access checks run first. Passing them all does not
        /// return, so the VAS checks still follow. An empty list comes back only when every check
        /// that runs passes, the VAS checks included.
        /// </summary>
        public IList<AppleWalletStatus> getAppleWalletExportingStatus()
        {
            var statusList = new List<AppleWalletStatus>();
            bool isSupportAppleAccess = CurrentBuildingAccess.CardSystem.IsSupportAppleAccess();
            bool isSupportAppleVas = CurrentBuildingAccess.CardSystem.IsSupportAppleVas();
            // When the card system supports neither channel, one fixed reason is returned and
            // nothing else is checked.
            if (!isSupportAppleAccess && !isSupportAppleVas)
            {
                statusList.Add(AppleWalletStatus.NOT_SUPPORT_APPLE_ACCESS);
                return statusList;
            }

            if (isSupportAppleAccess)
            {
                // The wallet setting is checked again in the VAS section, so a card with the
                // setting off reports WALLET_SETTING_NOT_ENABLE from whichever section runs first.
                var enableWalletInSetting = global::Platform.ManagerRegistry.WalletCredentialSettings.Get(CurrentBuildingAccess.ID).IsEnableAddToAppleWallet;
                if (!enableWalletInSetting)
                {
                    statusList.Add(AppleWalletStatus.WALLET_SETTING_NOT_ENABLE);
                    return statusList;
                }

                // EnableAppleAccess
                var enableAppleAccess = CurrentBuildingAccess.EnableAppleAccess;
                var appleAccessInfo = CurrentBuildingAccess.AppleWalletInformation;

                Log.Debug(nameof(getAppleWalletExportingStatus), $"enableAppleAccess: {enableAppleAccess}");
                Log.Debug(nameof(getAppleWalletExportingStatus), $"appleAccessInfo - ReasonInfo: {appleAccessInfo?.ReasonInfo} - AppleAccessUserIdLinked: {appleAccessInfo?.AppleAccessUserIdLinked}");

                // The check order sets priority. A user mismatch outranks the license, date, limit
                // and disable-after-export reasons. A plain EnableAppleAccess of false with no
                // other cause reports ALREADY_USED, the same code as a user mismatch.
                if (CurrentBuildingAccess.IsAppleAccessUserNotMatch())
                {
                    statusList.Add(AppleWalletStatus.ALREADY_USED);
                    return statusList;
                }

                if (!CurrentBuildingAccess.IsLicenseAgreementValid())
                {
                    statusList.Add(AppleWalletStatus.APPLE_ACCESS_LICENSE_AGREEMENT_INVALID);
                    return statusList;
                }

                if (!CurrentBuildingAccess.IsExpireAndEffectiveDateValid())
                {
                    statusList.Add(AppleWalletStatus.CREDENTIAL_APPLE_ACCESS_INVALID);
                    return statusList;
                }

                if (CurrentBuildingAccess.IsAppleAccessOverLimit())
                {
                    statusList.Add(AppleWalletStatus.OVER_LIMIT_DEVICE);
                    return statusList;
                }

                if (CurrentBuildingAccess.IsAppleAccessLicenseInvalid())
                {
                    statusList.Add(AppleWalletStatus.LICENSE_APPLE_ACCESS_INVALID);
                    return statusList;
                }

                if (CurrentBuildingAccess.DisableAppleAccessAfterExporting)
                {
                    statusList.Add(AppleWalletStatus.DISABLE_AFTER_EXPORTING);
                    return statusList;
                }

                if (!enableAppleAccess)
                {
                    statusList.Add(AppleWalletStatus.ALREADY_USED);
                    return statusList;
                }
            }

            // This point is reached only when access is unsupported or every access check passed.
            if (!isSupportAppleVas)
            {
                statusList.Add(AppleWalletStatus.NOT_SUPPORT_APPLE_VAS);
                return statusList;
            }

            var enableWalletInSetting1 = global::Platform.ManagerRegistry.WalletCredentialSettings.Get(CurrentBuildingAccess.ID).IsEnableAddToAppleWallet;
            if (!enableWalletInSetting1)
            {
                statusList.Add(AppleWalletStatus.WALLET_SETTING_NOT_ENABLE);
                return statusList;
            }

            if (!CurrentBuildingAccess.IsSupportVasVisualTemplate)
            {
                statusList.Add(AppleWalletStatus.VISUAL_TEMPLATE_NOT_EXISTED);
                return statusList;
            }

            // The license and date checks repeat those of the access section but report
            // VAS-specific codes, so a caller can tell which section failed.
            if (!CurrentBuildingAccess.IsLicenseAgreementValid())
            {
                statusList.Add(AppleWalletStatus.LICENSE_VAS_INVALID);
                return statusList;
            }

            if (!CurrentBuildingAccess.IsExpireAndEffectiveDateValid())
            {
                statusList.Add(AppleWalletStatus.CREDENTIAL_VAS_INVALID);
                return statusList;
            }

            return statusList;
        }

        #region login information

        /// <summary>
        /// The title is assigned through the main thread helper because updateLicenseStatus reaches
        /// this after awaits, on whatever context those resume on.
        /// </summary>
        private void showLicenseTitle(string title)
        {
            MainThreadHelper.NotifyOnMainThread(() =>
            {
                LicenseTitle = title;
            });
        }

        /// <summary>
        /// Repeats the channel scan from updateInfo on the main thread, and for three channels it
        /// also sets availability. HCE availability comes from CanExportAccessPass, Apple access
        /// availability from IsEnableExportAppleAccess, and DESFire availability from
        /// IsEnableExportVas. Support flags are only ever raised here, while availability flags are
        /// assigned true or false each time.
        /// </summary>
        void showTransportChannels()
        {
            MainThreadHelper.NotifyOnMainThread(() =>
            {
                var avaiableChannels = CurrentBuildingAccess.CardSystem.TransportChannels;
                // check hce
                var hasAndroidHCE = avaiableChannels.Where(e => e == TransportChannel.ANDROID_HCE).FirstOrDefault();
                if (hasAndroidHCE > 0)
                {
                    IsSupportAndroidHCE = true;
                    IsAndroidHCEAvailable = CurrentBuildingAccess.CanExportAccessPass() == AccessPassExportStatus.Available;
                }

                var hasAppleAccess = avaiableChannels.Where(e => e == TransportChannel.APPLE_ACCESS).FirstOrDefault();
                if (hasAppleAccess > 0)
                {
                    IsSupportAppleAccess = true;
                    IsAppleWalletAvailable = CurrentBuildingAccess.IsEnableExportAppleAccess();
                }

                var hasCyrodorBle = avaiableChannels.Where(e => e == TransportChannel.CYRODOR_BLE).FirstOrDefault();
                if (hasCyrodorBle > 0)
                {
                    IsSupportCyrodorBLE = true;
                }

                var hasMifareDesfire = avaiableChannels.Where(e => e == TransportChannel.PHYSICAL_DESFIRE).FirstOrDefault();
                if (hasMifareDesfire > 0)
                {
                    IsSupportMifareDesfire = true;
                    IsMiFareDESFireAvailable = CurrentBuildingAccess.IsEnableExportVas();
                }

                var hasVas = avaiableChannels.Where(e => e == TransportChannel.APPLE_VAS).FirstOrDefault();
                if (hasVas > 0)
                {
                    IsSupportAppleVas = true;
                }

                var hasHID = avaiableChannels.Where(e => e == TransportChannel.HID_ICLASS).FirstOrDefault();
                if (hasHID > 0)
                {
                    IsSupportHID = true;
                }
            });
        }

        #endregion  login information

        /// <summary>
        /// Builds the auto-auth and access-feedback picker lists and hands this view model to the
        /// profile manager under the card's ID. It ends by deriving the two Bluetooth-dependent row
        /// flags from the current IsBleStatus and IsShowCredentialSetting, so at most one of them
        /// is true.
        /// </summary>
        private void doBindingCredentialSetting()
        {
            // Binding auto auth
            var pickerValues = new List<PickerValue>()
            {
                new PickerValue((long)com.cyrodor.Access.Models.AutoAuthMode.Leashing, TranslationData.SETTING_AUTO_AUTH_LEASHING, false),
                new PickerValue((long)com.cyrodor.Access.Models.AutoAuthMode.Scanning, TranslationData.SETTING_AUTO_AUTH_SCANNING, false),
                new PickerValue((long)com.cyrodor.Access.Models.AutoAuthMode.LeashingAndScanning, TranslationData.SETTING_AUTO_AUTH_LEASHING_SCANNING, false),
                new PickerValue((long)com.cyrodor.Access.Models.AutoAuthMode.Off, TranslationData.SETTING_AUTO_AUTH_OFF, false),
            };

            // The auto-auth list is replaced only when it is missing or has a different count. An
            // existing list of four items therefore keeps its instances, which matters because
            // AutoAuthenSelected is compared by reference. The feedback list is rebuilt on every
            // call.
            if (AutoAuthenValues == null || AutoAuthenValues.Count != pickerValues.Count)
                AutoAuthenValues = pickerValues;

            AccessFeedbackValues = new List<PickerValue>()
            {
                new PickerValue((long)com.cyrodor.Access.Models.AccessFeedbackType.Silent, TranslationData.SETTING_BACKGROUND_SILENT, false),
                new PickerValue((long)com.cyrodor.Access.Models.AccessFeedbackType.Vibrate, TranslationData.SETTING_BACKGROUND_VIBRATES, false),
                new PickerValue((long)com.cyrodor.Access.Models.AccessFeedbackType.Buzzer, TranslationData.SETTING_BACKGROUND_BUZZER, false)
            };

            ProfileManager.Default.OnExportStatusUpdate(iData.ID, this);

            IsShowAuthenticateSetting = IsBleStatus && IsShowCredentialSetting;
            IsShowAutoAuthNotAvailable = !IsBleStatus && IsShowCredentialSetting;
        }

        /// <summary>
        /// These are thin pass-throughs to the credential's server export flags, for callers that
        /// hold only the view model.
        /// </summary>
        public bool IsEnableExportVas() => CurrentBuildingAccess.IsEnableExportVas();

        public bool IsEnableExportAppleAccess() => CurrentBuildingAccess.IsEnableExportAppleAccess();

        #region auth setting information

        private bool isEnableAddToAppleWallet;

        public bool IsEnableAddToAppleWallet
        {
            get => isEnableAddToAppleWallet;
            set
            {
                isEnableAddToAppleWallet = value;
                NotifyPropertyChanged(nameof(IsEnableAddToAppleWallet));
            }
        }

        private bool isShowCredentialSetting = false;

        /// <summary>
        /// Showing the credential settings hides the authenticate switch, and hiding them shows it.
        /// This setter does not rerun the Bluetooth rules. IsShowAutoAuthNotAvailable therefore
        /// changes only on the next IsBleStatus change or the next doBindingCredentialSetting call.
        /// </summary>
        public bool IsShowCredentialSetting
        {
            get => isShowCredentialSetting;
            set
            {
                isShowCredentialSetting = value;
                IsShowAuthenticateSwitch = !value;
                NotifyPropertyChanged(nameof(IsShowCredentialSetting));
            }
        }

        /// <summary>
        /// The getter reads the selected picker item, so a selection must exist first. The setter
        /// selects from AutoAuthenValues only when nothing is selected yet, matching by numeric
        /// value. After that, incoming values are ignored and only a notification is raised. For
        /// example, setting Scanning with no selection picks the Scanning item from the list of
        /// four, which runs the AutoAuthenSelected setter.
        /// </summary>
        public com.cyrodor.Access.Models.AutoAuthMode AutoAuthenticateStatusBinding { get => (com.cyrodor.Access.Models.AutoAuthMode)AutoAuthenSelected.Value; set
            {
                if (AutoAuthenSelected == null)
                    AutoAuthenSelected = AutoAuthenValues.FirstOrDefault(v => v.Value == (int)value);
                else
                    NotifyPropertyChanged(nameof(AutoAuthenticateStatusBinding));
            }
        }

        private IList<PickerValue> autoAuthenValues = null;

        public IList<PickerValue> AutoAuthenValues
        {
            get => autoAuthenValues;
            set
            {
                autoAuthenValues = value;
                NotifyPropertyChanged(nameof(AutoAuthenValues));
            }
        }

        private PickerValue autoAuthenSelected;

        /// <summary>
        /// Null, or the instance already selected, is ignored. A new item is stored first, then
        /// pushed to the binding, the description and AutoAuthenticateStatus. Because the item is
        /// already stored, the nested binding setter sees a selection and only raises its own
        /// notification, so the two setters do not recurse.
        /// </summary>
        public PickerValue AutoAuthenSelected
        {
            get => autoAuthenSelected;
            set
            {
                if (value == null || autoAuthenSelected == value)
                {
                    return;
                }

                autoAuthenSelected = value;
                AutoAuthenticateStatusBinding = (com.cyrodor.Access.Models.AutoAuthMode)((int)value.Value);
                AutoAuthenDescription = value.Description;
                changeAutoAuthenticateStatus(value.Value);
                NotifyPropertyChanged(nameof(AutoAuthenSelected));
            }
        }

        private string autoAuthenDescription;

        public string AutoAuthenDescription
        {
            get => autoAuthenDescription;
            set
            {
                autoAuthenDescription = value;
                NotifyPropertyChanged(nameof(AutoAuthenDescription));
            }
        }

        private bool isEditEnableAutoAuthen = false;

        public bool IsEditEnableAutoAuthen
        {
            get => isEditEnableAutoAuthen;
            set
            {
                isEditEnableAutoAuthen = value;
                NotifyPropertyChanged(nameof(IsEditEnableAutoAuthen));
            }
        }

        #endregion auth setting information

        #region Accesss feedback information

        /// <summary>
        /// Uses the same selection pattern as the auto-auth binding, but over AccessFeedbackValues.
        /// Choosing a feedback item changes no other setting in this class.
        /// </summary>
        public com.cyrodor.Access.Models.AccessFeedbackType AccessFeedbackStatusBinding { get => (com.cyrodor.Access.Models.AccessFeedbackType)AccessFeedbackSelected.Value; set
            {
                if (AccessFeedbackSelected == null)
                    AccessFeedbackSelected = AccessFeedbackValues.FirstOrDefault(v => v.Value == (int)value);
                else
                    NotifyPropertyChanged(nameof(AccessFeedbackStatusBinding));
            }
        }

        private PickerValue accessFeedbackSelected;

        public PickerValue AccessFeedbackSelected
        {
            get => accessFeedbackSelected;
            set
            {
                if (value == null || accessFeedbackSelected == value)
                {
                    return;
                }

                accessFeedbackSelected = value;
                AccessFeedbackStatusBinding = (com.cyrodor.Access.Models.AccessFeedbackType)value.Value;
                NotifyPropertyChanged(nameof(AccessFeedbackSelected));
            }
        }

        private IList<PickerValue> accessFeedbackValues;

        public IList<PickerValue> AccessFeedbackValues
        {
            get => accessFeedbackValues;
            set
            {
                accessFeedbackValues = value;
                NotifyPropertyChanged(nameof(AccessFeedbackValues));
            }
        }

        private bool isEditEnableAccessFeedback = false;

        /// <summary>
        /// The edit-enable flags notify on every assignment, including assignments of the same
        /// value.
        /// </summary>
        public bool IsEditEnableAccessFeedback
        {
            get => isEditEnableAccessFeedback;
            set
            {
                isEditEnableAccessFeedback = value;
                NotifyPropertyChanged(nameof(IsEditEnableAccessFeedback));
            }
        }

        #endregion Accesss feedback information

        #region shake to authen information

        private bool isShakeToAuthen;

        /// <summary>
        /// Unlike the edit-enable flags, this setter notifies only on an actual change.
        /// </summary>
        public bool IsShakeToAuthen
        {
            get => isShakeToAuthen;
            set
            {
                if (isShakeToAuthen != value)
                {
                    isShakeToAuthen = value;
                    NotifyPropertyChanged(nameof(IsShakeToAuthen));
                }
            }
        }

        private bool isEditEnableShakeToAuthen = false;

        public bool IsEditEnableShakeToAuthen
        {
            get => isEditEnableShakeToAuthen;
            set
            {
                isEditEnableShakeToAuthen = value;
                NotifyPropertyChanged(nameof(IsEditEnableShakeToAuthen));
            }
        }

        #endregion shake to authen information

        #region antipassback information

        /// <summary>
        /// The match uses exact double equality, so the incoming value must equal one of the list's
        /// DoubleValue entries. With no match, FirstOrDefault yields null, which the
        /// AntiPassBackSelected setter ignores.
        /// </summary>
        public double AntiPassBackStatusBinding
        {
            get => AntiPassBackSelected.DoubleValue; set
            {
                if (AntiPassBackSelected == null)
                {
                    AntiPassBackSelected = AntiPassBackValues.FirstOrDefault(v => v.DoubleValue == value);
                    return;
                }
                NotifyPropertyChanged(nameof(AntiPassBackStatusBinding));
             }
        }

        private PickerDoubleValue antiPassBackSelected;

        public PickerDoubleValue AntiPassBackSelected
        {
            get => antiPassBackSelected;
            set
            {
                if (value == null || value == antiPassBackSelected)
                {
                    return;
                }

                antiPassBackSelected = value;
                AntiPassBackStatusBinding = value.DoubleValue;
                NotifyPropertyChanged(nameof(AntiPassBackSelected));
            }
        }

        /// <summary>
        /// This flag starts true, unlike the other edit-enable flags, which start false.
        /// </summary>
        private bool isEditEnableAntiPassBack = true;

        public bool IsEditEnableAntiPassBack
        {
            get => isEditEnableAntiPassBack;
            set
            {
                isEditEnableAntiPassBack = value;
                NotifyPropertyChanged(nameof(IsEditEnableAntiPassBack));
            }
        }

        private IList<PickerDoubleValue> antiPassBackValues;

        public IList<PickerDoubleValue> AntiPassBackValues
        {
            get => antiPassBackValues;
            set
            {
                antiPassBackValues = value;
                NotifyPropertyChanged(nameof(AntiPassBackValues));
            }
        }

        #endregion antipassback information

        /// <summary>
        /// Every mode except Off counts as enabled, so Leashing and LeashingAndScanning both give
        /// true. Because the flag's setter skips unchanged values, switching from Leashing to
        /// Scanning raises no notification and causes no second profile write.
        /// </summary>
        private void changeAutoAuthenticateStatus(long modeChange)
        {
            AutoAuthenticateStatus = modeChange != (long)AutoAuthMode.Off;
        }

        private bool authenticateChangedEnabled;

        /// <summary>
        /// This flag gates the saving of AutoAuthenticateStatus changes in NotifyPropertyChanged.
        /// Turning it on does not write the current value by itself.
        /// </summary>
        public bool AuthenticateChangedEnabled
        {
            get => authenticateChangedEnabled;
            set
            {
                if (authenticateChangedEnabled != value)
                {
                    authenticateChangedEnabled = value;
                    NotifyPropertyChanged(nameof(AuthenticateChangedEnabled));
                }
            }
        }

        private bool isShowAuthenticateSwitch = false;

        public bool IsShowAuthenticateSwitch
        {
            get => isShowAuthenticateSwitch;
            set
            {
                if (isShowAuthenticateSwitch != value)
                {
                    isShowAuthenticateSwitch = value;
                    NotifyPropertyChanged(nameof(IsShowAuthenticateSwitch));
                }
            }
        }

        private bool autoAuthenticateStatus;

        /// <summary>
        /// The flag is set by updateInfo, as true only when export is available and auto
        /// authentication is enabled on the credential, and by the picker through
        /// changeAutoAuthenticateStatus. Each real change runs the saving rule in
        /// NotifyPropertyChanged.
        /// </summary>
        public bool AutoAuthenticateStatus
        {
            get => autoAuthenticateStatus;
            set
            {
                if (autoAuthenticateStatus != value)
                {
                    autoAuthenticateStatus = value;
                    NotifyPropertyChanged(nameof(AutoAuthenticateStatus));
                }
            }
        }

        #region Passcode infomation

        private string lastUse;

        public string LastUse
        {
            get => lastUse;
            set
            {
                if (lastUse != value)
                {
                    lastUse = value;
                    NotifyPropertyChanged(nameof(LastUse));
                }
            }
        }

        private string expire;

        public string Expire
        {
            get => expire;
            set
            {
                if (expire != value)
                {
                    expire = value;
                    NotifyPropertyChanged(nameof(Expire));
                }
            }
        }

        private bool expireIsLastItem = false;

        public bool ExpireIsLastItem
        {
            get => expireIsLastItem;
            set
            {
                if (expireIsLastItem != value)
                {
                    expireIsLastItem = value;
                    NotifyPropertyChanged(nameof(ExpireIsLastItem));
                }
            }
        }

        private string effectDate;

        /// <summary>
        /// Unlike its neighbours, this setter notifies on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public string EffectDate
        {
            get => effectDate;
            set
            {
                effectDate = value;
                NotifyPropertyChanged(nameof(EffectDate));
            }
        }

        #endregion Passcode infomation

        #region Logout infomation

        private string identitySystem;

        public string IdentitySystem
        {
            get => identitySystem;
            set
            {
                if (identitySystem != value)
                {
                    identitySystem = value;
                    NotifyPropertyChanged(nameof(IdentitySystem));
                }
            }
        }

        private string contactInformation;

        public string ContactInformation
        {
            get => contactInformation;
            set
            {
                // The value comes either from the write-and-SN applet or from the server phone
                // number, whichever updateInfo chose.
                if (contactInformation != value)
                {
                    contactInformation = value;
                    NotifyPropertyChanged(nameof(ContactInformation));
                }
            }
        }

        private string accountLogin;

        public string AccountLogin
        {
            get => accountLogin;
            set
            {
                if (accountLogin != value)
                {
                    accountLogin = value;
                    NotifyPropertyChanged(nameof(AccountLogin));
                }
            }
        }

        #endregion Logout infomation

        #region User Information

        private string orgName;

        public string OrgName
        {
            get => orgName;
            set
            {
                if (orgName != value)
                {
                    orgName = value;
                    NotifyPropertyChanged(nameof(OrgName));
                }
            }
        }

        private string userName;

        public string UserName
        {
            get => userName;
            set
            {
                if (userName != value)
                {
                    userName = value;
                    NotifyPropertyChanged(nameof(UserName));
                }
            }
        }

        private string avatarImage;

        /// <summary>
        /// A new non-empty path triggers image measurement in NotifyPropertyChanged. A null or
        /// empty path skips it and leaves AvatarWidth unchanged.
        /// </summary>
        public string AvatarImage
        {
            get => avatarImage;
            set
            {
                if (avatarImage != value)
                {
                    avatarImage = value;
                    NotifyPropertyChanged(nameof(AvatarImage));
                }
            }
        }

        /// <summary>
        /// Both sides start at 200. Only AvatarWidth is recomputed from the image, and AvatarHeight
        /// stays at its value unless set directly.
        /// </summary>
        private double avatarWidth = 200;

        public double AvatarWidth
        {
            get => avatarWidth;
            set
            {
                if (avatarWidth != value)
                {
                    avatarWidth = value;
                    NotifyPropertyChanged(nameof(AvatarWidth));
                }
            }
        }

        private double avatarHeight = 200;

        public double AvatarHeight
        {
            get => avatarHeight;
            set
            {
                if (avatarHeight != value)
                {
                    avatarHeight = value;
                    NotifyPropertyChanged(nameof(AvatarHeight));
                }
            }
        }

        /// <summary>
        /// The initial value is empty rather than null. String.Equals compares by value, so setting
        /// the same job type again raises nothing.
        /// </summary>
        private string title = string.Empty;

        public string Title
        {
            get => title;
            set
            {
                if (!String.Equals(title, value))
                {
                    title = value;
                    NotifyPropertyChanged(nameof(Title));
                }
            }
        }

        #endregion User Information

        #region BluetoothStatus

        /// <summary>
        /// The property is expression-bodied, so each read builds a new delegate. The argument is
        /// ignored, and the warning appears whenever IsBleStatus is false.
        /// </summary>
        public Func<object, Task> OnUnknowBlueTooth_Clicked => async (object unused) =>
        {
            if (IsBleStatus != true)     // bt off/ios: intial state
            {
                await Toast.Warning(TranslationData.WARNING, TranslationData.SETTING_AUTO_AUTH_UNKNOW_WARNING);
            }
        };

        /// <summary>
        /// Moves to the main thread before comparing and assigning, so the check and the write run
        /// on the same thread. A real change notifies IsBleStatus, which reruns the visibility
        /// rules in NotifyPropertyChanged.
        /// </summary>
        private void BluetoothPowerHandle(bool status)
        {
            MainThreadHelper.NotifyOnMainThread(() =>
            {
                if (status != IsBleStatus)
                {
                    IsBleStatus = status;
                }
            });
        }

        #endregion BluetoothStatus

        #region Settings

        private bool isShowAuthenticateSetting;

        public bool IsShowAuthenticateSetting
        {
            get => isShowAuthenticateSetting;
            set
            {
                if (isShowAuthenticateSetting != value)
                {
                    isShowAuthenticateSetting = value;
                    NotifyPropertyChanged(nameof(IsShowAuthenticateSetting));
                }
            }
        }

        private bool isBleStatus;

        /// <summary>
        /// This starts false, so until the first Bluetooth callback the view treats Bluetooth as
        /// off. doBindingCredentialSetting then shows the not-available notice when the credential
        /// setting is visible.
        /// </summary>
        public bool IsBleStatus
        {
            get => isBleStatus;
            set
            {
                if (isBleStatus != value)
                {
                    isBleStatus = value;
                    NotifyPropertyChanged(nameof(IsBleStatus));
                }
            }
        }

        private bool isShowAutoAuthNotAvailable;

        public bool IsShowAutoAuthNotAvailable
        {
            get => isShowAutoAuthNotAvailable;
            set
            {
                if (isShowAutoAuthNotAvailable != value)
                {
                    isShowAutoAuthNotAvailable = value;
                    NotifyPropertyChanged(nameof(IsShowAutoAuthNotAvailable));
                }
            }
        }

        private bool hasPin;

        /// <summary>
        /// A change here recomputes ExpireIsLastItem through NotifyPropertyChanged.
        /// </summary>
        public bool HasPin
        {
            get => hasPin;
            set
            {
                if (hasPin != value)
                {
                    hasPin = value;
                    NotifyPropertyChanged(nameof(HasPin));
                }
            }
        }

        /// <summary>
        /// The support and availability flags in this region notify on every assignment, so each
        /// channel scan raises their notifications again even when the value has not changed.
        /// </summary>
        private bool _isAndroidHCE;

        public bool IsSupportAndroidHCE
        {
            get => _isAndroidHCE;
            set
            {
                _isAndroidHCE = value;
                NotifyPropertyChanged(nameof(IsSupportAndroidHCE));
            }
        }

        private bool _isAndroidHCEAvailable;

        public bool IsAndroidHCEAvailable
        {
            get => _isAndroidHCEAvailable;
            set
            {
                _isAndroidHCEAvailable = value;
                NotifyPropertyChanged(nameof(IsAndroidHCEAvailable));
            }
        }

        private bool _isSupportAppleAccess;

        public bool IsSupportAppleAccess
        {
            get => _isSupportAppleAccess;
            set
            {
                _isSupportAppleAccess = value;
                NotifyPropertyChanged(nameof(IsSupportAppleAccess));
            }
        }

        private bool _isSupportAppleVas;

        public bool IsSupportAppleVas
        {
            get => _isSupportAppleVas;
            set
            {
                _isSupportAppleVas = value;
                NotifyPropertyChanged(nameof(IsSupportAppleVas));
            }
        }

        private bool _isAppleWalletAvailable;

        public bool IsAppleWalletAvailable
        {
            get => _isAppleWalletAvailable;
            set
            {
                _isAppleWalletAvailable = value;
                NotifyPropertyChanged(nameof(IsAppleWalletAvailable));
            }
        }

        private bool _isMifareDesfire;

        public bool IsSupportMifareDesfire
        {
            get => _isMifareDesfire;
            set
            {
                _isMifareDesfire = value;
                NotifyPropertyChanged(nameof(IsSupportMifareDesfire));
            }
        }

        private bool isMiFareDESFireAvailable;

        public bool IsMiFareDESFireAvailable
        {
            get => isMiFareDESFireAvailable;
            set
            {
                isMiFareDESFireAvailable = value;
                NotifyPropertyChanged(nameof(IsMiFareDESFireAvailable));
            }
        }

        private bool isCyrodorBle;

        public bool IsSupportCyrodorBLE
        {
            get => isCyrodorBle;
            set
            {
                isCyrodorBle = value;
                NotifyPropertyChanged(nameof(IsSupportCyrodorBLE));
            }
        }

        /// <summary>
        /// Unlike the neighbouring flags, this auto-property raises no change notification.
        /// </summary>
        public bool IsHIDAvailable { get; set; }

        private bool _isSupportHID;

        public bool IsSupportHID
        {
            get => _isSupportHID;
            set
            {
                _isSupportHID = value;
                NotifyPropertyChanged(nameof(IsSupportHID));
            }
        }

        private bool enableExternalWallet;

        /// <summary>
        /// This flag drives the opacity: enabled gives 1 and disabled gives 0.5. Both fields start
        /// at their disabled values, so they agree before the first assignment.
        /// </summary>
        public bool EnableExternalWallet
        {
            get => enableExternalWallet;
            set
            {
                if (enableExternalWallet != value)
                {
                    enableExternalWallet = value;
                    ExternalWalletOpacity = value ? 1:0.5;
                    NotifyPropertyChanged(nameof(EnableExternalWallet));
                }
            }
        }

        private bool showExternalWalletBtn = true;

        /// <summary>
        /// This starts true and is reassigned by the completion callback of the status fetch in
        /// updateExternalWallet.
        /// </summary>
        public bool ShowExternalWalletBtn
        {
            get => showExternalWalletBtn;
            set
            {
                if (showExternalWalletBtn != value)
                {
                    showExternalWalletBtn = value;
                    NotifyPropertyChanged(nameof(ShowExternalWalletBtn));
                }
            }
        }

        private double externalWalletOpacity = 0.5;

        public double ExternalWalletOpacity
        {
            get => externalWalletOpacity;
            // The setter is private, so only EnableExternalWallet changes the opacity.
            private set
            {
                if (externalWalletOpacity != value)
                {
                    externalWalletOpacity = value;
                    NotifyPropertyChanged(nameof(ExternalWalletOpacity));
                }
            }
        }

        private bool _showDisableAppleWalletReasonsBtn = true;

        /// <summary>
        /// This starts true and is recomputed only inside isEnableExternalWallet.
        /// </summary>
        public bool ShowDisableAppleWalletReasonsBtn
        {
            get => _showDisableAppleWalletReasonsBtn;
            set
            {
                if (_showDisableAppleWalletReasonsBtn != value)
                {
                    _showDisableAppleWalletReasonsBtn = value;
                    NotifyPropertyChanged(nameof(ShowDisableAppleWalletReasonsBtn));
                }
            }
        }

        #endregion Settings

        #region Pin

        private ICommand pinCommand;
        /// <summary>
        /// Nothing in this class creates this command. It is supplied through the setter, which
        /// notifies only when a different instance is assigned.
        /// </summary>
        public ICommand PinCommand
        {
            get => pinCommand;
            set
            {
                if (pinCommand != value)
                {
                    pinCommand = value;
                    NotifyPropertyChanged(nameof(PinCommand));
                }
            }
        }

        #endregion Pin

        #region License

        private bool hasLicense;
        private string licenseTitle;

        /// <summary>
        /// Nothing in this class sets HasLicense, but each change recomputes ExpireIsLastItem
        /// through NotifyPropertyChanged.
        /// </summary>
        public bool HasLicense
        {
            get => hasLicense;
            set
            {
                if (hasLicense != value)
                {
                    hasLicense = value;
                    NotifyPropertyChanged(nameof(HasLicense));
                }
            }
        }

        /// <summary>
        /// This is set by updateLicenseStatus through showLicenseTitle. It is empty when the
        /// building server is null.
        /// </summary>
        public string LicenseTitle
        {
            get => licenseTitle;
            set
            {
                if (licenseTitle != value)
                {
                    licenseTitle = value;
                    NotifyPropertyChanged(nameof(LicenseTitle));
                }
            }
        }

        private ICommand licenseCommand;
        public ICommand LicenseCommand
        {
            get => licenseCommand;
            set
            {
                if (licenseCommand != value)
                {
                    licenseCommand = value;
                    NotifyPropertyChanged(nameof(LicenseCommand));
                }
            }
        }

        private bool hasLog;
        private ICommand logCommand;

        /// <summary>
        /// Like the other command-backed rows, this flag is set from outside this class and
        /// notifies only on change.
        /// </summary>
        public bool HasLog
        {
            get => hasLog;
            set
            {
                if (hasLog != value)
                {
                    hasLog = value;
                    NotifyPropertyChanged(nameof(HasLog));
                }
            }
        }

        public ICommand LogCommand
        {
            get => logCommand;
            set
            {
                if (logCommand != value)
                {
                    logCommand = value;
                    NotifyPropertyChanged(nameof(LogCommand));
                }
            }
        }

        #endregion License

        #region credential switches
        // The switches WalletCardItemDetailPagePartial maps to the card's stored
        // setting.
        private bool cars, cry, fio, mids, socials, recovery, pushNotification, notifications;

        /// <summary>
        /// Each of these setters stores the value and notifies unconditionally. None of them
        /// touches other state or saves anything in this class.
        /// </summary>
        public bool Cars { get => cars; set { cars = value; NotifyPropertyChanged(nameof(Cars)); } }
        public bool Cry { get => cry; set { cry = value; NotifyPropertyChanged(nameof(Cry)); } }
        public bool Fio { get => fio; set { fio = value; NotifyPropertyChanged(nameof(Fio)); } }
        public bool Mids { get => mids; set { mids = value; NotifyPropertyChanged(nameof(Mids)); } }
        public bool Socials { get => socials; set { socials = value; NotifyPropertyChanged(nameof(Socials)); } }
        public bool Recovery { get => recovery; set { recovery = value; NotifyPropertyChanged(nameof(Recovery)); } }
        public bool PushNotification { get => pushNotification; set { pushNotification = value; NotifyPropertyChanged(nameof(PushNotification)); } }
        public bool Notifications { get => notifications; set { notifications = value; NotifyPropertyChanged(nameof(Notifications)); } }
        #endregion credential switches
    }
}
