namespace com.cyrodor.Access.TranslatorUtils.Resources {
    public partial class TranslationData {
        
        public static string SENSOR_OSDP_PAGE_SCBK {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SCBK", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_PAGE_SCBK_CONFIGURED {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SCBK_CONFIGURED", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_PAGE_SCBK_DEFAULT {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SCBK_DEFAULT", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_PAGE_SECURE_CONFIG_OPTION {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SECURE_CONFIG_OPTION", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_PAGE_SECURE_PICKER_TITLE {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SECURE_PICKER_TITLE", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_PAGE_SECURE_PICKER_VALUE_FULL {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SECURE_PICKER_VALUE_FULL", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_PAGE_SECURE_PICKER_VALUE_INSTALL_MODE {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SECURE_PICKER_VALUE_INSTALL_MODE", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_PAGE_SECURE_PICKER_VALUE_OPTIONAL {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SECURE_PICKER_VALUE_OPTIONAL", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_PAGE_SERIAL_BAUDRATE {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_SERIAL_BAUDRATE", resourceCulture);
            }
        }
        
        public static string SENSOR_OSDP_VERSION {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_VERSION", resourceCulture);
            }
        }
        
        public static string SENSOR_OTHER_NETWORK {
            get {
                return ResourceManager.GetString("SENSOR_OTHER_NETWORK", resourceCulture);
            }
        }
        
        public static string SENSOR_OUTPUT_FIDO_CTAP2 {
            get {
                return ResourceManager.GetString("SENSOR_OUTPUT_FIDO_CTAP2", resourceCulture);
            }
        }
        
        public static string SENSOR_OUTPUT_USB_CDC_SERIAL {
            get {
                return ResourceManager.GetString("SENSOR_OUTPUT_USB_CDC_SERIAL", resourceCulture);
            }
        }
        
        public static string SENSOR_OUTPUT_USB_KEYBOARD {
            get {
                return ResourceManager.GetString("SENSOR_OUTPUT_USB_KEYBOARD", resourceCulture);
            }
        }
        
        public static string SENSOR_OUTPUT_USB_OSDP {
            get {
                return ResourceManager.GetString("SENSOR_OUTPUT_USB_OSDP", resourceCulture);
            }
        }
        
        public static string SENSOR_P12_FILE_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_P12_FILE_INVALID", resourceCulture);
            }
        }
        
        public static string SENSOR_PIN {
            get {
                return ResourceManager.GetString("SENSOR_PIN", resourceCulture);
            }
        }
        
        public static string SENSOR_PIN_HOLDER {
            get {
                return ResourceManager.GetString("SENSOR_PIN_HOLDER", resourceCulture);
            }
        }
        
        public static string SENSOR_PIN_MAX_DAYS_STORE {
            get {
                return ResourceManager.GetString("SENSOR_PIN_MAX_DAYS_STORE", resourceCulture);
            }
        }
        
        public static string SENSOR_PIN_MAX_DAYS_STORE_HOLDER {
            get {
                return ResourceManager.GetString("SENSOR_PIN_MAX_DAYS_STORE_HOLDER", resourceCulture);
            }
        }
        
        public static string SENSOR_PIN_STORE_OPTIONS {
            get {
                return ResourceManager.GetString("SENSOR_PIN_STORE_OPTIONS", resourceCulture);
            }
        }
        
        public static string SENSOR_POWER_SOURCE {
            get {
                return ResourceManager.GetString("SENSOR_POWER_SOURCE", resourceCulture);
            }
        }
        
        public static string SENSOR_PRE_PERSONIFIED {
            get {
                return ResourceManager.GetString("SENSOR_PRE_PERSONIFIED", resourceCulture);
            }
        }
        
        public static string SENSOR_PRIMARY_CONTACT {
            get {
                return ResourceManager.GetString("SENSOR_PRIMARY_CONTACT", resourceCulture);
            }
        }
        
        public static string SENSOR_PROFILE {
            get {
                return ResourceManager.GetString("SENSOR_PROFILE", resourceCulture);
            }
        }
        
        public static string SENSOR_PUSH_TO_AUTHENTICATE {
            get {
                return ResourceManager.GetString("SENSOR_PUSH_TO_AUTHENTICATE", resourceCulture);
            }
        }
        
        public static string SENSOR_PUSH_TO_OPEN {
            get {
                return ResourceManager.GetString("SENSOR_PUSH_TO_OPEN", resourceCulture);
            }
        }
        
        public static string SENSOR_REBOOT_FAIL {
            get {
                return ResourceManager.GetString("SENSOR_REBOOT_FAIL", resourceCulture);
            }
        }
        
        public static string SENSOR_REBOOT_WIFI_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_REBOOT_WIFI_ERROR", resourceCulture);
            }
        }
        
        public static string SENSOR_RELAY_KEYPAD {
            get {
                return ResourceManager.GetString("SENSOR_RELAY_KEYPAD", resourceCulture);
            }
        }
        
        public static string SENSOR_REQUEST_ACCESS_DOMAIN {
            get {
                return ResourceManager.GetString("SENSOR_REQUEST_ACCESS_DOMAIN", resourceCulture);
            }
        }
        
        public static string SENSOR_RESETTING_BEACON {
            get {
                return ResourceManager.GetString("SENSOR_RESETTING_BEACON", resourceCulture);
            }
        }
        
        public static string SENSOR_RFID_FORMAT {
            get {
                return ResourceManager.GetString("SENSOR_RFID_FORMAT", resourceCulture);
            }
        }
        
        public static string SENSOR_RFID_FORMAT_HOLDER {
            get {
                return ResourceManager.GetString("SENSOR_RFID_FORMAT_HOLDER", resourceCulture);
            }
        }
        
        public static string SENSOR_RFID_TYPE {
            get {
                return ResourceManager.GetString("SENSOR_RFID_TYPE", resourceCulture);
            }
        }
        
        public static string SENSOR_RFID_VERSION {
            get {
                return ResourceManager.GetString("SENSOR_RFID_VERSION", resourceCulture);
            }
        }
        
        public static string SENSOR_ROOT_CA_FILE_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_ROOT_CA_FILE_INVALID", resourceCulture);
            }
        }
        
        public static string SENSOR_ROOT_CERT_FILE {
            get {
                return ResourceManager.GetString("SENSOR_ROOT_CERT_FILE", resourceCulture);
            }
        }
        
        public static string SENSOR_SABR {
            get {
                return ResourceManager.GetString("SENSOR_SABR", resourceCulture);
            }
        }
        
        public static string SENSOR_SABR_HOLDER {
            get {
                return ResourceManager.GetString("SENSOR_SABR_HOLDER", resourceCulture);
            }
        }
        
        public static string SENSOR_SAM_NOT_PRE_PERSON {
            get {
                return ResourceManager.GetString("SENSOR_SAM_NOT_PRE_PERSON", resourceCulture);
            }
        }
        
        public static string SENSOR_SDK_CONFIG {
            get {
                return ResourceManager.GetString("SENSOR_SDK_CONFIG", resourceCulture);
            }
        }
        
        public static string SENSOR_SECOND_MEDIA_CONFIG {
            get {
                return ResourceManager.GetString("SENSOR_SECOND_MEDIA_CONFIG", resourceCulture);
            }
        }
        
        public static string SENSOR_SECOND_MEDIA_CONFIG_CERT {
            get {
                return ResourceManager.GetString("SENSOR_SECOND_MEDIA_CONFIG_CERT", resourceCulture);
            }
        }
        
        public static string SENSOR_SECOND_MEDIA_CONFIG_HOST {
            get {
                return ResourceManager.GetString("SENSOR_SECOND_MEDIA_CONFIG_HOST", resourceCulture);
            }
        }
        
        public static string SENSOR_SECOND_MEDIA_CONFIG_TOKEN {
            get {
                return ResourceManager.GetString("SENSOR_SECOND_MEDIA_CONFIG_TOKEN", resourceCulture);
            }
        }
        
        public static string SENSOR_SECOND_OUPUT_TITLE {
            get {
                return ResourceManager.GetString("SENSOR_SECOND_OUPUT_TITLE", resourceCulture);
            }
        }
        
        public static string SENSOR_SELF_ENROLL {
            get {
                return ResourceManager.GetString("SENSOR_SELF_ENROLL", resourceCulture);
            }
        }
        
        public static string SENSOR_SELF_UPDATE {
            get {
                return ResourceManager.GetString("SENSOR_SELF_UPDATE", resourceCulture);
            }
        }
        
        public static string SENSOR_SERIAL {
            get {
                return ResourceManager.GetString("SENSOR_SERIAL", resourceCulture);
            }
        }
        
        public static string SENSOR_SERIAL_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_SERIAL_ERROR", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CLEAR_SENSORS_CONFIRM {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CLEAR_SENSORS_CONFIRM", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CLEAR_SENSORS_FAILED {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CLEAR_SENSORS_FAILED", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CLEAR_SENSORS_MENU_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CLEAR_SENSORS_MENU_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CLEAR_SENSORS_SUCCESSFUL {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CLEAR_SENSORS_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CONFIGURATION {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CREATE_DUMMY_SENSORS_CONFIRM {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CREATE_DUMMY_SENSORS_CONFIRM", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CREATE_DUMMY_SENSORS_FAILED {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CREATE_DUMMY_SENSORS_FAILED", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CREATE_DUMMY_SENSORS_MENU_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CREATE_DUMMY_SENSORS_MENU_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_CREATE_DUMMY_SENSORS_SUCCESSFUL {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_CREATE_DUMMY_SENSORS_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_ENABLE_LED_FAILED {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_ENABLE_LED_FAILED", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_ENABLE_LED_SUCCESS {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_ENABLE_LED_SUCCESS", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_ENABLE_LED_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_ENABLE_LED_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_ENTER_CUSTOM_OSDP {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_ENTER_CUSTOM_OSDP", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_HARDWARE_INFO_ERROR_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_HARDWARE_INFO_ERROR_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_HARDWARE_INFO_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_HARDWARE_INFO_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_HARDWARE_INFO_TITLE {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_HARDWARE_INFO_TITLE", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_LED_CONFIG {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_LED_CONFIG", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_MENU {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_MENU", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_OSDP_CONFIG_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_OSDP_CONFIG_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_OSDP_INFO_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_OSDP_INFO_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_PAGE_TITLE {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_POWER_CYCLE_SENSOR {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_POWER_CYCLE_SENSOR", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_RESET_CONFIRM {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_RESET_CONFIRM", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_RESET_CONNECT_STATE_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_RESET_CONNECT_STATE_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_RESET_FAILED {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_RESET_FAILED", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_RESET_POWER_STATE_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_RESET_POWER_STATE_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_RESET_RFID_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_RESET_RFID_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_RESET_PELRIRIO_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_RESET_PELRIRIO_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_RESET_SUCCESS {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_RESET_SUCCESS", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_RESTORE_FACTORY_TEXT {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_RESTORE_FACTORY_TEXT", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_SEND_CUSTOM_OSDP {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_SEND_CUSTOM_OSDP", resourceCulture);
            }
        }
        
        public static string SENSOR_SERVICE_UPDATE {
            get {
                return ResourceManager.GetString("SENSOR_SERVICE_UPDATE", resourceCulture);
            }
        }
        
        public static string SENSOR_SETTING {
            get {
                return ResourceManager.GetString("SENSOR_SETTING", resourceCulture);
            }
        }
        
        public static string SENSOR_SETTINGS_USER_MANAGE {
            get {
                return ResourceManager.GetString("SENSOR_SETTINGS_USER_MANAGE", resourceCulture);
            }
        }
        
        public static string SENSOR_SETUP_SECOND_MEDIA {
            get {
                return ResourceManager.GetString("SENSOR_SETUP_SECOND_MEDIA", resourceCulture);
            }
        }
        
        public static string SENSOR_SETUP_WIFI {
            get {
                return ResourceManager.GetString("SENSOR_SETUP_WIFI", resourceCulture);
            }
        }
        
        public static string SENSOR_SETUP_WIFI_ANTENNA_EXTERNAL {
            get {
                return ResourceManager.GetString("SENSOR_SETUP_WIFI_ANTENNA_EXTERNAL", resourceCulture);
            }
        }
        
        public static string SENSOR_SUBMIT {
            get {
                return ResourceManager.GetString("SENSOR_SUBMIT", resourceCulture);
            }
        }
        
        public static string SENSOR_SUPPORT_UNIVERSAL {
            get {
                return ResourceManager.GetString("SENSOR_SUPPORT_UNIVERSAL", resourceCulture);
            }
        }
        
        public static string SENSOR_TAP_IN_OUT_DISTANCE {
            get {
                return ResourceManager.GetString("SENSOR_TAP_IN_OUT_DISTANCE", resourceCulture);
            }
        }
        
        public static string SENSOR_TOUCH_OPTION_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_TOUCH_OPTION_ERROR", resourceCulture);
            }
        }
        
        public static string SENSOR_TXPOWER {
            get {
                return ResourceManager.GetString("SENSOR_TXPOWER", resourceCulture);
            }
        }
        
        public static string SENSOR_TXPOWER_CONFIRM {
            get {
                return ResourceManager.GetString("SENSOR_TXPOWER_CONFIRM", resourceCulture);
            }
        }
        
        public static string SENSOR_TXPOWER_CONFIRM_MESSAGE {
            get {
                return ResourceManager.GetString("SENSOR_TXPOWER_CONFIRM_MESSAGE", resourceCulture);
            }
        }
        
        public static string SENSOR_TXPOWER_CONFIRM_MESSAGE1 {
            get {
                return ResourceManager.GetString("SENSOR_TXPOWER_CONFIRM_MESSAGE1", resourceCulture);
            }
        }
        
        public static string SENSOR_TXPOWER_SECTION {
            get {
                return ResourceManager.GetString("SENSOR_TXPOWER_SECTION", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE {
            get {
                return ResourceManager.GetString("SENSOR_TYPE", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_COMPUTER {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_COMPUTER", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_DOOR {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_DOOR", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_DOOR_STRIKE {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_DOOR_STRIKE", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_DOOR_WITH_RELAY {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_DOOR_WITH_RELAY", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_ELEVATOR {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_ELEVATOR", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_GATE {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_GATE", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_MEETING_SPACE {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_MEETING_SPACE", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_NAME_UNIDENTIFIED {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_NAME_UNIDENTIFIED", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_PRINTER {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_PRINTER", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_VIRTUAL_WALLETS {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_VIRTUAL_WALLETS", resourceCulture);
            }
        }
        
        public static string SENSOR_TYPE_WORKSTATION {
            get {
                return ResourceManager.GetString("SENSOR_TYPE_WORKSTATION", resourceCulture);
            }
        }
        
        public static string SENSOR_UPDATE_TITLE {
            get {
                return ResourceManager.GetString("SENSOR_UPDATE_TITLE", resourceCulture);
            }
        }
        
        public static string SENSOR_UPDATE_WIFI_PASSWORD_DISABLE_HINT {
            get {
                return ResourceManager.GetString("SENSOR_UPDATE_WIFI_PASSWORD_DISABLE_HINT", resourceCulture);
            }
        }
        
        public static string SENSOR_USE_BEACON_WAKEUP {
            get {
                return ResourceManager.GetString("SENSOR_USE_BEACON_WAKEUP", resourceCulture);
            }
        }
        
        public static string SENSOR_VOLTAGE_CURRENT {
            get {
                return ResourceManager.GetString("SENSOR_VOLTAGE_CURRENT", resourceCulture);
            }
        }
        
        public static string SENSOR_VOLTAGE_MAX {
            get {
                return ResourceManager.GetString("SENSOR_VOLTAGE_MAX", resourceCulture);
            }
        }
        
        public static string SENSOR_VOLTAGE_MIN {
            get {
                return ResourceManager.GetString("SENSOR_VOLTAGE_MIN", resourceCulture);
            }
        }
        
        public static string SENSOR_WALLET_INFOR {
            get {
                return ResourceManager.GetString("SENSOR_WALLET_INFOR", resourceCulture);
            }
        }
        
        public static string SENSOR_WALLET_OWNER {
            get {
                return ResourceManager.GetString("SENSOR_WALLET_OWNER", resourceCulture);
            }
        }
        
        public static string SENSOR_WIEGAND_OUTPUT_DEFAULT_LINES {
            get {
                return ResourceManager.GetString("SENSOR_WIEGAND_OUTPUT_DEFAULT_LINES", resourceCulture);
            }
        }
        
        public static string SENSOR_WIEGAND_OUTPUT_OSDP_LINES {
            get {
                return ResourceManager.GetString("SENSOR_WIEGAND_OUTPUT_OSDP_LINES", resourceCulture);
            }
        }
        
        public static string SENSOR_WIEGAND_OUTPUT_READER_WIEGAND_LINES {
            get {
                return ResourceManager.GetString("SENSOR_WIEGAND_OUTPUT_READER_WIEGAND_LINES", resourceCulture);
            }
        }
        
        public static string SENSOR_WIEGAND_TYPE {
            get {
                return ResourceManager.GetString("SENSOR_WIEGAND_TYPE", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_BAND_24_G {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_BAND_24_G", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_BAND_5_G {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_BAND_5_G", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_BAND_NONE {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_BAND_NONE", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_CONFIG {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_CONFIG", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_CONFIG_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_CONFIG_INVALID", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_MACADDRESS {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_MACADDRESS", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_NAME {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_NAME", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_NAME_ENTER {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_NAME_ENTER", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_PASSWORD {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_PASSWORD", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_PASSWORD_ENTER {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_PASSWORD_ENTER", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_PREFER_BAND {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_PREFER_BAND", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_STATE {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_STATE", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_TYPE {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_TYPE", resourceCulture);
            }
        }
        
        public static string SENSOR_WIFI_VERSION {
            get {
                return ResourceManager.GetString("SENSOR_WIFI_VERSION", resourceCulture);
            }
        }
        
        public static string SENSOR_WRITE_DATA_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_WRITE_DATA_INVALID", resourceCulture);
            }
        }
        
        public static string SENSOR_WRITE_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_WRITE_ERROR", resourceCulture);
            }
        }
        
        public static string SENSOR_WRITE_RESET_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_WRITE_RESET_ERROR", resourceCulture);
            }
        }
        
        public static string SENSOR_WRITE_SET_DATA_FAIL {
            get {
                return ResourceManager.GetString("SENSOR_WRITE_SET_DATA_FAIL", resourceCulture);
            }
        }
        
        public static string SENSOR_WRITE_TIMEOUT {
            get {
                return ResourceManager.GetString("SENSOR_WRITE_TIMEOUT", resourceCulture);
            }
        }
        
        public static string SENSOR_WRONG_KEY_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_WRONG_KEY_ERROR", resourceCulture);
            }
        }
        
        public static string SENT_FAILED {
            get {
                return ResourceManager.GetString("SENT_FAILED", resourceCulture);
            }
        }
        
        public static string SENT_OK {
            get {
                return ResourceManager.GetString("SENT_OK", resourceCulture);
            }
        }
        
        public static string SERVER_CERT_FAILED {
            get {
                return ResourceManager.GetString("SERVER_CERT_FAILED", resourceCulture);
            }
        }
        
        public static string SERVER_CERT_FAILED_DESC {
            get {
                return ResourceManager.GetString("SERVER_CERT_FAILED_DESC", resourceCulture);
            }
        }
        
        public static string SERVER_CERT_INVALID {
            get {
                return ResourceManager.GetString("SERVER_CERT_INVALID", resourceCulture);
            }
        }
        
        public static string SERVER_CONNECT_STATE {
            get {
                return ResourceManager.GetString("SERVER_CONNECT_STATE", resourceCulture);
            }
        }
        
        public static string SERVER_NOT_SUPPORT_PHONE {
            get {
                return ResourceManager.GetString("SERVER_NOT_SUPPORT_PHONE", resourceCulture);
            }
        }
        
        public static string SERVER_POLLING_TYPE {
            get {
                return ResourceManager.GetString("SERVER_POLLING_TYPE", resourceCulture);
            }
        }
        
        public static string SESSION_ACTIVE_SESSION {
            get {
                return ResourceManager.GetString("SESSION_ACTIVE_SESSION", resourceCulture);
            }
        }
        
        public static string SESSION_CHECK_IT_OUT {
            get {
                return ResourceManager.GetString("SESSION_CHECK_IT_OUT", resourceCulture);
            }
        }
        
        public static string SESSION_DATE_NOT_USE {
            get {
                return ResourceManager.GetString("SESSION_DATE_NOT_USE", resourceCulture);
            }
        }
        
        public static string SESSION_DISMISS {
            get {
                return ResourceManager.GetString("SESSION_DISMISS", resourceCulture);
            }
        }
        
        public static string SESSION_INACTIVE_SESSION {
            get {
                return ResourceManager.GetString("SESSION_INACTIVE_SESSION", resourceCulture);
            }
        }
        
		public static string SESSION_IP_ADDRESS_PREFIX
		{
			get
			{
				return ResourceManager.GetString("SESSION_IP_ADDRESS_PREFIX", resourceCulture);
			}
		}
        
        public static string SESSION_LAST_LOGIN_PREFIX {
            get {
                return ResourceManager.GetString("SESSION_LAST_LOGIN_PREFIX", resourceCulture);
            }
        }
        
        public static string SESSION_LAST_USED_PREFIX {
            get {
                return ResourceManager.GetString("SESSION_LAST_USED_PREFIX", resourceCulture);
            }
        }
        
        public static string SESSION_LOGGED_OUT_WARNING {
            get {
                return ResourceManager.GetString("SESSION_LOGGED_OUT_WARNING", resourceCulture);
            }
        }
        
        public static string SESSION_MANAGE_SESSION {
            get {
                return ResourceManager.GetString("SESSION_MANAGE_SESSION", resourceCulture);
            }
        }
        
        public static string SESSION_MANAGE_SESSION_ASK {
            get {
                return ResourceManager.GetString("SESSION_MANAGE_SESSION_ASK", resourceCulture);
            }
        }
        
        public static string SESSION_OS_PREFIX {
            get {
                return ResourceManager.GetString("SESSION_OS_PREFIX", resourceCulture);
            }
        }
        
        public static string SESSION_PAGE_TITLE {
            get {
                return ResourceManager.GetString("SESSION_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string SESSION_REMOVING {
            get {
                return ResourceManager.GetString("SESSION_REMOVING", resourceCulture);
            }
        }
        
        public static string SESSION_SIGNOUT_INFORM {
            get {
                return ResourceManager.GetString("SESSION_SIGNOUT_INFORM", resourceCulture);
            }
        }
        
        public static string SESSION_TERMINATE_SESSION {
            get {
                return ResourceManager.GetString("SESSION_TERMINATE_SESSION", resourceCulture);
            }
        }
        
        public static string SESSION_TERMINATE_SESSION_FAILED {
            get {
                return ResourceManager.GetString("SESSION_TERMINATE_SESSION_FAILED", resourceCulture);
            }
        }
    }
}
