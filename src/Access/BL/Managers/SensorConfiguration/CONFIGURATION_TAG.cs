/*
 * Explicit tag numbers for reader configuration items, each fitting in one byte. Reader settings
 * such as RSSI, leashing, UUIDs, OSDP and Wiegand sit below 0x65, and Wi-Fi settings run from 0x65
 * to 0x73.
 */
namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    public enum CONFIGURATION_TAG
    {
        /// <summary>
        /// Every value is explicit, so a tag's number does not depend on member order; 0x00, 0x01
        /// and 0x04 are unassigned.
        /// </summary>
        BEACON_DATA = 0x02,

        GLOBAL_TEMP_TRANSPORT_KEY = 0x03,

        DOOR_NAME = 0x05,
        KEY_VERSION = 0x06,
        DEV_CONF = 0x07,
        RSSI_CONF = 0x08,
        TRICKLE_CHARGE_CONF = 0x09,
        ACTIVATION_RANGE = 0x0A,
        RSSI_LEASHING_THRESHOLD = 0x0B,
        TX_POWER = 0x0C,
        RSSI_TAP_LEVEL = 0x0D,
        ENABLE_LEASHING = 0x0E,
        ANTI_PASSBACK = 0x0F,
        UUID = 0x10,
        DETECT_SLEEP = 0x11,
        DISABLE_BLE_SERVICE_CHANGE = 0x12,
        EX_MAC_LIST = 0X13,
        EX_KEY_LIST = 0X14,
        KEYPAD_INFO = 0X15,
        MIFARE_READ_BLOCK_COUNT = 0X16,
        PUSH_TO_OPEN = 0X17,
        UUID_LIST = 0X18,
        CONFIG_DATETIME = 0x19,
        RSSI_SAMPLES_FOR_JITTER = 0x1A,
        JITTER_FILTER_RANGE = 0x1B,
        OSDP = 0x1C,
        /// <summary>
        /// Values switch to decimal here: 29 is 0x1D, right after OSDP at 0x1C, and the run
        /// continues without gaps to 39, which is 0x27.
        /// </summary>
        RMODULE_OUTPUT = 29,
        RMODULE_BEEP_ON_CARD_READ = 30,
        WALLET = 31,
        VIRTUAL_WALLET_KEY = 32,
        BIT_TRANSFORMATION = 33,
        ALWAYS_CONNECT_2_APPLE_DEVICES = 34,
        UI_EVENT_CONFIG = 35,
        F2F_CONF = 36,
        WIEGAND_CONF = 37,
        SENSOR_OUTPUT = 38,
        WAKE_UP_BEACON_ENABLED = 39,
        /// <summary>
        /// 42 is 0x2A, so 40 and 41 are unassigned.
        /// </summary>
        GLOBAL_TRANSPORT_KEY = 42,

        /// <summary>
        /// Wi-Fi tags run contiguously from 0x65 up to 0x73.
        /// </summary>
        WIFI_NAME = 0x65,
        WIFI_SEC_MODE = 0x66,
        WIFI_FACTORY = 0x67,
        WIFI_ANTENNA_MODE = 0x68,
        WIFI_SERVER_HOST = 0x69,
        WIFI_AUTHEN_TOKEN = 0x6A,
        WIFI_POLLING_API = 0x6B,
        WIFI_POLLING_INTERVAL = 0x6C,
        WIFI_ENTERPRISE_MODE = 0x6D,
        WIFI_ENTERPRISE_USER_NAME = 0x6E,
        WIFI_ENTERPRISE_PASSWORD =0x6F,
        WIFI_PREFER_BAND = 0x70,
        WIFI_SECOND_MEDIA_HOST_URL = 0x71,
        WIFI_SECOND_MEDIA_HOST_TOKEN = 0x72,
        WIFI_SECOND_MEDIA_HOST_CERT = 0x73,

    }
}
