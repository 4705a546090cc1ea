/*
 * Keeps the app's persistent settings behind one lazily created Configuration instance. Its
 * properties read and write LocalSettings entries under keys that Key builds from the prefix
 * "Configuration" and the field name. Get creates the instance under a lock and then runs
 * reApplySetting, which reads each property it lists and writes it back, so values are rewritten
 * through whichever setting storage is in force. Clear, Remove, Backup and Restore act on the
 * whole prefix, sparing the field names passed as exceptions, and Remove drops the instance so the
 * next Get builds a new one. Besides plain settings, it derives auto-auth and passcode modes,
 * keeps remembered sessions per user, and holds tick deadlines for license, privacy-policy and
 * user revalidation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using com.cyrodor.Access.HelperUtils;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Utils;
using Cyteno.Core.Services;
using LogLevel = Cyteno.Core.Services.LogLevel;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// There are no backing fields for settings: each property reads or writes LocalSettings on
    /// every access, so a reference kept after Remove nulls the instance still reads and writes the
    /// same keys.
    /// </summary>
    public class Configuration : BindableObject
    {

        #region Variables

        // Default values
        private const string DEFAULT_DB_VERSION = "1.0.0";
        /// <summary>
        /// ExpiryBLE returns this value; there is no stored setting behind it.
        /// </summary>
        private const double DEFAULT_EXPIRY_BLE = 10;
        private const int DEFAULT_SERVER_PORT = 8000;
        /// <summary>
        /// The first field of the standard beacon UUID, in hexadecimal: the BLE access UUID used
        /// when a server hands out none.
        /// </summary>
        public const string STANDARD_BLE_UUID = "FCCF3FB0";
        /// <summary>
        /// The name of a local run, one on no device (DesFireSync compares the runtime platform
        /// with it).
        /// </summary>
        public const string LOCAL = nameof(LOCAL);

        /// <summary>
        /// The shared instance that Get hands out; Remove sets it to null, so the next Get creates
        /// and re-applies a new one.
        /// </summary>
        private static Configuration ConfigurationInstance;
        /// <summary>
        /// Guards creation in Get and the whole body of Clear.
        /// </summary>
        private static readonly object Locker = new object();
        /// <summary>
        /// The last ShouldShowTutorial value seen in this process, used as the default when the
        /// stored entry is missing; it starts as true.
        /// </summary>
        private static bool CacheTutorialFlag = true;

        /// <summary>
        /// Get checks this key in the old and new storage to decide how to migrate, and both Clear
        /// and BackupExceptValues always keep it.
        /// </summary>
        public string AppVersion
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("AppVersion"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("AppVersion"), value); }
        }

        public int BackgroundAcessFeedback
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("BackgroundAcessFeedback"), 1); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("BackgroundAcessFeedback"), value); }
        }


        /// <summary>
        /// Maps the three flags to one mode. LeashingAndScanning needs all three. Otherwise
        /// leashing takes priority over central scanning, and hybrid on its own counts for nothing.
        /// For example, (true, true, false) gives Leashing.
        /// </summary>
        private AutoAuthMode convertToAutoAuthMode(bool leashing, bool central, bool hybrid)
        {
            Log.Debug("ConfigurationImpl", $"getAutoAuthMode [{leashing}, {central}, {hybrid}]");
            if (leashing && central && hybrid)
            {
                return AutoAuthMode.LeashingAndScanning;
            }
            else if (leashing)
            {
                return AutoAuthMode.Leashing;
            }
            else if (central)
            {
                return AutoAuthMode.Scanning;
            }
            return AutoAuthMode.Off;
        }

        /// <summary>
        /// Reads the three stored flags, and LeashingMode already reads false where leashing is
        /// unsupported. With the default values, a device without leashing gives (false, true,
        /// false), which is Scanning; a device with leashing gives (true, true, false), which is
        /// Leashing.
        /// </summary>
        public AutoAuthMode getAuthMode()
        {
            return convertToAutoAuthMode(LeashingMode, OpenAuto, HybridMode);
        }

        public string DBVersion
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("DBVersion"), DEFAULT_DB_VERSION); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("DBVersion"), value); }
        }

        /// <summary>
        /// Clear keeps this entry only when exceptNotificationToken is true, and BackupExceptValues
        /// does not spare it.
        /// </summary>
        public string DeviceToken
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("DeviceToken"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("DeviceToken"), value); }
        }
        public string OldDeviceToken
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("OldDeviceToken"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("OldDeviceToken"), value); }
        }

        /// <summary>
        /// This device's ID (its UDID) as the server knows it.
        /// </summary>
        public string DeviceID
        {
            get { return Cyteno.Core.Services.Device.Info?.UDID; }
        }

        /// <summary>
        /// The UID kept for the account until it is activated; Active makes it the APIUUID.
        /// </summary>
        public string TempUID
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("TempUID"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("TempUID"), value); }
        }

        public string APIUUID
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("APIUUID"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("APIUUID"), value); }
        }

        public string ServerUrl
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ServerUrl"), string.Empty); }
            set
            {
                // Compares against the stored address first, and only a different address empties
                // ApiUrl, so writing the same URL again keeps the API address. For example,
                // switching from A to B clears ApiUrl before B is stored.
                if (!string.Equals(this.ServerUrl, value))
                {
                    this.ApiUrl = string.Empty;
                }
                LocalSettings.Get().AddOrUpdateValue(Key("ServerUrl"), value);
            }
        }

        /// <summary>
        /// Points the app at the server url; through ServerUrl, a changed address empties ApiUrl.
        /// </summary>
        public void SetUse(string url)
        {
            ServerUrl = url;
        }

        public string ServerCodeUrl
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ServerCodeUrl"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("ServerCodeUrl"), value); }
        }

        /// <summary>
        /// Emptied whenever ServerUrl changes to a different value; CYRODOR_IP_BASE_URL reads it.
        /// </summary>
        public string ApiUrl
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ApiUrl"), string.Empty); }
            set
            {
                LocalSettings.Get().AddOrUpdateValue(Key("ApiUrl"), value);
            }
        }

        public string SavedLogin
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("SavedLogin"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("SavedLogin"), value); }
        }

        // The OAuth client id the device registration sends (LoginPage.RegisterDevice).
        public string OAuthClientIDV2
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("OAuthClientIDV2"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("OAuthClientIDV2"), value); }
        }

        /// <summary>
        /// The getter is private, so outside code reads this value only through GetBeaconUUID,
        /// which can hide the sentinel value.
        /// </summary>
        public string BeaconUUID
        {
            private get { return LocalSettings.Get().GetValueOrDefault(Key("BeaconUUID"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("BeaconUUID"), value); }
        }

        public string LeashingUUID
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("LeashingUUID"), "fb284405-c491-405c-a910-869997153a4f"); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("LeashingUUID"), value); }
        }

        public bool AdvertiseSapLocalName
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("AdvertiseSapLocalName"), true); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("AdvertiseSapLocalName"), value); }
        }

        public int LeashingV3Interval
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("LeashingV3Interval"), 600); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("LeashingV3Interval"), value); }
        }

        public double ExpiryBLE
        {
            get { return Configuration.DEFAULT_EXPIRY_BLE; }
        }

        /// <summary>
        /// Gated on LeashingManager.IsSupportLeashing. Where that returns false, writes are dropped
        /// and reads give false whatever is stored; otherwise a missing entry reads as true.
        /// </summary>
        public bool LeashingMode
        {
            set
            {
                if (!AccessControl.LeashingManager.IsSupportLeashing())
                {
                    return;
                }
                LocalSettings.Get().AddOrUpdateValue(Key("LeashingMode"), value);
            }
            get
            {
                if (!AccessControl.LeashingManager.IsSupportLeashing())
                {
                    return false;
                }
                return LocalSettings.Get().GetValueOrDefault(Key("LeashingMode"), true);
            }
        }

        /// <summary>
        /// Counts in getAuthMode only when both other flags are also set. reApplySetting may store
        /// it as false during migration.
        /// </summary>
        public bool HybridMode
        {
            get
            {
                return LocalSettings.Get().GetValueOrDefault(Key("HybridMode"), false);
            }
            set
            {
                LocalSettings.Get().AddOrUpdateValue(Key("HybridMode"), value);
            }
        }

        /// <summary>
        /// Stored as its int value and cast back on read, so a missing entry reads as the
        /// LeashingState member with value 0.
        /// </summary>
        public LeashingState LeashingStatus
        {
            get { return (LeashingState)LocalSettings.Get().GetValueOrDefault(Key("LeashingStatus"), 0); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("LeashingStatus"), (int)value); }
        }

        public long LeashingModePower
        {
            get
            {
                // The default comes from UtilsHelper on each read and applies only while no value
                // is stored.
                var defaultPower = (long)UtilsHelper.GetDefaultLeashingPower();
                return LocalSettings.Get().GetValueOrDefault(Key("LeashingModePower"), defaultPower);
            }
            set { LocalSettings.Get().AddOrUpdateValue(Key("LeashingModePower"), value); }
        }

        public string License
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("License"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("License"), value); }
        }

        public int LogLevel
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("LogLevel"), 0); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("LogLevel"), value); }
        }

        public bool EnableLogFile
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("EnableLogFile"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("EnableLogFile"), value); }
        }

        public bool MultiRegion
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("MultiRegion"), true); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("MultiRegion"), value); }
        }

        /// <summary>
        /// Supplies the central flag to getAuthMode; with nothing stored it reads true.
        /// </summary>
        public bool OpenAuto
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("OpenAuto"), true); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("OpenAuto"), value); }
        }

        public int Orientation
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("Orientation"), 3); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("Orientation"), value); }
        }

        public Passcode Passcode
        {
            get { return Passcode.Get(); }
        }

        /// <summary>
        /// Checks in order. A disabled passcode gives None. An enabled passcode without
        /// TouchIDAllowed gives Passcode. With TouchIDAllowed, the result is Passcode_Or_Biometric
        /// only when Platform.Biometrics.AllowTouchID() is true; otherwise it is None, not
        /// Passcode.
        /// </summary>
        private PasscodeType getPasscodeType()
        {
            Passcode passcodeInstance = this.Passcode;
            bool passcodeEnabled = passcodeInstance.Enabled;
            bool passcodeTouchIDAllowed = passcodeInstance.TouchIDAllowed;
            if (!passcodeEnabled)
            {
                return PasscodeType.None;
            }
            else if (!passcodeTouchIDAllowed)
            {
                return PasscodeType.Passcode;
            }
            else if (Platform.Biometrics.AllowTouchID())
            {
                return PasscodeType.Passcode_Or_Biometric;
            }
            return PasscodeType.None;
        }

        public bool PowerOpen
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("PowerOpen"), true); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("PowerOpen"), value); }
        }

        public bool EnableAuthV2
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("EnableAuthV2"), true); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("EnableAuthV2"), value); }
        }

        public bool EnableAuthV2Noti
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("EnableAuthV2Noti"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("EnableAuthV2Noti"), value); }
        }
        public bool EnableAuthTime
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("EnableAuthTime"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("EnableAuthTime"), value); }
        }


        /// <summary>
        /// A DateTime tick count. The setter is private, so only RenewTimeout and reApplySetting
        /// change it. The default 0 is earlier than any real date, so MustValidateAgain returns
        /// true until the first renewal.
        /// </summary>
        public long RecheckLicense
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("RecheckLicense"), (long)0); }
            private set { LocalSettings.Get().AddOrUpdateValue(Key("RecheckLicense"), value); }
        }

        /// <summary>
        /// Tick deadline for MustValidatePrivacyPolicy; RenewPrivacyPolicyTimeout,
        /// ResetPrivacyPolicyTimeout and reApplySetting are what change it.
        /// </summary>
        public long RecheckPrivacyPolicy
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("RecheckPrivacyPolicy"), (long)0); }
            private set { LocalSettings.Get().AddOrUpdateValue(Key("RecheckPrivacyPolicy"), value); }
        }

        /// <summary>
        /// Tick deadline for MustValidateExistingUsers, changed only by
        /// RenewValidateExistingUsersTimeout; it is not in reApplySetting's list.
        /// </summary>
        public long ReValidateExistingUsers
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ReValidateExistingUsers"), (long)0); }
            private set { LocalSettings.Get().AddOrUpdateValue(Key("ReValidateExistingUsers"), value); }
        }

        public double ReopenDoor
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ReopenDoor"), 2.0); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("ReopenDoor"), value); }
        }

        /// <summary>
        /// When no list is stored, each read returns a new empty list, so changes to a returned
        /// list persist only if it is assigned back, as addToAdvanceSession does.
        /// </summary>
        public IList<RememberSession> RememberSessions
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("RememberSessions"), new List<RememberSession>()); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("RememberSessions"), value); }
        }
        /// <summary>
        /// Follows the same rule as RememberSessions: a returned list must be assigned back to be
        /// stored. Clear with exceptServerUrl and BackupExceptValues both keep it.
        /// </summary>
        public IList<long> UserSignoutList
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("UserSignoutList"), new List<long>()); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("UserSignoutList"), value); }
        }

        public bool ShakeBackground
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ShakeBackground"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("ShakeBackground"), value); }
        }

        public bool ShowNotificationForHelper
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ShowNotificationForHelper"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("ShowNotificationForHelper"), value); }
        }

        public bool ShowCredentialPageAsDefault
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ShowCredentialPageAsDefault"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("ShowCredentialPageAsDefault"), value); }
        }
        public bool ShowNotificationWhenWakeupFromBeacon
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ShowNotificationWhenWakeupFromBeacon"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("ShowNotificationWhenWakeupFromBeacon"), value); }
        }
        public bool AutoStartBaseOnLocation
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("AutoStartBaseOnLocation"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("AutoStartBaseOnLocation"), value); }
        }

        public int ProximityLevelToAutoActivateCredential
        {
            get
            {
                // The default is 6 where UtilsHelper.IsAdjustProximityLevel() is true and 4
                // otherwise; a stored value always takes precedence.
                var defaultProximity = UtilsHelper.IsAdjustProximityLevel() ? 6 : 4;
                return LocalSettings.Get().GetValueOrDefault(Key("ProximityLevelToAutoActivateCredential"), defaultProximity);
            }
            set { LocalSettings.Get().AddOrUpdateValue(Key("ProximityLevelToAutoActivateCredential"), value); }
        }

        public int TapIn
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("TapIn"), -50); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("TapIn"), value); }
        }

        public int TapOut
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("TapOut"), -60); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("TapOut"), value); }
        }

        public int BleConnectionTimeout
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("BleConnectionTimeout"), 40); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("BleConnectionTimeout"), value); }
        }

        public int BleFailedAttempts
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("BleFailedAttempts"), 4); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("BleFailedAttempts"), value); }
        }

        public int BleLeashingMaxConnections
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("BleLeashingMaxConnections"), 5); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("BleLeashingMaxConnections"), value); }
        }

        public bool DeveloperMode
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("DeveloperMode"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("DeveloperMode"), value); }
        }

        public bool LocalPushNotification
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("LocalPushNotification"), true); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("LocalPushNotification"), value); }
        }

        public bool analyticLog
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("analyticLog"), true); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("analyticLog"), value); }
        }

        public string EndpointVersion
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("EndpointVersion"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("EndpointVersion"), value); }
        }

        /// <summary>
        /// Turns getPasscodeType into an upper-case label; the final return maps any other enum
        /// value to NONE.
        /// </summary>
        public string PasscodeEnable
        {
            get
            {
                switch (getPasscodeType())
                {
                    case PasscodeType.None:
                        return "NONE";
                    case PasscodeType.Passcode:
                        return "PASSCODE";
                    case PasscodeType.Passcode_Or_Biometric:
                        return "PASSCODE_OR_BIOMETRIC";
                }
                return "NONE";
            }
        }

        public UserRole TutorialShowed
        {
            // Written as a long through an int cast, which matches the getter's first read as a
            // long.
            set { LocalSettings.Get().AddOrUpdateValue(Key("TutorialShowed"), (long)(int)value); }
            get
            {
                // If reading the entry as a long throws, it is read again as an int. Both paths
                // cast the number to UserRole, and a missing entry gives the role with value 0.
                try
                {
                    var dataTuto = LocalSettings.Get().GetValueOrDefault(Key("TutorialShowed"), (long)0);
                    return (UserRole)(int)dataTuto;
                }
                catch (Exception)
                {
                    var dataTuto = LocalSettings.Get().GetValueOrDefault(Key("TutorialShowed"), 0);
                    return (UserRole)dataTuto;
                }
            }
        }

        public bool ShouldShowTutorial
        {
            // Stores the read value in CacheTutorialFlag before returning it. For example, after
            // this is set to false, a later read of a missing entry still gives false, because the
            // cached false becomes the default.
            get { return CacheTutorialFlag = LocalSettings.Get().GetValueOrDefault(Key("ShouldShowTutorial"), CacheTutorialFlag); }
            set
            {
                // Writes the store first and the cache second, so the next read agrees with this
                // value even if the entry is later removed.
                LocalSettings.Get().AddOrUpdateValue(Key("ShouldShowTutorial"), value);
                CacheTutorialFlag = value;
            }
        }

        public bool SplashScreenHasShowed
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("SplashScreenHasShowed"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("SplashScreenHasShowed"), value); }
        }

        public string SecurityTokenKey
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("SecurityTokenKey"), string.Empty); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("SecurityTokenKey"), value); }
        }

        public bool IsTouchMode
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("IsTouchMode"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("IsTouchMode"), value); }
        }

        public int TouchRange
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("TouchRange"), -40); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("TouchRange"), value); }
        }

        /// <summary>
        /// The device settings the server generated last; null when none is stored.
        /// </summary>
        public DeviceSettings GeneratedConfigurationModel
        {
            // Uses the lower-case getValueOrDefault, which takes no default, and casts its result
            // to DeviceSettings.
            get { return (DeviceSettings)LocalSettings.Get().getValueOrDefault(Key("GeneratedConfigurationModel")); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("GeneratedConfigurationModel"), value); }
        }

        /// <summary>
        /// Set once the mobile registration URL check has passed.
        /// </summary>
        public bool ReloadHelper
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("ReloadHelper"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("ReloadHelper"), value); }
        }

        public bool EnableUniversalCredential
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("EnableUniversalCredential"), false); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("EnableUniversalCredential"), value); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come only from Get.
        /// </summary>
        private Configuration()
        {
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Inside Locker, removes both old and new entries under the Configuration prefix except
        /// the listed field names. The five names added last are always kept; exceptServerUrl also
        /// keeps the server addresses, endpoint version and session lists, and
        /// exceptNotificationToken keeps DeviceToken. Afterwards the instance is null and the next
        /// Get rebuilds it.
        /// </summary>
        public void Clear(bool exceptServerUrl = false, bool exceptNotificationToken = false)
        {
            lock (Locker)
            {
                // Each name here must match the field string that its property passes to Key, or
                // that entry is not spared.
                IList<string> exceptConfig = new List<string>();
                if (exceptServerUrl)
                {
                    exceptConfig.Add("ServerUrl");
                    exceptConfig.Add("RememberSessions");
                    exceptConfig.Add("UserSignoutList");
                    exceptConfig.Add("ApiUrl");
                    exceptConfig.Add("EndpointVersion");
                    exceptConfig.Add("ServerCodeUrl");

                }

                if (exceptNotificationToken)
                {
                    exceptConfig.Add("DeviceToken");
                }
                exceptConfig.Add("ShouldShowTutorial");
                exceptConfig.Add("SplashScreenHasShowed");
                exceptConfig.Add("AppVersion");
                exceptConfig.Add("DBVersion");
                exceptConfig.Add("SecurityTokenKey");
                Remove(SettingType.Both, exceptConfig);

            }
        }

        /// <summary>
        /// Passes the current instance and the Configuration prefix to LocalSettings.Clear, then
        /// drops the instance; Get keeps its own reference around its Remove(SettingType.Old) call
        /// for this reason.
        /// </summary>
        public void Remove(SettingType type, IList<string> exceptConfig = null)
        {
            LocalSettings.Get().Clear(ConfigurationInstance, "Configuration", type, exceptConfig);
            ConfigurationInstance = null;
        }


        /// <summary>
        /// Hands the current instance and prefix to LocalSettings.Backup with no exceptions.
        /// Restore takes no arguments, so what it brings back depends on the storage layer.
        /// </summary>
        public void Backup()
        {
            LocalSettings.Get().Backup(ConfigurationInstance, "Configuration");
        }

        /// <summary>
        /// Spares the same always-kept names as Clear, plus the server URL, code URL and session
        /// lists. Unlike Clear with exceptServerUrl, ApiUrl and EndpointVersion are not in this
        /// list.
        /// </summary>
        public void BackupExceptValues()
        {
            IList<string> exceptConfig = new List<string>()
            {
                "ShouldShowTutorial",
                "SplashScreenHasShowed",
                "AppVersion",
                "DBVersion",
                "SecurityTokenKey",
                "ServerUrl",
                "RememberSessions",
                "UserSignoutList",
                "ServerCodeUrl"
            };

            LocalSettings.Get().Backup(ConfigurationInstance, "Configuration", exceptConfig);
        }

        public void Restore()
        {
            LocalSettings.Get().Restore();
        }

        /// <summary>
        /// Returns the parsed number, or defaultValue when the text is null, blank or fails to
        /// parse under the current culture. For example, "abc" gives the default.
        /// </summary>
        private double ToDouble(string value, double defaultValue = 0)
        {
            double doubleValue = 0;
            if (!string.IsNullOrWhiteSpace(value) && double.TryParse(value, out doubleValue))
            {
                return doubleValue;
            }
            return defaultValue;
        }
        #endregion

        /// <summary>
        /// The access reports of the signed-in user, as ManagerRegistry keeps them.
        /// </summary>
        public com.cyrodor.Access.BL.Managers.AccessReportManager AccessReport
        {
            get { return global::Platform.ManagerRegistry.AccessReports; }
        }

        #region Static Methods

        /// <summary>
        /// The account of the active user; null when no user is active.
        /// </summary>
        public Account Account
        {
            get { return com.cyrodor.Access.BL.Models.AppState.Get().GetActiveUser(false)?.Account; }
        }

        /// <summary>
        /// Gives -1 when no user is active or the active user has no account.
        /// </summary>
        public long AccountId
        {
            get { return Account?.ID ?? -1; }
        }

        /// <summary>
        /// Read directly from AppState, with no -1 fallback of its own.
        /// </summary>
        public long UserId
        {
            get { return com.cyrodor.Access.BL.Models.AppState.Get().ActiveUserID; }
        }

        /// <summary>
        /// The company the SDK runs for; -1 when none.
        /// </summary>
        public long SDKCompanyId
        {
            get { return LocalSettings.Get().GetValueOrDefault(Key("SDKCompanyId"), -1L); }
            set { LocalSettings.Get().AddOrUpdateValue(Key("SDKCompanyId"), value); }
        }

        /// <summary>
        /// Every stored setting goes through this method, so changing a field string changes its
        /// storage key and leaves any value under the old key unread.
        /// </summary>
        public static string Key(string field)
        {
            return LocalSettings.Get().Key("Configuration", field);
        }

        /// <summary>
        /// Double-checked creation under Locker. The instance is assigned before reApplySetting
        /// runs because the set helpers write through ConfigurationInstance.
        /// </summary>
        public static Configuration Get()
        {
            if(ConfigurationInstance == null)
            {
                lock (Locker)
                {
                    if (ConfigurationInstance == null)
                    {
                        ConfigurationInstance = new Configuration();
                        // The AppVersion key serves as the marker for which storage already holds
                        // settings; the variable's name does not describe it.
                        var enableAuthTime = Key("AppVersion");
                        // When the old storage holds the marker, the listed values are re-applied
                        // first. Old entries are removed and new storage is switched on only if
                        // the new storage then holds the marker too.
                        if (LocalSettings.Get().ExistOldSetting(enableAuthTime))
                        {
                            reApplySetting();
                            if (LocalSettings.Get().ExistNewSetting(enableAuthTime))
                            {
                                // Remove nulls ConfigurationInstance, so the reference is saved
                                // and put back, letting Get return the same object.
                                var instance = ConfigurationInstance;
                                ConfigurationInstance.Remove(SettingType.Old);
                                ConfigurationInstance = instance;
                                LocalSettings.Get().UseNewSettingStoring = true;
                            }
                            // Returns from inside the lock. If the marker has not reached the new
                            // storage, UseNewSettingStoring is left unchanged here.
                            return ConfigurationInstance;
                        }
                        // With no old settings, new storage is switched on before reApplySetting,
                        // so its writes go through the new storing mode.
                        LocalSettings.Get().UseNewSettingStoring = true;
                        reApplySetting();
                    }
                }
            }
            return ConfigurationInstance;
        }

        /// <summary>
        /// Each set helper writes one property of ConfigurationInstance, so it needs a non-null
        /// instance; reApplySetting calls them right after Get assigns one.
        /// </summary>
        private static void setHybridMode(bool value)
        {
            ConfigurationInstance.HybridMode = value;
        }

        private static void setApiUrl(string value)
        {
            ConfigurationInstance.ApiUrl = value;
        }

        private static void setAppVersion(string value)
        {
            ConfigurationInstance.AppVersion = value;
        }

        private static void setBackgroundAcessFeedback(int value)
        {
            ConfigurationInstance.BackgroundAcessFeedback = value;
        }

        private static void setSavedLogin(string value)
        {
            ConfigurationInstance.SavedLogin = value;
        }

        private static void setBeaconUUID(string value)
        {
            ConfigurationInstance.BeaconUUID = value;
        }

        private static void setLeashingUUID(string value)
        {
            ConfigurationInstance.LeashingUUID = value;
        }

        private static void setDBVersion(string value)
        {
            ConfigurationInstance.DBVersion = value;
        }

        private static void setDeviceToken(string value)
        {
            ConfigurationInstance.DeviceToken = value;
        }
        private static void setOldDeviceToken(string value)
        {
            ConfigurationInstance.OldDeviceToken = value;
        }

        private static void setLeashingMode(bool value)
        {
            ConfigurationInstance.LeashingMode = value;
        }

        private static void setLeashingModePower(long value)
        {
            ConfigurationInstance.LeashingModePower = value;
        }

        private static void setLicense(string value)
        {
            ConfigurationInstance.License = value;
        }

        private static void setLogLevel(int value)
        {
            ConfigurationInstance.LogLevel = value;
        }

        private static void setEnableLogFile(bool value)
        {
            ConfigurationInstance.EnableLogFile = value;
        }

        private static void setMultiRegion(bool value)
        {
            ConfigurationInstance.MultiRegion = value;
        }

        private static void setOpenAuto(bool value)
        {
            ConfigurationInstance.OpenAuto = value;
        }

        private static void setOrientation(int value)
        {
            ConfigurationInstance.Orientation = value;
        }

        private static void setPowerOpen(bool value)
        {
            ConfigurationInstance.PowerOpen = value;
        }

        private static void setRecheckLicense(long value)
        {
            ConfigurationInstance.RecheckLicense = value;
        }

        private static void setRecheckPrivacyPolicy(long value)
        {
            ConfigurationInstance.RecheckPrivacyPolicy = value;
        }

        private static void setReopenDoor(double value)
        {
            ConfigurationInstance.ReopenDoor = value;
        }

        private static void setServerUrl(string value)
        {
            ConfigurationInstance.ServerUrl = value;
        }

        private static void setShakeBackground(bool value)
        {
            ConfigurationInstance.ShakeBackground = value;
        }

        private static void setProximityLevelToAutoActivateCredential(int value)
        {
            ConfigurationInstance.ProximityLevelToAutoActivateCredential = value;
        }

        private static void setTapIn(int value)
        {
            ConfigurationInstance.TapIn = value;
        }

        private static void setTapOut(int value)
        {
            ConfigurationInstance.TapOut = value;
        }

        private static void setTutorialShowed(UserRole value)
        {
            ConfigurationInstance.TutorialShowed = value;
        }

        private static void setDeveloperMode(bool value)
        {
            ConfigurationInstance.DeveloperMode = value;
        }

        private static void setEndpointVersion(string value)
        {
            ConfigurationInstance.EndpointVersion = value;
        }

        private static void setBleFailedAttempts(int value)
        {
            ConfigurationInstance.BleFailedAttempts = value;
        }

        private static void setBleConnectionTimeout(int value)
        {
            ConfigurationInstance.BleConnectionTimeout = value;
        }

        private static void setLocalPushNotification(bool value)
        {
            ConfigurationInstance.LocalPushNotification = value;
        }

        private static void setAutoStartBaseOnLocation(bool value)
        {
            ConfigurationInstance.AutoStartBaseOnLocation = value;
        }

        /// <summary>
        /// Reads each listed property and writes the same value back, so the value each getter
        /// returns, including a default, ends up stored. Properties not listed here, such as
        /// EnableAuthV2, TouchRange or SDKCompanyId, are not rewritten.
        /// </summary>
        private static void reApplySetting()
        {
            // If the new storage has AppVersion but no HybridMode entry, HybridMode is stored as
            // false instead of copying what the getter returns.
            if(LocalSettings.Get().ExistNewSetting(Key("AppVersion")) && !LocalSettings.Get().ExistNewSetting(Key(nameof(HybridMode))))
            {
                ConfigurationInstance.HybridMode = false;
            }
            else
            {
                setHybridMode(ConfigurationInstance.HybridMode);
            }
            // ApiUrl is written before ServerUrl. setServerUrl then passes the value just read, so
            // its comparison matches and the API address written here stays.
            setApiUrl(ConfigurationInstance.ApiUrl);
            setAppVersion(ConfigurationInstance.AppVersion);
            setBackgroundAcessFeedback(ConfigurationInstance.BackgroundAcessFeedback);
            setSavedLogin(ConfigurationInstance.SavedLogin);
            setBeaconUUID(ConfigurationInstance.BeaconUUID);
            setLeashingUUID(ConfigurationInstance.LeashingUUID);
            setDBVersion(ConfigurationInstance.DBVersion);
            setDeviceToken(ConfigurationInstance.DeviceToken);
            setOldDeviceToken(ConfigurationInstance.OldDeviceToken);
            // Where leashing is unsupported, the getter gives false and the setter ignores it, so
            // nothing is written for this key.
            setLeashingMode(ConfigurationInstance.LeashingMode);
            setLeashingModePower(ConfigurationInstance.LeashingModePower);
            setLicense(ConfigurationInstance.License);
            setLogLevel(ConfigurationInstance.LogLevel);
            setEnableLogFile(ConfigurationInstance.EnableLogFile);
            setMultiRegion(ConfigurationInstance.MultiRegion);
            setOpenAuto(ConfigurationInstance.OpenAuto);
            setOrientation(ConfigurationInstance.Orientation);
            setPowerOpen(ConfigurationInstance.PowerOpen);
            setRecheckLicense(ConfigurationInstance.RecheckLicense);
            setRecheckPrivacyPolicy(ConfigurationInstance.RecheckPrivacyPolicy);
            setReopenDoor(ConfigurationInstance.ReopenDoor);
            setServerUrl(ConfigurationInstance.ServerUrl);
            setShakeBackground(ConfigurationInstance.ShakeBackground);
            setProximityLevelToAutoActivateCredential(ConfigurationInstance.ProximityLevelToAutoActivateCredential);
            setTapIn(ConfigurationInstance.TapIn);
            setTapOut(ConfigurationInstance.TapOut);
            // Goes through the TutorialShowed getter's long-then-int read, so an entry read as an
            // int is written back as a long.
            setTutorialShowed(ConfigurationInstance.TutorialShowed);
            setDeveloperMode(ConfigurationInstance.DeveloperMode);
            setEndpointVersion(ConfigurationInstance.EndpointVersion);
            setBleFailedAttempts(ConfigurationInstance.BleFailedAttempts);
            setBleConnectionTimeout(ConfigurationInstance.BleConnectionTimeout);
            setLocalPushNotification(ConfigurationInstance.LocalPushNotification);
            setAutoStartBaseOnLocation(ConfigurationInstance.AutoStartBaseOnLocation);
        }

        #endregion

        #region KeepLogInAdvance

        /// <summary>
        /// True when RememberSessions holds an entry whose userId equals user.ID.
        /// </summary>
        public bool isUserExistedInAdvanceSession(User user)
        {
            var session = getLastSessionInfo(user);
            Log.Debug("Configuration", $"isUserExistedInAdvanceSession: {session != null}");

            return session != null;
        }

        /// <summary>
        /// Returns the first matching entry, or null when there is none; addToAdvanceSession
        /// updates an existing entry instead of adding a second one for the same user.
        /// </summary>
        public RememberSession getLastSessionInfo(User user)
        {
            return RememberSessions.FirstOrDefault(s => s.userId == user.ID);
        }

        /// <summary>
        /// Reads, modifies and writes back the stored list. An existing entry for user.ID gets the
        /// new logLevel; otherwise a new entry is appended. The whole list is then assigned back so
        /// the change is stored.
        /// </summary>
        public void addToAdvanceSession(User user, LogLevel logLevel)
        {
            var tmpSession = RememberSessions;
            // Covers a stored null, which the getter's default does not replace.
            if (tmpSession == null)
            {
                tmpSession = new List<RememberSession>();
            }
            RememberSession curSession = tmpSession.FirstOrDefault(s => s.userId == user.ID);
            if (curSession != null)
            {
                curSession.logLevel = logLevel;

            }
            else
            {
                tmpSession.Add(new RememberSession()
                {
                    userId = user.ID,
                    logLevel = logLevel
                });
            }
            RememberSessions = tmpSession;
        }
        #endregion


        #region Refresh Data

        /// <summary>
        /// By default turns the stored sentinel INVALID_BEACON_UUID into an empty string; pass
        /// false to get the raw stored value.
        /// </summary>
        public string GetBeaconUUID(bool excludeInvalidValue = true)
        {
            if (excludeInvalidValue && "INVALID_BEACON_UUID".Equals(this.BeaconUUID))
            {
                return string.Empty;
            }
            return this.BeaconUUID;
        }



        /// <summary>
        /// True once now passes the stored tick deadline. For example, RenewTimeout at 10:00 stores
        /// 10:30, so a check at 10:15 gives false and one at 10:31 gives true.
        /// </summary>
        public bool MustValidateAgain(DateTime now)
        {
            return now.Ticks > RecheckLicense;
        }

        public void RenewTimeout(DateTime from)
        {
            // set expire 30 minutes since last chec
            RecheckLicense = from.AddMinutes(30).Ticks;
        }

        /// <summary>
        /// Compares against the daily user-revalidation deadline; with nothing stored, the value 0
        /// makes this true.
        /// </summary>
        public bool MustValidateExistingUsers(DateTime now)
        {
            return now.Ticks > ReValidateExistingUsers;
        }

        /// <summary>
        /// For example, renewing at noon sets the deadline to noon the next day.
        /// </summary>
        public void RenewValidateExistingUsersTimeout(DateTime from)
        {
            ReValidateExistingUsers = from.AddDays(1).Ticks;
        }



        /// <summary>
        /// Compares against the privacy-policy deadline; it is true when nothing is stored or after
        /// a reset.
        /// </summary>
        public bool MustValidatePrivacyPolicy(DateTime now)
        {
            return now.Ticks > RecheckPrivacyPolicy;
        }

        /// <summary>
        /// Moves the deadline one day past from, so checks within that day return false.
        /// </summary>
        public void RenewPrivacyPolicyTimeout(DateTime from)
        {
            RecheckPrivacyPolicy = from.AddDays(1).Ticks;
        }

        /// <summary>
        /// Setting 0 makes the next MustValidatePrivacyPolicy call return true for any real date.
        /// </summary>
        public void ResetPrivacyPolicyTimeout()
        {
            RecheckPrivacyPolicy = 0;
        }

        /// <summary>
        /// The server addresses the sign-in page takes without asking them: the server the app is
        /// set to and the API address it gave.
        /// </summary>
        public static string CYRODOR_BASE_URL => Get().ServerUrl;
        /// <summary>
        /// Both properties call Get on each read, so they follow later changes to ServerUrl and
        /// ApiUrl, including ApiUrl being emptied when ServerUrl changes.
        /// </summary>
        public static string CYRODOR_IP_BASE_URL => Get().ApiUrl;

        /// <summary>
        /// The administrator account, which does not sign in from the sign-in page.
        /// </summary>
        public const string CYRODOR_ADMIN_USERNAME = "admin";

        /// <summary>
        /// The store page of this app (the update page opens it).
        /// </summary>
        public static string AppStoreLink => "https://play.google.com/store/apps/details?id=" + Cyteno.Core.Services.Device.Info?.AppPackageName;


        #endregion
    }
}
