/*
 * Gathers the reader protocol values into one static class with no methods and no instance state:
 * hex command texts and headers, related service and characteristic UUIDs, beacon settings,
 * command-name tokens, phone model lists and calibration rows. Most members are const, so their
 * values are copied into every calling assembly at compile time, and a change here needs those
 * callers rebuilt. The static readonly arrays and the static lists are read at run time instead.
 * The lists are neither readonly nor read-only collections, so any code can change or replace
 * them, and every user in the process sees the change.
 */
using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Shared constants for talking to PELRIRIO readers over Bluetooth LE: hex command strings,
    /// service and characteristic UUIDs, beacon settings and per-phone tuning lists. Command
    /// strings are hex text, two characters per byte.
    /// </summary>
    public static class STICKER
    {
        /// <summary>
        /// Shares its first two bytes, FF3B, with BLE_GET_ACTIVATION_RANGE; this set command has 00
        /// as its third byte where the get header has 01.
        /// </summary>
        public const string BLE_ACTIVATION_DISTANCE = "FF3B000002"; // + rssi value
        public const string BLE_ADVERTISEMENT_NAME = "PELRIRIO"; // For mobile BLE scanning
        public const string BLE_ADVERTISEMENT_NAME_SIMULATOR = "PELRIRIO-Simulator"; // For mobile BLE scanning in SIMULATOR
        public const string BLE_ADVERTISEMENT_SERVICE_UUID = "FCCF1623-4E1C-11E6-BEB8-9E71128CAE77"; // For mobile BLE scanning filter
        public const string BLE_ADVERTISEMENT_SERVICE_UUID_NEW = "7a420001-3285-3812-84f2-4524897cdcba"; // For mobile BLE scanning filter
        public const string BLE_ADVERTISEMENT_SERVICE_UUID_STOCK = "3420d81a-af2c-11e5-bf7f-feff819cdc9f"; // For mobile BLE scanning filter
        /// <summary>
        /// Pairs with BLE_GET_ANTI_PASS_BACK, which has the same FF4C start but 01 where this
        /// command's third byte is 00. A seconds value from 0 to 255 fits in one byte, which is two
        /// hex characters: 120 seconds is 78 in hex.
        /// </summary>
        public const string BLE_ANTI_PASS_BACK = "FF4C000002"; // + seconds, 0 - 255 (2 minutes)
        public const string BLE_BEACON_FOOTER = "000000"; // Footer to specify total beacons; 8 hexadecimal characters
        /// <summary>
        /// Begins with the same four bytes, FF225600, as BLE_FIRMWARE_CMD, and only the fifth byte
        /// differs, 08 here and 14 there, so a match on the four-byte prefix alone cannot tell the
        /// two apart.
        /// </summary>
        public const string BLE_BEACON_HEADER = "FF22560008"; // BLE Code to send dynamic beacon. Followed by 4 hexadecimal characters in UTC time. All together to make 8 hexadecimal characters
        /// <summary>
        /// Same text as BLE_SERVICE except in the first group, which ends 1625 here and 1623 there,
        /// so check which of the two a call expects.
        /// </summary>
        public const string BLE_CHARACTERISTIC = "FCCF1625-4E1C-11E6-BEB8-9E71128CAE77"; // Main characteristic of the PELRIRIO communication
        /// <summary>
        /// Five bytes of hex text, like most complete commands in this class, while
        /// BLE_DISCONNECT_V29 below is two bytes and shares no prefix with it.
        /// </summary>
        public const string BLE_DISCONNECT = "FF34000000"; // Disconnect currently connected mobile phone
        public const string BLE_DISCONNECT_V29 = "4001"; // Disconnect currently connected mobile phone
        public const string BLE_ENABLE_LED = "FF31010000"; // Toogle LED control state (On / Off). To turn ON the LED, "Enable_LED" must be Off (not equal to 01).
        public const string BLE_DEV_CONFIGURATION = "FF31000004"; // Get all PELRIRIO setting configurations. Will return both Apperance Configuration hexadecimal (4 bytes)
        public const string BLE_FIRMWARE_CMD = "FF22560014"; // Firmware command header. Followed by 100 hexadecimal characters (as parameter) Section 4 Parameter
        public const string BLE_MANUFACTURE_DATA_SERIAL_HEADER = "FF21560008";
        /// <summary>
        /// A complete five-byte read, while the matching BLE_NAME_WRITE is only a four-byte header
        /// and has 00 where this has 01 in the third byte.
        /// </summary>
        public const string BLE_NAME_READ = "FF30010000"; // Get PELRIRIO name
        public const string BLE_WRITE_UUID = "FF4E000016"; // Write UUID to PELRIRIO; 16 bytes hexadecimal; will append ASCII of "PELRIRIO" for iOS detection
        public const string BLE_WRITE_LEASHING_UUID = "FF5D0000"; // Write UUID for Leashing; 16 bytes hexadecimal; will append ASCII of "LB" at beginning for Leashing detection
        public const string BLE_SWITCH_TO_MAIN = "FF9900000100"; // Switch PELRIRIO to Main Reader Mode
        /// <summary>
        /// The name must be ASCII and the commands are hex text, so each name character becomes two
        /// hex characters; for example, "AB" becomes 4142.
        /// </summary>
        public const string BLE_NAME_WRITE = "FF300000"; // Write name to PELRIRIO. Must be ACSII value to be saved
        /// <summary>
        /// The three open-door headers share FF20 and differ in the third byte: 56 here, 57 for
        /// INDALA and 60 for CUSTOM. The BLE_RELAY_* strings further down begin with this exact
        /// header.
        /// </summary>
        public const string BLE_OPEN_DOOR_HEADER_CMD = "FF205600"; // Applicable for PELRIRIO-12, 13, 20 (open door command header)
        public const string BLE_OPEN_DOOR_HEADER_CMD_INDALA = "FF205700"; // Applicable for PELRIRIO-14 (open door command header of INDALA 40-bit)
        public const string BLE_OPEN_DOOR_HEADER_CMD_CUSTOM = "FF206000"; // Applicable for PELRIRIO-22 (open door command header of CUSTOM BIOMETRIC)
        public const string BLE_WRITE_RAW_WIEGAND_HEADER_CMD = "FF480000"; // Applicable for PELRIRIO - 10
        public const string BLE_GET_TX_POWER = "FF3A010000"; // Get current TX Power in Hex
        public const string BLE_GET_ACTIVATION_RANGE = "FF3B0100"; // Get current Activation Range
        public const string BLE_GET_ANTI_PASS_BACK = "FF4C010000"; // Get Anti Passback Timer Interval (Seconds)
        public const string BLE_WRITE_LEASHING_ENABLE = "FF4B000001"; // Write enable/disable Leasing
        public const string BLE_WRITE_TAP_IN_OUT_DISTANCE = "FF3D000000"; // Write tap in/tap out distance
        public const string BLE_RESET_STOCK = "FF2A000000"; // Reset PELRIRIO to Stock Mode
        public const string BLE_WRITE_MAC_FOR_EXTENDER = "FF51000000"; // Write extender mac address
        public const string BLE_WRITE_KEYPAD_CONFIG = "FF540000"; // Write Keypad configuration
        public const string BLE_OPEN_DOOR_HEADER_CMD_RELAY = "FF550000"; // Applicable for PELRIRIO-15 (open door command via Relay & OSDP)
        public const string BLE_OPEN_DOOR_HEADER_CMD_USB_KEYBOARD = "FF560000"; // Applicable for PELRIRIO-16 (open door command via USB KEYBOARD & OSDP)
        public const string BLE_WRITE_MIFARE_SECTORS = "FF57000001"; // Write to PELRIRIO-18
        public const string BLE_WRITE_PUSH_TO_OPEN = "FF58000001"; // Wirte to PELRIRIO-15, 16
        /// <summary>
        /// BLE_WRITE_SERVER_HOST through BLE_WRITE_CERT_KEY, and also BLE_WRITE_OSDP_CONFIG, are
        /// six hex characters, which is three bytes, against four or five bytes in the headers and
        /// commands above.
        /// </summary>
        public const string BLE_WRITE_SERVER_HOST = "FF6000";
        public const string BLE_WRITE_AUTHEN_TOKEN = "FF6100";
        public const string BLE_WRITE_POLLING_API = "FF6200";
        public const string BLE_WRITE_POLLING_INTERVAL = "FF6300";
        public const string BLE_WRITE_CONFIG_TIME = "FF6400";
        public const string BLE_WRITE_WIFI_CONFIG = "FF5900";
        public const string BLE_WRITE_CERT_KEY = "FF6500";
        public const string BLE_WRITE_JITTER_FILTER_RANGE = "FF67000002";
        public const string BLE_WRITE_JITTER_FILTER_SAMPLE = "FF66000001";
        public const string BLE_GET_HID_READER_VERSION = "FF6F000000";
        public const string BLE_WRITE_HID_R_MODULE_OUTPUT = "FF6E000000";
        public const string BLE_WRITE_OSDP_CONFIG = "FF7000";
        /// <summary>
        /// Declared with no elements, so any lookup in it, such as Contains, finds nothing.
        /// readonly keeps the array reference fixed but not its contents, though an empty array has
        /// no contents to change.
        /// </summary>
        public static readonly string[] BLEOpenDoorHeaderUnsupportCmd = { };

        #region Command Detection String
        /// <summary>
        /// These tokens are const, so they can serve as case labels in a switch over a command
        /// name. Matching compares the values, which are lowercase with underscores, not the
        /// constant names.
        /// </summary>
        public const string WRITE_DESFIRE = "write_desfire";
        public const string WRITE_APPLE_VAS = "write_apple_vas";
        public const string WRITE_SAM_APDU_CONFIG = "write_sam_apdu_config";
        public const string WRITE_WIFI_PROFILE = "write_wifi_profile";
        public const string SAVE_SENSOR_DATA = "save_sensor_data";
        /// <summary>
        /// The value is control_led and not a form of the constant's name, so text that arrives as
        /// update_led_info would not match it.
        /// </summary>
        public const string UPDATE_LED_INFO = "control_led";
        public const string WRITE_ECO_BADGE_DATA = "write_eco_badge";
        public const string WRITE_SAM_KEY_APDU = "write_sam_key_apdu";
        #endregion

        /// <summary>
        /// Counted in bytes at two hex characters per byte, 20 is 40 characters of the command
        /// strings here. Each BLE_RELAY_* string is 42 characters, or 21 bytes, while BLE_REBOOT is
        /// 26 characters, or 13 bytes.
        /// </summary>
        public const int BLE_MAX_PAYLOAD = 20;

        public const string BLE_AUTO_DISCONNECT = "FF38000001";
        public const string BLE_REBOOT = "FF250000081111222233334444";
        /// <summary>
        /// Holds the same UUID text as BLE_ADVERTISEMENT_SERVICE_UUID, but the two are separate
        /// constants, and a change to one is not carried to the other.
        /// </summary>
        public const string BLE_SERVICE = "FCCF1623-4E1C-11E6-BEB8-9E71128CAE77"; // For service discovery
        /// <summary>
        /// Lists DFU_SERVICE and BLE_ADVERTISEMENT_SERVICE_UUID_STOCK, not
        /// BLE_ADVERTISEMENT_SERVICE_UUID. It can name DFU_SERVICE, which is declared further down,
        /// because consts are fixed at compile time. If DFU_SERVICE became static readonly, this
        /// initializer would run before it and store null, since static field initializers run in
        /// declaration order.
        /// </summary>
        public static readonly string[] BLEAdvertisementServiceUUIDCollection = { DFU_SERVICE, BLE_ADVERTISEMENT_SERVICE_UUID_STOCK };
        /// <summary>
        /// The three relay strings share their first twelve bytes, FF20560010555555551D5559, and
        /// the first four of those are BLE_OPEN_DOOR_HEADER_CMD; they differ only after that
        /// prefix.
        /// </summary>
        public const string BLE_RELAY_1S = "FF20560010555555551D5559A6AAAAAAAAAAAAAAA9";
        public const string BLE_RELAY_3S = "FF20560010555555551D55599AAAAAAAAAAAAAAAA6";
        public const string BLE_RELAY_TOOGLE = "FF20560010555555551D5559AAAAAAAAAAAAAAAA99";

        public const string BEACON_ACC = "ibeacon@beacon.example";
        public const string BEACON_ID = "PELRIRIO";
        /// <summary>
        /// Formatting with string.Format(BEACON_IDENTIFIER, "PELRIRIO", 1122, 7) gives "PELRIRIO#1122#7".
        /// Keep '#' out of names so the key can be split back apart.
        /// </summary>
        public const string BEACON_IDENTIFIER = "{0}#{1}#{2}"; // {0} represents Name of the Beacon, {1} represents Major of the Beacon, {2} represents Minor of the Beacon. This is to Uniquely identify IBeacon
        /// <summary>
        /// As a ushort it can hold 0 to 65535. Placed into the {1} slot of BEACON_IDENTIFIER, it
        /// formats in decimal as 1122.
        /// </summary>
        public const ushort BEACON_MAJOR = 1122;
        public const string BEACON_PWD = "BEACON_PASSWORD_PLACEHOLDER";
        public const int BEACON_POWER = -59;
        /// <summary>
        /// Bare image file names with no folder part, paired with LIGHT_ON below.
        /// </summary>
        public const string LIGHT_OFF = "light_off.png";
        public const string LIGHT_ON = "light_on.png";

        /// <summary>
        /// Shares everything after its first group, 4E1C-11E6-BEB8-9E71128CAE77, with BLE_SERVICE
        /// and BLE_CHARACTERISTIC, so the first group alone tells the three apart.
        /// </summary>
        public const string BEACON_UUID = "FCCF3FB0-4E1C-11E6-BEB8-9E71128CAE77";
        public const string BEACON_FOR_WAKE_UP_UUID_1 = "f032d169-eb1e-477b-8fa9-549747557544";
        public const string BEACON_FOR_WAKE_UP_UUID_2 = "2f0d8138-765f-47c8-a9d7-c85fcd99d36e";

        /// <summary>
        /// 2500 milliseconds is 2.5 seconds.
        /// </summary>
        public const int BLE_ADVERTISEMENT_WAIT_IN_MILLIS = 2500; // BLE Device's Default Setting
        /// <summary>
        /// Same text as BLE_ADVERTISEMENT_SERVICE_UUID_NEW. The service and its three
        /// characteristics differ only in the end of the first group: 0001 for the service, 0002
        /// for write, 0003 for notify and 0004 for read. This group is lowercase while the FCCF
        /// group is uppercase; Guid parsing ignores case, but direct string comparison does not.
        /// </summary>
        public const string BLE_ENCRYPT_SERVICE = "7a420001-3285-3812-84f2-4524897cdcba";
        public const string BLE_ENCRYPT_CHARACTERISTIC_NOTIFY = "7a420003-3285-3812-84f2-4524897cdcba";
        public const string BLE_ENCRYPT_CHARACTERISTIC_READ = "7a420004-3285-3812-84f2-4524897cdcba";
        public const string BLE_ENCRYPT_CHARACTERISTIC_WRITE = "7a420002-3285-3812-84f2-4524897cdcba";
        public const string BLE_TRANSPORT_KEY = "FF260000";
        public const int DEFAULT_TXPOWER = -68;
        public const string DEFAULT_KEY = "00000000000000000000000000000000"; // as array of 16 bytes
        public const string DFU_ENABLE = "FF44000000"; // Make device to DFU Mode

        /// <summary>
        /// The DFU service and its characteristics share all but the first group, which ends 1530
        /// for the service, 1531 for the control point, 1532 for the packet and 1534 for the
        /// version.
        /// </summary>
        public const string DFU_SERVICE = "00001530-1212-EFDE-1523-785FEABCD123"; // For service discovery
        public const string DFU_CONTROLPOINT_CHARACTERISTIC = "00001531-1212-EFDE-1523-785FEABCD123";
        public const string DFU_PACKET_CHARACTERISTIC = "00001532-1212-EFDE-1523-785FEABCD123";
        public const string DFU_VERSION_CHARACTERITSIC = "00001534-1212-EFDE-1523-785FEABCD123";
        /// <summary>
        /// Five bytes, the same length as the ten-character hex commands. readonly fixes only the
        /// reference, so writing an element changes it for every user of EnrollmentStart in the
        /// process.
        /// </summary>
        public static readonly byte[] EnrollmentStart = { 0xFF, 0x46, 0x00, 0x00, 0x00 };
        public const long LEASHING_POWER_DEFAULT = 2;
        /// <summary>
        /// Joining two string literals is still a constant expression, so this is a single const
        /// value, lowercase and ending in a hyphen.
        /// </summary>
        public const string NAME_PELRIRIO = "pelririo" + "-"; // Length: 6
        public const string NAME_SLBRE = "slbre" + "-"; // Length: 6
        public const int RSSI_CONFIG_SELF_ENROLLMENT = -62; // IPV2

        #region Distance
        /// <summary>
        /// Held as strings, not numbers. Their written digits rise by 30 for each foot: 30, 60, 90.
        /// </summary>
        public const string RSSI_DISTANCE_1_FOOT = "30";
        public const string RSSI_DISTANCE_2_FEET = "60";
        public const string RSSI_DISTANCE_3_FEET = "90";
        /// <summary>
        /// An enum value can be const, so DistanceMethod.Beacon is fixed at compile time, and
        /// changing the method means rebuilding everything that reads it.
        /// </summary>
        public const DistanceMethod ACTIVE_DISTANCE_METHOD = DistanceMethod.Beacon;
        #endregion

        #region Adjust Device List
        /// <summary>
        /// Public, static and not readonly, so any code can add, remove or replace entries, and
        /// every reader of this field sees the change. Every entry in this list and the lists below
        /// is lowercase.
        /// </summary>
        public static IList<string> AdjustProximityLevelDeviceList = new List<string>()
        {
            "samsung sm-a5",
        };

        /// <summary>
        /// The entries h870 and us997 also appear in AdjustLeashingPowerToMediumDeviceList below.
        /// </summary>
        public static IList<string> AdjustLeashingPowerToMediumBySimilarName = new List<string>()
        {
            "h870", "h871", "h872", "h873", "ls993", "us997", "vs998", "as993",
            "g600", "huawei",
        };

        /// <summary>
        /// Two entries are RSSI_DATA models in lowercase: "Google Pixel" becomes "google pixel",
        /// and "motorola Moto G (5) Plus" becomes "motorola moto g (5) plus".
        /// </summary>
        public static IList<string> AdjustLeashingPowerToMediumDeviceList = new List<string>()
        {
            "motorola moto g (5) plus", "google pixel", "sm-a135f", "sm-a135f/ds", "sm-a135f/dsn", "sm-a135m",
            "sm-a135n", "sm-a135u", "sm-a135u1", "sm-a135u1/ds", "sm-a725f", "sm-a725f/ds", "sm-a725m", "sm-a725f/ds",
            "g1azg", "gb62z", "gx7as", "g1uog", "g8vou", "lgm-g600k", "lgm-g600l", "lgm-g600s", "lg-h870", "h870",
            "lg-us997", "us997", "lgm-vs988", "vs988", "sm-f721b", "sm-f721b/ds", "sm-f721n", "sm-f721u", "sm-f721u1",
            "sm-f721w", "sm-f72110", "xt1767", "xt1768"
        };

        public static IList<string> AdjustLeashingPowerToUltraLowDeviceList = new List<string>()
        {
            "sm-g736u", "sm-g736u1", "sm-g736b", "sm-g736b/ds"
        };
        #endregion

        #region RSSI
        /// <summary>
        /// A verbatim string, so the text can span lines and the single quotes need no escaping,
        /// while a double quote inside would have to be doubled. Strict JSON does not allow
        /// single-quoted keys or values, so the parser must accept them. Every value is quoted
        /// text, numbers included, and RSSI_3 is empty in several rows. In every row, each RSSI
        /// value present is lower than the one before it; for example, the CHIP_TYPE 1 Samsung S8
        /// row reads -51, -58, -67. CHIP_TYPE 9 rows repeat the CHIP_TYPE 1 values for each model,
        /// and DISTANCE is 1 throughout.
        /// </summary>
        public const string RSSI_DATA = @"{'ROWS_COUNT': 24, 'ROWS': [
      {
       'ID': '13',
       'NAME': 'Samsung S8',
       'OS': '7',
       'MODEL': 'samsung SM-G950F',
       'CHIP_TYPE': '1',
       'RSSI_1': '-51',
       'RSSI_2': '-58',
       'RSSI_3': '-67',
       'DISTANCE': '1'
      },
      {
       'ID': '14',
       'NAME': 'Samsung S7',
       'OS': '7',
       'MODEL': 'samsung SM-G935T',
       'CHIP_TYPE': '1',
       'RSSI_1': '-52',
       'RSSI_2': '-62',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '15',
       'NAME': 'Samsum A7 (2016)',
       'OS': '7',
       'MODEL': 'samsung SM-A710FD',
       'CHIP_TYPE': '1',
       'RSSI_1': '-52',
       'RSSI_2': '-58',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '16',
       'NAME': 'Samsung On5',
       'OS': '6',
       'MODEL': 'samsung SM-G550T',
       'CHIP_TYPE': '1',
       'RSSI_1': '-52',
       'RSSI_2': '-55',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '17',
       'NAME': 'Google Pixel 1',
       'OS': '8.1.0',
       'MODEL': 'Google Pixel',
       'CHIP_TYPE': '1',
       'RSSI_1': '-36',
       'RSSI_2': '-40',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '18',
       'NAME': 'LG G6',
       'OS': '7',
       'MODEL': 'LGE LG-H870DS',
       'CHIP_TYPE': '1',
       'RSSI_1': '-49',
       'RSSI_2': '-54',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '19',
       'NAME': 'Moto E4',
       'OS': '7.1.1',
       'MODEL': 'motorola Moto E (4) Plus',
       'CHIP_TYPE': '1',
       'RSSI_1': '-58',
       'RSSI_2': '-64',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '20',
       'NAME': 'Mi6',
       'OS': '7.1.1',
       'MODEL': 'Xiaomi MI 6',
       'CHIP_TYPE': '1',
       'RSSI_1': '-48',
       'RSSI_2': '-56',
       'RSSI_3': '-58',
       'DISTANCE': '1'
      },
      {
       'ID': '21',
       'NAME': 'iPhone 8',
       'OS': '11.2.1',
       'MODEL': 'iPhone10,4',
       'CHIP_TYPE': '1',
       'RSSI_1': '-49',
       'RSSI_2': '-54',
       'RSSI_3': '-56',
       'DISTANCE': '1'
      },
      {
       'ID': '22',
       'NAME': 'iPhone 6',
       'OS': '10.3.3',
       'MODEL': 'iPhone7,2',
       'CHIP_TYPE': '1',
       'RSSI_1': '-58',
       'RSSI_2': '-66',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '23',
       'NAME': 'iPod touch (Generation 6)',
       'OS': '11.2.1',
       'MODEL': 'iPod7,1',
       'CHIP_TYPE': '1',
       'RSSI_1': '-46',
       'RSSI_2': '-51',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '24',
       'NAME': 'Moto G5',
       'OS': '7.1',
       'MODEL': 'motorola Moto G (5) Plus',
       'CHIP_TYPE': '1',
       'RSSI_1': '-49',
       'RSSI_2': '-55',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '37',
       'NAME': 'Samsung S8',
       'OS': '7',
       'MODEL': 'samsung SM-G950F',
       'CHIP_TYPE': '3',
       'RSSI_1': '-73',
       'RSSI_2': '-78',
       'RSSI_3': '-81',
       'DISTANCE': '1'
      },
      {
       'ID': '38',
       'NAME': 'Samsung S7',
       'OS': '7',
       'MODEL': 'samsung SM-G935T',
       'CHIP_TYPE': '3',
       'RSSI_1': '-72',
       'RSSI_2': '-75',
       'RSSI_3': '-78',
       'DISTANCE': '1'
      },
      {
       'ID': '39',
       'NAME': 'Samsum A7 (2016)',
       'OS': '7',
       'MODEL': 'samsung SM-A710FD',
       'CHIP_TYPE': '3',
       'RSSI_1': '-71',
       'RSSI_2': '-75',
       'RSSI_3': '-77',
       'DISTANCE': '1'
      },
      {
       'ID': '40',
       'NAME': 'Samsung On5',
       'OS': '6',
       'MODEL': 'samsung SM-G550T',
       'CHIP_TYPE': '3',
       'RSSI_1': '-65',
       'RSSI_2': '-73',
       'RSSI_3': '-77',
       'DISTANCE': '1'
      },
      {
       'ID': '41',
       'NAME': 'Google Pixel 1',
       'OS': '8.1.0',
       'MODEL': 'Google Pixel',
       'CHIP_TYPE': '3',
       'RSSI_1': '-65',
       'RSSI_2': '-68',
       'RSSI_3': '-76',
       'DISTANCE': '1'
      },
      {
       'ID': '42',
       'NAME': 'LG G6',
       'OS': '7',
       'MODEL': 'LGE LG-H870DS',
       'CHIP_TYPE': '3',
       'RSSI_1': '-68',
       'RSSI_2': '-71',
       'RSSI_3': '-77',
       'DISTANCE': '1'
      },
      {
       'ID': '43',
       'NAME': 'Moto E4',
       'OS': '7.1.1',
       'MODEL': 'motorola Moto E (4) Plus',
       'CHIP_TYPE': '3',
       'RSSI_1': '-67',
       'RSSI_2': '-71',
       'RSSI_3': '-77',
       'DISTANCE': '1'
      },
      {
       'ID': '44',
       'NAME': 'Mi6',
       'OS': '7.1.1',
       'MODEL': 'Xiaomi MI 6',
       'CHIP_TYPE': '3',
       'RSSI_1': '-63',
       'RSSI_2': '-70',
       'RSSI_3': '-77',
       'DISTANCE': '1'
      },
      {
       'ID': '45',
       'NAME': 'iPhone 8',
       'OS': '11.2.1',
       'MODEL': 'iPhone10,4',
       'CHIP_TYPE': '3',
       'RSSI_1': '-64',
       'RSSI_2': '-70',
       'RSSI_3': '-78',
       'DISTANCE': '1'
      },
      {
       'ID': '46',
       'NAME': 'iPhone 6',
       'OS': '10.3.3',
       'MODEL': 'iPhone7,2',
       'CHIP_TYPE': '3',
       'RSSI_1': '-64',
       'RSSI_2': '-67',
       'RSSI_3': '-77',
       'DISTANCE': '1'
      },
      {
       'ID': '47',
       'NAME': 'iPod touch (Generation 6)',
       'OS': '11.2.1',
       'MODEL': 'iPod7,1',
       'CHIP_TYPE': '3',
       'RSSI_1': '-64',
       'RSSI_2': '-67',
       'RSSI_3': '-77',
       'DISTANCE': '1'
      },
      {
       'ID': '48',
       'NAME': 'Moto G5',
       'OS': '7.1',
       'MODEL': 'motorola Moto G (5) Plus',
       'CHIP_TYPE': '3',
       'RSSI_1': '-70',
       'RSSI_2': '-73',
       'RSSI_3': '-74',
       'DISTANCE': '1'
      },
      {
       'ID': '49',
       'NAME': 'Samsung S8',
       'OS': '7',
       'MODEL': 'samsung SM-G950F',
       'CHIP_TYPE': '9',
       'RSSI_1': '-51',
       'RSSI_2': '-58',
       'RSSI_3': '-67',
       'DISTANCE': '1'
      },
      {
       'ID': '50',
       'NAME': 'Samsung S7',
       'OS': '7',
       'MODEL': 'samsung SM-G935T',
       'CHIP_TYPE': '9',
       'RSSI_1': '-52',
       'RSSI_2': '-62',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '51',
       'NAME': 'Samsum A7 (2016)',
       'OS': '7',
       'MODEL': 'samsung SM-A710FD',
       'CHIP_TYPE': '9',
       'RSSI_1': '-52',
       'RSSI_2': '-58',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '52',
       'NAME': 'Samsung On5',
       'OS': '6',
       'MODEL': 'samsung SM-G550T',
       'CHIP_TYPE': '9',
       'RSSI_1': '-52',
       'RSSI_2': '-55',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '53',
       'NAME': 'Google Pixel 1',
       'OS': '8.1.0',
       'MODEL': 'Google Pixel',
       'CHIP_TYPE': '9',
       'RSSI_1': '-36',
       'RSSI_2': '-40',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '54',
       'NAME': 'LG G6',
       'OS': '7',
       'MODEL': 'LGE LG-H870DS',
       'CHIP_TYPE': '9',
       'RSSI_1': '-49',
       'RSSI_2': '-54',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '55',
       'NAME': 'Moto E4',
       'OS': '7.1.1',
       'MODEL': 'motorola Moto E (4) Plus',
       'CHIP_TYPE': '9',
       'RSSI_1': '-58',
       'RSSI_2': '-64',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '56',
       'NAME': 'Mi6',
       'OS': '7.1.1',
       'MODEL': 'Xiaomi MI 6',
       'CHIP_TYPE': '9',
       'RSSI_1': '-48',
       'RSSI_2': '-56',
       'RSSI_3': '-58',
       'DISTANCE': '1'
      },
      {
       'ID': '57',
       'NAME': 'iPhone 8',
       'OS': '11.2.1',
       'MODEL': 'iPhone10,4',
       'CHIP_TYPE': '9',
       'RSSI_1': '-49',
       'RSSI_2': '-54',
       'RSSI_3': '-56',
       'DISTANCE': '1'
      },
      {
       'ID': '58',
       'NAME': 'iPhone 6',
       'OS': '10.3.3',
       'MODEL': 'iPhone7,2',
       'CHIP_TYPE': '9',
       'RSSI_1': '-58',
       'RSSI_2': '-66',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '59',
       'NAME': 'iPod touch (Generation 6)',
       'OS': '11.2.1',
       'MODEL': 'iPod7,1',
       'CHIP_TYPE': '9',
       'RSSI_1': '-46',
       'RSSI_2': '-51',
       'RSSI_3': '',
       'DISTANCE': '1'
      },
      {
       'ID': '60',
       'NAME': 'Moto G5',
       'OS': '7.1',
       'MODEL': 'motorola Moto G (5) Plus',
       'CHIP_TYPE': '9',
       'RSSI_1': '-49',
       'RSSI_2': '-55',
       'RSSI_3': '',
       'DISTANCE': '1'
      }]}";
        #endregion RSSI
        public const int READ_COMMAND_APDU_TIMEOUT = 7;
        public const string DEFAULT_CHUID = "3019D4E739DB3CA86C10850845A1685821084210C21024E739F3E2341058764B16DAE3494C8A6A23E6A306B984350832303235303130313E8205893082058506092A864886F70D010702A082057630820572020103310F300D06096086480165030402010500300A06086086480165030601A082030E3082030A308201F2A0030201020204412D6834300D06092A864886F70D01010B050030473115301306035504030C0C69646F642074657374206361310C300A060355040B0C0364657631133011060355040A0C0A69646F6E64656D616E64310B3009060355040613025553301E170D3132303930353232313833395A170D3232313030333232313834305A30473115301306035504030C0C69646F642074657374206361310C300A060355040B0C0364657631133011060355040A0C0A69646F6E64656D616E64310B300906035504061302555330820122300D06092A864886F70D01010105000382010F003082010A02820101009E9315F4B4C7E1E7E398ED70165FE440DEF99CF276FBBCF2AF1CE2A87C2D4DA777AE8B32D92030321AB76DB650530BD1F9D70FD2C12EFB63DEA0D693F976045096FE492689091EE4B7D581B4D5CEC96DD9FDECA2C969196E731D698960BA4E725E3F43D58B3B6DD512F0A100F6B2616B1196B7CF1569B4A7EBE4314390B3C9E714BB41251BD674480A2567BA0CB7B3A7034564903E43B471D91B835ABEE9F203ADCD2A96E316882CEEBB8087C3C71140F0165A668381594C42C441C79B74E2166CFC8057DCEC1E84F04E8153BA00F6B3422FF05B0C06BBD8E40533D4522ECEE02DAA74C2513CD450F98E424047AB5CF4189D26BBB691D1F5FEA4E1C2EB3CB3590203010001300D06092A864886F70D01010B05000382010100069FA1CAFD371515D8ED2036BDEC4122ABA298AE359179D0DAE291D37EC5557AA3FE812B6E6E773042528F04D4CC719393E1A2BF5A55C8734864CD2BDFE9DEE27E44CC76DF73BB8C2A7C073C86578699C857B12DEA59F3526A88E5C954FF64664F3934CA3CCC9FCCFE4DBAF443513913C37003A68AB092214CCE7A7BEDA82568F10974E96C53C6A081E14967679CFB8B35904E609F49A78650ACBBFE0D709222B67EE88230D5E6062103DAE9228D5A56856A6B666218543127DCC2C4B819F5D9383076E5AED367C0AEC5CC6CFAFB9233E28FF5E919C21F26C8F0A6854A7DF358A509B9F77CB81478BB89FDF7CADA7A9E04F412730968A9981ECF0D214616FB2A3182023C30820238020101304F3047311530130603550403130C69646F642074657374206361310C300A060355040B130364657631133011060355040A130A69646F6E64656D616E64310B30090603550406130255530204412D6834300D06096086480165030402010500A081BF301706092A864886F70D010903310A06086086480165030601301C06092A864886F70D010905310F170D3136313231333038313635335A302F06092A864886F70D01090431220420496142018C292EB83F4BEE30BD0069AE26BE011778296887E125FF292F5A9B4E30550608608648016503060531493047311530130603550403130C69646F642074657374206361310C300A060355040B130364657631133011060355040A130A69646F6E64656D616E64310B3009060355040613025553300D06092A864886F70D01010B050004820100209743C02F0DE522CA2649A910A6531DE23DFF5BF49844E468C7B429D5F57804F5A81C7F83EBBEC735C81F66A60777B614A6EEAB530F774975847FD7643E262B37B9901136DEB337F0A4397795EAF9AC350CBA12A1EAE2A264C08BCF5BFB71C7CB6319EF6C1F29B8CE993B4BE2390E87E79C341DF14292124B761F07FA12CC0AD0AD8E2791CCBC28E4CDBD6617126DB0D45F3E6F736A8FFEA2A295C6A21BECAEEA8535A06AC181567AEAEBF5550139A69866DD1D3B46B38DB70ECEAE24BF80AA44C2829BFB85B6F54C18F023CBD7BBD6C20FD82AD67E0E6D95D19C6E7AEEF297F6768E20D4073CE25EE9B3168AEAFC73DA31954B76464675CC47F8CA974B6F20FE00";
    }
}
