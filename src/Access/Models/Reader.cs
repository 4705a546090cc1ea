using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.CoreUtils;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A BLE reader (sensor) of a card system: what the server keeps for it, what the app last read
    /// from it over BLE, and the values the installer pages edit before they are written to it.
    /// The ID is derived from the beacon major and minor of the reader (see generateReaderID).
    /// </summary>
    public class Reader : BaseIdentity, HasParent
    {
        #region API

        public const string READER_KEY_API = "READER_KEY";
        public const string CARD_SYSTEM_KEY_API = "CARD_SYSTEM_KEY";
        public const string ACCOUNT_KEY_API = "ACCOUNT_KEY";
        public const string SERIAL_NUMBER_API = "SERIAL_NUMBER";
        public const string NAME_API = "NAME";
        public const string FRIENDLY_NAME_API = "FRIENDLY_NAME";
        public const string DESCRIPTION_API = "DESCRIPTION";
        public const string IDENTIFIER_API = "IDENTIFIER";
        public const string MASTER_IDENTIFIER_API = "MASTER_IDENTIFIER";
        public const string ADVERTISEMENT_API = "ADVERTISEMENT";
        public const string HARDWARE_TYPE_API = "HARDWARE_TYPE";
        public const string SENSOR_TYPE_API = "SENSOR_TYPE";
        public const string DEVICE_ID_API = "DEVICE_ID";
        public const string BLE_MAC_ADDRESS_API = "BLE_MAC_ADDRESS";
        public const string ANTENNA_MAC_ADDRESS_API = "ANTENNA_MAC_ADDRESS";
        public const string WIFI_MAC_ADDRESS_API = "WIFI_MAC_ADDRESS";
        public const string UUID_API = "UUID";
        public const string DOMAIN_API = "DOMAIN";
        public const string BUILDING_MAP_KEY_API = "BUILDING_MAP_KEY";
        public const string INSTALLED_API = "INSTALLED";
        public const string DELETED_API = "DELETED";
        public const string ACTIVATION_DISTANCE_API = "ACTIVATION_DISTANCE";
        public const string ANTI_PASS_BACK_API = "ANTI_PASS_BACK";
        public const string AUTO_DISCONNECT_API = "AUTO_DISCONNECT";
        public const string TX_POWER_API = "TX_POWER";
        public const string TAP_IN_OUT_DISTANCE_API = "TAP_IN_OUT_DISTANCE";
        public const string JITTER_FILTER_RANGE_API = "JITTER_FILTER_RANGE";
        public const string JITTER_FILTER_SAMPLE_API = "JITTER_FILTER_SAMPLE";
        public const string B_L_E_PUSH_TO_OPEN_API = "B_L_E_PUSH_TO_OPEN";
        public const string B_L_E_SELF_ENROLLMENT_API = "B_L_E_SELF_ENROLLMENT";
        public const string ALLOW_EMERGENCY_ACCESS_WITH_KEYPAD_API = "ALLOW_EMERGENCY_ACCESS_WITH_KEYPAD";
        public const string ALLOW_SELF_UPDATE_API = "ALLOW_SELF_UPDATE";
        public const string ALLOW_SEND_DEVICE_NUMBER_API = "ALLOW_SEND_DEVICE_NUMBER";
        public const string LEASHING_ENABLE_API = "LEASHING_ENABLE";
        public const string USE_BEACON_WAKEUP_API = "USE_BEACON_WAKEUP";
        public const string USE_EXTERNAL_ANTENNA_API = "USE_EXTERNAL_ANTENNA";
        public const string ENABLE_AUTHEN_WITH_UNIVERSAL_API = "ENABLE_AUTHEN_WITH_UNIVERSAL";
        public const string UNIVERSAL_SERIAL_API = "UNIVERSAL_SERIAL";
        public const string KEYPAD_FORMAT_TYPE_API = "KEYPAD_FORMAT_TYPE";
        public const string PIN_MAX_DAYS_STORE_API = "PIN_MAX_DAYS_STORE";
        public const string MIFARE_SECTORS_TO_READ_API = "MIFARE_SECTORS_TO_READ";
        public const string MODULE_OUTPUT_API = "MODULE_OUTPUT";
        public const string WIEGAND_OUTPUT_API = "WIEGAND_OUTPUT";
        public const string CASI_OUTPUT_API = "CASI_OUTPUT";
        public const string PRIMARY_CONTACT_KEY_API = "PRIMARY_CONTACT_KEY";
        public const string SECONDARY_CONTACT_KEY_API = "SECONDARY_CONTACT_KEY";
        public const string LOCATION_LATITUDE_API = "LOCATION_LATITUDE";
        public const string LOCATION_LONGTITUDE_API = "LOCATION_LONGTITUDE";
        public const string LOCATION_ALTITUDE_API = "LOCATION_ALTITUDE";
        public const string LOCATION_INSTALLED_LATITUDE_API = "LOCATION_INSTALLED_LATITUDE";
        public const string LOCATION_INSTALLED_LONGTITUDE_API = "LOCATION_INSTALLED_LONGTITUDE";
        public const string LOCATION_INSTALLED_ALTITUDE_API = "LOCATION_INSTALLED_ALTITUDE";
        public const string ENABLE_WIFI_CONFIG_API = "ENABLE_WIFI_CONFIG";
        public const string WIFI_TYPE_API = "WIFI_TYPE";
        public const string WIFI_NAME_API = "WIFI_NAME";
        public const string WIFI_PASSWORD_API = "WIFI_PASSWORD";
        public const string WIFI_PROFILE_KEY_API = "WIFI_PROFILE_KEY";
        public const string WIFI_VERSION_API = "WIFI_VERSION";
        public const string USE_WIFI_EXTERNAL_ANTENNA_API = "USE_WIFI_EXTERNAL_ANTENNA";
        public const string ENTERPRISE_WIFI_MODE_API = "ENTERPRISE_WIFI_MODE";
        public const string ENTERPRISE_WIFI_USER_NAME_API = "ENTERPRISE_WIFI_USER_NAME";
        public const string ENTERPRISE_WIFI_PASSWORD_API = "ENTERPRISE_WIFI_PASSWORD";
        public const string SERVER_HOST_API = "SERVER_HOST";
        public const string POLLING_API_API = "POLLING_API";
        public const string POLLING_INTERVAL_API = "POLLING_INTERVAL";
        public const string SECOND_MEDIA_HOST_API = "SECOND_MEDIA_HOST";
        public const string SECOND_MEDIA_TOKEN_API = "SECOND_MEDIA_TOKEN";
        public const string SECOND_MEDIA_CERT_API = "SECOND_MEDIA_CERT";
        public const string ENABLE_SECOND_MEDIA_MUTUAL_AUTHEN_API = "ENABLE_SECOND_MEDIA_MUTUAL_AUTHEN";
        public const string VIRTUAL_WALLET_KEY_CODE_API = "VIRTUAL_WALLET_KEY_CODE";
        public const string NFC_ENCRYPTION_KEY_API = "NFC_ENCRYPTION_KEY";
        public const string ECO_BADGE_SERIAL_NUMBER_API = "ECO_BADGE_SERIAL_NUMBER";
        public const string AUTHEN_TOKEN_API = "AUTHEN_TOKEN";
        public const string SERVER_CONFIG_API = "SERVER_CONFIG";
        public const string LAST_CONFIG_TIME_API = "LAST_CONFIG_TIME";
        public const string UPDATED_BY_API = "UPDATED_BY";
        public const string UPDATED_DATE_API = "UPDATED_DATE";

        /// <summary>
        /// The BLE service of the reader. Scanned labels carry it without dashes.
        /// </summary>
        public const string COM = STICKER.BLE_SERVICE;
        public const string ServiceGUID = STICKER.BLE_SERVICE;

        /// <summary>
        /// Keys of the reader configuration the app sends to the server (key, value): the response
        /// mode, the configuration time and whether universal cards are allowed.
        /// </summary>
        public const int CONFIG_MODE = 1;
        public const int CONFIG_TIME_SETTING = 2;
        public const int PELRIRIO_ALLOW_UNIVERSAL_CARD = 3;

        #endregion API

        public Reader() : base()
        {
        }

        #region Server fields

        public long CardSystemID { get; set; }

        public long AccountId { get; set; }

        public string Serial { get; set; }

        public string Name { get; set; }

        public string FriendlyName { get; set; }

        public string Description { get; set; }

        public string Identifier { get; set; }

        public string MasterIdentifier { get; set; }

        public string Advertisement { get; set; }

        public int HardwareType { get; set; } = -1;

        public SensorType SensorType { get; set; }

        public string DeviceId { get; set; }

        public string BLEMacAddress { get; set; }

        public string AntennaMacAddress { get; set; }

        public string WifiMacAddress { get; set; }

        public string uuid { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// The building map the reader is placed on; BuildingMap is filled by the app, not stored.
        /// </summary>
        public long BuildingMapID { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public BuildingMap BuildingMap { get; set; }

        public bool Installed { get; set; }

        public bool IsDeleted { get; set; }

        public long ActivationDistance { get; set; }

        public double AntiPassBack { get; set; }

        public sbyte AutoDisconnect { get; set; }

        public int TxPower { get; set; } = int.MinValue;

        public int TapInOutDistance { get; set; }

        public long JitterFilterRange { get; set; }

        public int JitterFilterSample { get; set; }

        public bool BLEPushToOpen { get; set; }

        public bool BLESelfEnrollment { get; set; }

        public bool AllowEmergencyKeypadAccess { get; set; }

        public bool AllowSelfUpdate { get; set; }

        public bool AllowSendDeviceNumber { get; set; }

        public bool LeashingEnable { get; set; }

        public bool UseBeaconWakeup { get; set; }

        public bool UseExternalAntenna { get; set; }

        public bool? EnableAuthenWithUniversal { get; set; }

        public string UniversalSerial { get; set; }

        public int KeypadFormatType { get; set; }

        public int PinMaxDaysStore { get; set; }

        public int MifareSectorsToRead { get; set; } = -1;

        public int HidRModuleOutput { get; set; }

        public WiegandOutput WiegandOutput { get; set; } = WiegandOutput.WIEGAND_OUTPUT_UNKNOWN;

        public bool IsCasiOutput { get; set; }

        public long PrimaryContactID { get; set; }

        public long SecondaryContactID { get; set; }

        public double LocationLatitude { get; set; }

        public double LocationLongtitude { get; set; }

        public double LocationAltitude { get; set; }

        public double LocationInstalledLatitude { get; set; }

        public double LocationInstalledLongtitude { get; set; }

        public double LocationInstalledAltitude { get; set; }

        public bool EnableWifiConfig { get; set; }

        /// <summary>
        /// -1 means no Wi-Fi security is configured; 0 is personal, 1 enterprise.
        /// </summary>
        public int WifiType { get; set; } = -1;

        public string WifiName { get; set; }

        public string WifiPassword { get; set; }

        public long WifiProfileID { get; set; }

        public string WifiVersion { get; set; }

        public bool UseWifiExternalAntenna { get; set; }

        public int EnterpriseWifiMode { get; set; }

        public string EnterpriseWifiUserName { get; set; }

        public string EnterpriseWifiPassword { get; set; }

        public string ServerHost { get; set; }

        public string PollingApi { get; set; }

        public int PollingInterval { get; set; }

        public string SecondMediaHost { get; set; }

        public string SecondMediaToken { get; set; }

        public string SecondMediaCert { get; set; }

        public bool EnableSecondMediaMutualAuthen { get; set; }

        public string VirtualWalletKeyCode { get; set; }

        public string NfcEncryptionKey { get; set; }

        public string EcoBadgeSerialNumber { get; set; }

        public string AuthenToken { get; set; }

        public string ServerConfig { get; set; }

        public long LastConfigTime { get; set; }

        public long UpdatedBy { get; set; }

        public long UpdatedDate { get; set; }

        public long UpdatedAt { get; set; }

        #endregion Server fields

        #region Read from the reader

        public Version Version { get; set; }

        public string HardwareInfomation { get; set; } = string.Empty;

        [JsonIgnore]
        [IgnoreComparision]
        public a.HardwareInfo HardwareInfo { get; set; }

        public DateTime ReadNameTime { get; set; } = DateTime.MinValue;

        public string BLEBootLoaderVersion { get; set; } = string.Empty;

        public int PeripheralId { get; set; }

        public StmChipType StmChipType { get; set; }

        public int BatteryLevel { get; set; } = -1;

        public bool BatteryLevelWarning { get; set; }

        public Cyrodor.ZalleRix.CardSimLib.Proto.Configuration OneConfigData { get; set; }

        public WifiAppConfig WifiOneConfigData { get; set; }

        public ConfigSupportTags ConfigSupportTag { get; set; }

        public ConfigSupportTags WifiConfigSupportTag { get; set; }

        public OSDPConf OsdpConfiguration { get; set; }

        public SensorVersion SensorVersion { get; set; }

        public SamDetail SamDetail { get; set; }

        public SensorTemperature SensorOperationInfo { get; set; }

        public WifiInfoV2 WifiInfoData { get; set; }

        public KeypadConfig KeypadConfig { get; set; }

        public IList<uint> ConfigurationTags { get; set; }

        public ResponseUIType ResponseMode { get; set; } = ResponseUIType.ALL;

        public ResponseUIType HelperResponseMode { get; set; } = ResponseUIType.ALL;

        public string HelperIdentifier { get; set; }

        public string ConnectedLEDState { get; set; }

        public string PowerLEDState { get; set; }

        public bool IsEnableLED { get; set; }

        public bool IsUniversalSensor { get; set; }

        public bool HasNormalConfig { get; set; }

        public string FullAdvertisedName { get; set; }

        public List<int> InLineIotModuleOutput { get; set; }

        public string ActionSerial { get; set; }

        public string otpPin { get; set; }

        /// <summary>
        /// The card system and reader that the beacon major and minor of the serial stand for.
        /// </summary>
        public long CardSystemIdFromSerial { get; set; }

        public long ReaderIdFromSerial { get; set; }

        #endregion Read from the reader

        #region Values edited before a configuration is written

        public IList<long> AccessibleCardSystemIDs { get; set; }

        public IList<LeashingConfig> LeashingConfigs { get; set; }

        public IList<string> LeashingUUIDList { get; set; }

        public IList<WifiProfileModel> WifiProfiles { get; set; } = new List<WifiProfileModel>();

        public WifiBand WifiPreferBand { get; set; }

        public bool ConfigWifiPassword { get; set; }

        public bool HasWifiConfigChanged { get; set; }

        public byte[] WifiRootCert { get; set; }

        public byte[] EnterpriseWifiCertRootData { get; set; }

        public byte[] EnterpriseWifiCertClientData { get; set; }

        public byte[] EnterpriseWifiCertClientKey { get; set; }

        public string RootCertString { get; set; }

        public string ClientCertString { get; set; }

        public byte[] WifiClientP12File { get; set; }

        public string WifiClientP12Password { get; set; }

        public string WifiClientP12Alias { get; set; }

        public bool WifiRead { get; set; }

        public bool WifiReadSuccess { get; set; }

        public bool IsConfigSecondMedia { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public IList<string> MediaHostAddressArray
        {
            get
            {
                // The second media host may list several addresses, separated by commas.
                var result = new List<string>();
                if (SecondMediaHost.IsNullOrEmpty()) return result;
                foreach (var address in SecondMediaHost.Split(','))
                {
                    if (!address.Trim().IsNullOrEmpty()) result.Add(address.Trim());
                }
                return result;
            }
        }

        public string ExtenderReaderData { get; set; }

        public bool EnableBitTransform { get; set; }

        public int RelayAntennaState { get; set; }

        public bool IsReset { get; set; }

        public bool IsAlreadyFetchSerial { get; set; }

        public bool IsConfiguringUniversal { get; set; }

        public bool isOsdpInstallMode { get; set; }

        public bool IsUpdateLED { get; set; }

        public string CLICommand { get; set; }

        /// <summary>
        /// Set while the reader service page's own reboot request runs (ReaderServicePage).
        /// </summary>
        public bool IsStandaloneRebootCommand { get; set; }

        public string identifierProgramKeyCode { get; set; }

        public int configType { get; set; }

        public ConfigSensorState configSensorState { get; set; } = ConfigSensorState.NONE_ERROR;

        public bool Test_PassDataWithoutAllocateWifiMacAddress { get; set; }

        #endregion Values edited before a configuration is written

        #region Runtime (not stored)

        [JsonIgnore]
        [IgnoreComparision]
        public int RSSI { get; set; } = int.MinValue;

        /// <summary>
        /// Estimated distance in meters; set by the scanner from the RSSI.
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public double Distance { get; set; } = double.MaxValue;

        [JsonIgnore]
        [IgnoreComparision]
        public string RSSIText => RSSI == int.MinValue ? string.Empty : RSSI + " dBm";

        [JsonIgnore]
        [IgnoreComparision]
        public string RSSIImage => (string)new com.cyrodor.Access.UI.Controls.Converters.DistanceToRSSIImage().Convert(Distance, typeof(string), null, CultureInfo.InvariantCulture);

        [JsonIgnore]
        [IgnoreComparision]
        public string TxPowerText => TxPower == int.MinValue ? string.Empty : TxPower + " dBm";

        [JsonIgnore]
        [IgnoreComparision]
        public bool IsConnecting { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public IList<int> RecentBeaconRssi { get; } = new List<int>();

        /// <summary>
        /// The reader's answer to the last authentication; null when it gave none.
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public byte[] AuthenticationResponse { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public ulong SessionID { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public DateTime LastAntipassbackTime { get; set; } = DateTime.MinValue;

        [JsonIgnore]
        [IgnoreComparision]
        public long PhoneAuthenticationTimestamp { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public string EventTag { get; set; } = string.Empty;

        [JsonIgnore]
        [IgnoreComparision]
        public long EventTagId { get; set; } = -1L;

        [JsonIgnore]
        [IgnoreComparision]
        public long EventStatsId { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public int EventNumberOfFailedAttempts { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public StatsLogType StatsLogType { get; set; }

        #endregion Runtime (not stored)

        #region Names used by other callers

        [JsonIgnore]
        [IgnoreComparision]
        public string Uuid { get => uuid; set => uuid = value; }

        [JsonIgnore]
        [IgnoreComparision]
        public string UUID { get => uuid; set => uuid = value; }

        [JsonIgnore]
        [IgnoreComparision]
        public string Mac => BLEMacAddress;

        [JsonIgnore]
        [IgnoreComparision]
        public string ButtonSerial => Serial;

        [JsonIgnore]
        [IgnoreComparision]
        public int SensorTypeID => HardwareType;

        [JsonIgnore]
        [IgnoreComparision]
        public string OtpPin => otpPin;

        [JsonIgnore]
        [IgnoreComparision]
        public string SerialNumber { get => Serial; set => Serial = value; }

        /// <summary>
        /// The firmware version read from the reader (Version).
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public Version Firmware { get => Version; set => Version = value; }

        /// <summary>
        /// The virtual wallet data VirtualWalletParamsPage fetches for the reader: what the
        /// configuration writes as the wallet data (VirtualWalletKeyCode).
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public string VirtualWalletCredentials { get => VirtualWalletKeyCode; set => VirtualWalletKeyCode = value; }

        /// <summary>
        /// The reader's virtual wallet encryption key as VirtualWalletParamsPage fetches it: what the
        /// configuration writes as the wallet encryption key (NfcEncryptionKey).
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public string VirtualWalletEncryptionKey { get => NfcEncryptionKey; set => NfcEncryptionKey = value; }

        /// <summary>
        /// The second media output chosen in the module sections of SensorParamPage (none or host);
        /// the page writes it as the second sensor output of the configuration.
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public SecondMediaModuleOutput SecondMediaOutputMode { get; set; }

        /// <summary>
        /// The reader's advertised private data (Advertisement).
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public string Data { get => Advertisement; set => Advertisement = value; }

        /// <summary>
        /// The vendor decoded from the reader's private data (FirmwarePage), kept once set.
        /// </summary>
        public string Vendor { get; set; }

        /// <summary>
        /// The vendor the reader holds now: a decoded value equal to it changes nothing.
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public string CURRENT_PRIVATE => Vendor;

        #endregion Names used by other callers

        public long GetParentID()
        {
            return CardSystemID;
        }

        public bool HasHardwareInfo()
        {
            return Version != null;
        }

        public bool isConfiguringOverDesfire()
        {
            return IsConfiguringUniversal;
        }

        public bool IsKeyProgrammerType()
        {
            return this.IsIotUsbSensorG4Programmer();
        }

        public bool IsSupportUploadEnterprise()
        {
            return this.IsSupportWifiOneCommand() && WifiType == 1;
        }

        /// <summary>
        /// The reader answers in the response mode that matches the connection: its own, or the
        /// helper's when the connection runs through the helper.
        /// </summary>
        public ResponseUIType GetResponseUiType(string bleGuid)
        {
            if (!HelperIdentifier.IsNullOrEmpty() && string.Equals(HelperIdentifier, bleGuid))
            {
                return HelperResponseMode;
            }
            return ResponseMode;
        }

        public void ClearOsdpInformationSet()
        {
            OsdpConfiguration = null;
            isOsdpInstallMode = false;
        }

        /// <summary>
        /// A request context for this reader over the given connection. The device address is
        /// not used by the request.
        /// </summary>
        public LfRequestContext CreateLfRequestContextWithRTTech(string connectedDevice, string deviceAddress)
        {
            return new LfRequestContext(this)
            {
                connectedDevice = connectedDevice,
                isUniversal = IsUniversalSensor
            };
        }

        /// <summary>
        /// The ID of a reader is built from its serial (the manufacture data ID), so that scanning
        /// a beacon and reading a server record give the same ID.
        /// </summary>
        public static long generateReaderID(string serial)
        {
            if (serial.IsNullOrEmpty()) return -1L;
            long result;
            if (long.TryParse(serial, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return -1L;
        }

        public static long generateReaderID(int major, int minor)
        {
            return generateReaderID(new SerialParser(major, minor).ManufactureDataID);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> map = base.fieldMap();
            map[READER_KEY_API] = "ID";
            map[CARD_SYSTEM_KEY_API] = "CardSystemID";
            map[ACCOUNT_KEY_API] = "AccountId";
            map[SERIAL_NUMBER_API] = "Serial";
            map[NAME_API] = "Name";
            map[FRIENDLY_NAME_API] = "FriendlyName";
            map[DESCRIPTION_API] = "Description";
            map[IDENTIFIER_API] = "Identifier";
            map[MASTER_IDENTIFIER_API] = "MasterIdentifier";
            map[ADVERTISEMENT_API] = "Advertisement";
            map[HARDWARE_TYPE_API] = "HardwareType";
            map[SENSOR_TYPE_API] = "SensorType";
            map[DEVICE_ID_API] = "DeviceId";
            map[BLE_MAC_ADDRESS_API] = "BLEMacAddress";
            map[ANTENNA_MAC_ADDRESS_API] = "AntennaMacAddress";
            map[WIFI_MAC_ADDRESS_API] = "WifiMacAddress";
            map[UUID_API] = "uuid";
            map[DOMAIN_API] = "Domain";
            map[BUILDING_MAP_KEY_API] = "BuildingMapID";
            map[INSTALLED_API] = "Installed";
            map[DELETED_API] = "IsDeleted";
            map[ACTIVATION_DISTANCE_API] = "ActivationDistance";
            map[ANTI_PASS_BACK_API] = "AntiPassBack";
            map[TX_POWER_API] = "TxPower";
            map[TAP_IN_OUT_DISTANCE_API] = "TapInOutDistance";
            map[JITTER_FILTER_RANGE_API] = "JitterFilterRange";
            map[JITTER_FILTER_SAMPLE_API] = "JitterFilterSample";
            map[B_L_E_PUSH_TO_OPEN_API] = "BLEPushToOpen";
            map[B_L_E_SELF_ENROLLMENT_API] = "BLESelfEnrollment";
            map[ALLOW_EMERGENCY_ACCESS_WITH_KEYPAD_API] = "AllowEmergencyKeypadAccess";
            map[ALLOW_SELF_UPDATE_API] = "AllowSelfUpdate";
            map[ALLOW_SEND_DEVICE_NUMBER_API] = "AllowSendDeviceNumber";
            map[LEASHING_ENABLE_API] = "LeashingEnable";
            map[USE_BEACON_WAKEUP_API] = "UseBeaconWakeup";
            map[USE_EXTERNAL_ANTENNA_API] = "UseExternalAntenna";
            map[UNIVERSAL_SERIAL_API] = "UniversalSerial";
            map[KEYPAD_FORMAT_TYPE_API] = "KeypadFormatType";
            map[PIN_MAX_DAYS_STORE_API] = "PinMaxDaysStore";
            map[MIFARE_SECTORS_TO_READ_API] = "MifareSectorsToRead";
            map[MODULE_OUTPUT_API] = "HidRModuleOutput";
            map[WIEGAND_OUTPUT_API] = "WiegandOutput";
            map[CASI_OUTPUT_API] = "IsCasiOutput";
            map[PRIMARY_CONTACT_KEY_API] = "PrimaryContactID";
            map[SECONDARY_CONTACT_KEY_API] = "SecondaryContactID";
            map[LOCATION_LATITUDE_API] = "LocationLatitude";
            map[LOCATION_LONGTITUDE_API] = "LocationLongtitude";
            map[LOCATION_ALTITUDE_API] = "LocationAltitude";
            map[LOCATION_INSTALLED_LATITUDE_API] = "LocationInstalledLatitude";
            map[LOCATION_INSTALLED_LONGTITUDE_API] = "LocationInstalledLongtitude";
            map[LOCATION_INSTALLED_ALTITUDE_API] = "LocationInstalledAltitude";
            map[ENABLE_WIFI_CONFIG_API] = "EnableWifiConfig";
            map[WIFI_TYPE_API] = "WifiType";
            map[WIFI_NAME_API] = "WifiName";
            map[WIFI_PASSWORD_API] = "WifiPassword";
            map[WIFI_PROFILE_KEY_API] = "WifiProfileID";
            map[WIFI_VERSION_API] = "WifiVersion";
            map[USE_WIFI_EXTERNAL_ANTENNA_API] = "UseWifiExternalAntenna";
            map[ENTERPRISE_WIFI_MODE_API] = "EnterpriseWifiMode";
            map[ENTERPRISE_WIFI_USER_NAME_API] = "EnterpriseWifiUserName";
            map[ENTERPRISE_WIFI_PASSWORD_API] = "EnterpriseWifiPassword";
            map[SERVER_HOST_API] = "ServerHost";
            map[POLLING_API_API] = "PollingApi";
            map[POLLING_INTERVAL_API] = "PollingInterval";
            map[SECOND_MEDIA_HOST_API] = "SecondMediaHost";
            map[SECOND_MEDIA_TOKEN_API] = "SecondMediaToken";
            map[SECOND_MEDIA_CERT_API] = "SecondMediaCert";
            map[ENABLE_SECOND_MEDIA_MUTUAL_AUTHEN_API] = "EnableSecondMediaMutualAuthen";
            map[VIRTUAL_WALLET_KEY_CODE_API] = "VirtualWalletKeyCode";
            map[NFC_ENCRYPTION_KEY_API] = "NfcEncryptionKey";
            map[ECO_BADGE_SERIAL_NUMBER_API] = "EcoBadgeSerialNumber";
            map[AUTHEN_TOKEN_API] = "AuthenToken";
            map[SERVER_CONFIG_API] = "ServerConfig";
            map[LAST_CONFIG_TIME_API] = "LastConfigTime";
            map[UPDATED_BY_API] = "UpdatedBy";
            map[UPDATED_DATE_API] = "UpdatedDate";
            // Values the property setter of Base cannot convert are handled in parseCustom.
            map[AUTO_DISCONNECT_API] = CUSTOM_FIELD_API;
            map[ENABLE_AUTHEN_WITH_UNIVERSAL_API] = CUSTOM_FIELD_API;
            return map;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (string.Equals(serverKey, AUTO_DISCONNECT_API))
            {
                AutoDisconnect = Convert.ToSByte(jObj.Get(AUTO_DISCONNECT_API));
                return true;
            }
            if (string.Equals(serverKey, ENABLE_AUTHEN_WITH_UNIVERSAL_API))
            {
                object rawValue = jObj.Get(ENABLE_AUTHEN_WITH_UNIVERSAL_API);
                EnableAuthenWithUniversal = rawValue == null ? (bool?)null : rawValue is bool ? (bool)rawValue : rawValue.ToString().ToBoolean();
                return true;
            }
            return base.parseCustom(serverKey, jObj);
        }

        protected override bool toJsonCustom(string key, JSONObject jObj)
        {
            if (string.Equals(key, AUTO_DISCONNECT_API))
            {
                jObj.Put(AUTO_DISCONNECT_API, AutoDisconnect.ToString(CultureInfo.InvariantCulture));
                return true;
            }
            if (string.Equals(key, ENABLE_AUTHEN_WITH_UNIVERSAL_API))
            {
                if (EnableAuthenWithUniversal.HasValue) jObj.Put(ENABLE_AUTHEN_WITH_UNIVERSAL_API, EnableAuthenWithUniversal.Value ? "T" : "F");
                return true;
            }
            return base.toJsonCustom(key, jObj);
        }

        /// <summary>
        /// How the reader matches a presented credential. The reader data in this tree carries no
        /// capabilities, so a reader keeps the empty set: it parses nothing and needs no key, and is
        /// matched by Wiegand.
        /// </summary>
        public ReaderCapabilities Capabilities { get; set; } = new ReaderCapabilities();

        /// <summary>
        /// The device features and the device configuration the reader last reported
        /// (ReaderManager.GetDevConfigInfo).
        /// </summary>
        public AvailableFeatures AvailableFeatures { get; set; }

        public Cyrodor.ZalleRix.CardSimLib.Proto.DeviceConfig.Device Device { get; set; }

        /// <summary>
        /// The mean RSSI of the reader's beacon over its last maxSamples readings: the given readings
        /// not older than maxAgeMilliseconds, or without them the reader's RecentBeaconRssi. With no
        /// reading left it is the reader's last RSSI.
        /// </summary>
        public double AverageRssi(int maxSamples, int maxAgeMilliseconds, IList<RssiInfo> readings)
        {
            var now = DateTime.UtcNow.Ticks;
            var maxAge = TimeSpan.FromMilliseconds(maxAgeMilliseconds).Ticks;
            var recent = new List<int>();
            if (readings != null)
            {
                foreach (var reading in readings)
                {
                    if (reading != null && now - reading.DateUpdate <= maxAge)
                        recent.Add(reading.Rssi);
                }
            }
            else
            {
                recent.AddRange(RecentBeaconRssi);
            }

            if (recent.Count == 0)
            {
                return RSSI;
            }

            var first = Math.Max(0, recent.Count - maxSamples);
            double sum = 0;
            for (var i = first; i < recent.Count; i++)
            {
                sum += recent[i];
            }
            return sum / (recent.Count - first);
        }

        private global::App.Bluetooth.FramingExchanger framingExchanger;

        /// <summary>
        /// The exchanger over the BLE link of the reader session (PelririoDeviceCommProvider.Session),
        /// made on first use and kept with the reader; a frame carries BLE_MAX_PAYLOAD bytes, one of
        /// them the header.
        /// </summary>
        public global::App.Bluetooth.FramingExchanger getFramingExchanger()
        {
            if (framingExchanger == null)
            {
                framingExchanger = new global::App.Bluetooth.FramingExchanger(new global::AccessUtilities.BleCardLink(global::AccessControl.PelririoDeviceCommProvider.Session.Connection), STICKER.BLE_MAX_PAYLOAD - 1);
            }
            return framingExchanger;
        }

        /// <summary>
        /// Whether the stored form of this reader (its JSON, as ReaderRepository keeps it) differs
        /// from the other's.
        /// </summary>
        public bool IsChangedModelDb(Reader other)
        {
            return !string.Equals(global::AccessControl.JsonExtensions.ToJson(this), global::AccessControl.JsonExtensions.ToJson(other));
        }

        /// <summary>
        /// A copy of the other reader's stored form, kept under this reader's id.
        /// </summary>
        public Reader UpdateModelDb(Reader other)
        {
            var updated = global::AccessControl.JsonExtensions.deserializeJson<Reader>(global::AccessControl.JsonExtensions.ToJson(other)) ?? other;
            updated.ID = this.ID;
            return updated;
        }

        /// <summary>
        /// The reader as the configuration run sees its link: out of reach (no open link of the
        /// session, IsConnecting, and never measured by the scan, Distance), a simulated peripheral (advertised under the simulator name), loaded
        /// from the server (it carries the server's update stamps), and the peripheral to connect to.
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public bool IsDisconnected => !IsConnecting && Distance == double.MaxValue;

        [JsonIgnore]
        [IgnoreComparision]
        public bool IsSimulator => string.Equals(FullAdvertisedName, STICKER.BLE_ADVERTISEMENT_NAME_SIMULATOR);

        [JsonIgnore]
        [IgnoreComparision]
        public bool IsFromCloud => UpdatedDate > 0 || UpdatedAt > 0;

        [JsonIgnore]
        [IgnoreComparision]
        public string PeripheralKey => Identifier;

        /// <summary>
        /// Set by the scan that took the reader's type from its advertisement.
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public bool P5TypeFromAdvertisement { get; set; }

        /// <summary>
        /// The reader reads the default Mifare sector, so a sector it cannot log in to does not
        /// stop the configuration.
        /// </summary>
        [JsonIgnore]
        [IgnoreComparision]
        public bool ConfigDefaultSector { get; set; }

        [JsonIgnore]
        [IgnoreComparision]
        public ReaderMeta Meta { get; } = new ReaderMeta();

        /// <summary>
        /// An open link must be dropped before the configuration connects again.
        /// </summary>
        public bool IsNeedDisconnect()
        {
            return IsConnecting;
        }

        /// <summary>
        /// A reader that takes Wi-Fi one-command data gets an empty set to fill before a run.
        /// </summary>
        public void UpdateWifiConfig()
        {
            if (WifiOneConfigData == null && this.IsSupportWifiOneCommand())
            {
                WifiOneConfigData = new WifiAppConfig();
            }
        }

        #region The names ReaderService reads (the stored readers are ManagerRegistry.Readers)

        /// <summary>
        /// Query keys: the property a where() compares.
        /// </summary>
        public const string KEY_CARD_SYSTEM_ID = nameof(CardSystemID);
        public const string KEY_SUPPORT_KEY_PAD = nameof(SupportKeyPad);
        public const string KEY_USER_ID = nameof(AccountId);

        [JsonIgnore]

        public bool SupportKeyPad => this.IsSupportKeypad();
        public com.cyrodor.Access.Models.SensorProfile SensorProfile { get; set; }
        [JsonIgnore]
        public com.cyrodor.Access.Models.SensorProfile sensorProfile { get => SensorProfile; set => SensorProfile = value; }
        [JsonIgnore]
        public string serialNumber { get => Serial; set => Serial = value; }
        public string ModelNumber { get; set; }
        [JsonIgnore]
        public string modelNumber { get => ModelNumber; set => ModelNumber = value; }
        [JsonIgnore]
        public string macBle { get => BLEMacAddress; set => BLEMacAddress = value; }
        [JsonIgnore]
        public string bleMac { get => BLEMacAddress; set => BLEMacAddress = value; }
        [JsonIgnore]
        public string BleName { get => Name; set => Name = value; }
        [JsonIgnore]
        public string bleName { get => Name; set => Name = value; }
        [JsonIgnore]
        public string Guid { get => Identifier; set => Identifier = value; }
        [JsonIgnore]
        public string gapName { get => FullAdvertisedName; set => FullAdvertisedName = value; }
        public int mtu { get; set; }
        [JsonIgnore]
        public ConfigSupportTags supportCommand { get => ConfigSupportTag; set => ConfigSupportTag = value; }
        [JsonIgnore]
        public int rssi { get => RSSI; set => RSSI = value; }
        public SensorMode CurrentAccessMode { get; set; }
        public OtpDisplayType OtpDisplayType { get; set; }
        public string imageLogo { get; set; }
        public bool IsDownload { get; set; }
        public bool IsDirectWired { get; set; }
        public long programTime { get; set; }

        private static com.cyrodor.Access.BL.Managers.ReaderManager store => Platform.ManagerRegistry.Readers;

        public static Reader find(long id) => store.Get(id);

        public static Reader findBySerialNumber(string serialNumber) => store.GetAll(r => r.Serial == serialNumber).FirstOrDefault();

        /// <summary>
        /// The stored reader with the identifier of old, else old itself.
        /// </summary>
        public static Reader findOrNew(Reader old) => store.GetAll(r => r.Identifier == old.Identifier).FirstOrDefault() ?? old;

        public static IList<Reader> all() => store.GetAll();

        public static void deleteAll() => store.DeleteAll();

        public static ReaderQuery where(string key, object value) => new ReaderQuery().where(key, value);

        /// <summary>
        /// Whether the serial is one a reader can have (16 hex digits, not all zero).
        /// </summary>
        public static bool checkAllowedReader(string serial)
        {
            return !string.IsNullOrEmpty(serial) && serial.Length == 16 && serial.All(Uri.IsHexDigit) && serial.Any(c => c != '0');
        }

        public static Reader createSensor(int major, int minor, string serial = null)
        {
            // As ReaderManager.Generate builds a reader from its beacon major and minor.
            return new Reader
            {
                ID = generateReaderID(major, minor),
                CardSystemIdFromSerial = major,
                ReaderIdFromSerial = minor,
                CardSystemID = major,
                Serial = serial ?? new SerialParser(major, minor).ManufactureDataID
            };
        }

        /// <summary>
        /// A reader built from a sensor profile (the question sheet the installer picked).
        /// </summary>
        public static Reader createBpBySensorProfile(com.cyrodor.Access.Models.SensorProfile profile)
        {
            return new Reader
            {
                SensorProfile = profile,
                CardSystemID = profile?.CardSystemKey ?? 0,
                HardwareType = profile?.HardwareType ?? -1,
                SensorType = profile?.SensorType ?? default(SensorType),
                Domain = profile?.Domain,
                BLESelfEnrollment = profile?.BLESelfEnrollment ?? false,
                AllowSelfUpdate = profile?.AllowSelfUpdate ?? true,
                PrimaryContactID = profile?.PrimaryContactID ?? 0,
                SecondaryContactID = profile?.SecondaryContactID ?? 0,
                OneConfigData = profile?.OneConfigData
            };
        }

        /// <summary>
        /// A reader from its JSON (an extender in the reader's extender list).
        /// </summary>
        public static Reader createReader(Newtonsoft.Json.Linq.JToken json) => global::AccessControl.JsonExtensions.deserializeJson<Reader>(json.ToString());

        /// <summary>
        /// Stores the reader (the export of a reader built by createUpdate).
        /// </summary>
        public void export() => store.Set(this);

        public void updateConfiguration() => LastConfigTime = DateTime.UtcNow.Ticks;

        public Task updateCardSystem() => store.Set(this);

        public Task delete() => store.DeleteAsync(ID);

        /// <summary>
        /// The versions of the reader's HID module as the reader reported them: its SIO router
        /// (SensorVersion) and its SAM applet (SamDetail), in hex (ReaderInformationsPage's HID
        /// section).
        /// </summary>
        [JsonIgnore]
        public string HidRouterVersion => SensorVersion?.sioVersion?.Version is byte[] routerVersion ? BitConverter.ToString(routerVersion).Replace("-", "") : null;
        [JsonIgnore]
        public string HidSamVersion => SamDetail?.samAppletVersion is byte[] samVersion ? BitConverter.ToString(samVersion).Replace("-", "") : null;

        /// <summary>
        /// The environment id of the global transport key programmed into the reader; 0 while no
        /// key is programmed.
        /// </summary>
        public uint GlobalTransportKeyEnv { get; set; }

        /// <summary>
        /// Whether the next configuration of the reader selects the universal credential rather
        /// than the standard one.
        /// </summary>
        public bool IsSelectConfigUniversal { get; set; }

        /// <summary>
        /// The hardware revision the installer gave when programming the keys.
        /// </summary>
        [JsonIgnore]
        public Cyrodor.ZalleRix.CardSimLib.Proto.SensorVersion.HardwareRevision hardwareRevision { get; set; }

        /// <summary>
        /// Records a factory reset of the reader: no key and no universal selection are left, and
        /// the reader is stored.
        /// </summary>
        public Task writeFactoryReset()
        {
            GlobalTransportKeyEnv = 0;
            IsSelectConfigUniversal = false;
            programTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            return store.Set(this);
        }

        /// <summary>
        /// Records that the keys were programmed now, and stores the reader.
        /// </summary>
        public Task writeKeyProgrammer()
        {
            programTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            return store.Set(this);
        }

        #endregion

        #region The names BaseParamsPage (sensor parameter pages) reads and sets

        /// <summary>
        /// The sensor profile, configuration template, customer device number and identity
        /// (building) system picked for the reader; -1 while none is.
        /// </summary>
        public long SensorProfileKey { get; set; }
        public long SensorConfTemplateKey { get; set; }
        public long DeviceNumber { get; set; }
        public long BuildingSystemId { get; set; }
        public string SABRID { get; set; }
        // Whether the last configuration went over DESFire (PelririoTransportContext.isOverDesfire).
        public bool isConfigOverDesfire { get; set; }

        /// <summary>
        /// The range the reader opens at (ActivationDistance).
        /// </summary>
        [JsonIgnore]
        public long Proximity { get => ActivationDistance; set => ActivationDistance = value; }

        /// <summary>
        /// When the reader was last configured (LastConfigTime, UTC ticks).
        /// </summary>
        [JsonIgnore]
        public DateTime LastUpdatedOn { get => new DateTime(LastConfigTime, DateTimeKind.Utc); set => LastConfigTime = value.ToUniversalTime().Ticks; }

        /// <summary>
        /// The reader's software version (Version).
        /// </summary>
        [JsonIgnore]
        public Version SWVersion => Version;

        /// <summary>
        /// The kind of place the sensor serves (SensorType).
        /// </summary>
        public SensorType GetSensorLocation() => SensorType;

        #endregion
    }

    /// <summary>
    /// A where-query over the stored readers: each condition compares one property (named by a
    /// Reader.KEY_ constant) with a value.
    /// </summary>
    public class ReaderQuery
    {
        private readonly List<Func<Reader, bool>> conditions = new List<Func<Reader, bool>>();

        public ReaderQuery where(string key, object value)
        {
            var property = typeof(Reader).GetProperty(key);
            conditions.Add(r => Equals(Convert.ChangeType(property.GetValue(r), value.GetType()), value));
            return this;
        }

        public ReaderQuery whereEqual(string key, object value) => where(key, value);

        public Task<IList<Reader>> all() => Platform.ManagerRegistry.Readers.GetAllAsync(r => conditions.All(c => c(r)));

        public Reader findFirst() => Platform.ManagerRegistry.Readers.GetAll(r => conditions.All(c => c(r))).FirstOrDefault();
    }

    /// <summary>
    /// What the app keeps about a reader beside its model: its connectivity choices.
    /// </summary>
    public class ReaderMeta
    {
        public ReaderConnectivity Connectivity { get; } = new ReaderConnectivity();
    }

    public class ReaderConnectivity
    {
        public bool SkipPromptSdkBelow28Warning { get; set; }
    }
}
