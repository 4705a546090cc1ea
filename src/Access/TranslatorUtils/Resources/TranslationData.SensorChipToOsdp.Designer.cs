namespace com.cyrodor.Access.TranslatorUtils.Resources {
    public partial class TranslationData {
        
        public static string SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_G4 {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_G4", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB_G4 {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB_G4", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB_G4_PROGRAMMER {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_USB_G4_PROGRAMMER", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_NRF52_LFHF {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_LFHF", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_NRF52_MODULE_DOOR_STRIKE_V4 {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_MODULE_DOOR_STRIKE_V4", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_NRF52_NRF52_INLINE {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_NRF52_INLINE", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_NRF52_RELAY {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_RELAY", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_NRF52_USB {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_USB", resourceCulture);
            }
        }

        public static string SENSOR_CHIP_TYPE_PROXESS {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_PROXESS", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_A_NETWORK {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_A_NETWORK", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_BUILDINGSYSTEM {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_BUILDINGSYSTEM", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_KEYPAD_FORMAT {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_KEYPAD_FORMAT", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_MIFARE_SECTORS {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_MIFARE_SECTORS", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_PERSON {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_PERSON", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_PIN_OPTIONS {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_PIN_OPTIONS", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_PROFILE {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_PROFILE", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_READERTYPE {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_READERTYPE", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_TYPE {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_TYPE", resourceCulture);
            }
        }

        public static string SENSOR_CHOOSE_USER {
            get {
                return ResourceManager.GetString("SENSOR_CHOOSE_USER", resourceCulture);
            }
        }

        public static string SENSOR_CLIENT_P12_FILE {
            get {
                return ResourceManager.GetString("SENSOR_CLIENT_P12_FILE", resourceCulture);
            }
        }

        public static string SENSOR_CLIENT_P12_PASSWORD {
            get {
                return ResourceManager.GetString("SENSOR_CLIENT_P12_PASSWORD", resourceCulture);
            }
        }

        public static string SENSOR_CLIENT_P12_PASSWORD_PLACEHOLDER {
            get {
                return ResourceManager.GetString("SENSOR_CLIENT_P12_PASSWORD_PLACEHOLDER", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_ADVANCED {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_ADVANCED", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_ADVANCED_TRANSFORM {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_ADVANCED_TRANSFORM", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_ADVANCED_TRANSFROMATION_ALGIRITH_CASI_TO_H10384 {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_ADVANCED_TRANSFROMATION_ALGIRITH_CASI_TO_H10384", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_ADVANCED_TRANSFROMATION_ALGIRITH_CSN_REVERSE_BYTES {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_ADVANCED_TRANSFROMATION_ALGIRITH_CSN_REVERSE_BYTES", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_CAN_NOT_GET_USER_DATA {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_CAN_NOT_GET_USER_DATA", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_CAN_NOT_GET_WIFI_INFO {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_CAN_NOT_GET_WIFI_INFO", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_CONTACT {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_CONTACT", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_NO_PERMISSION {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_NO_PERMISSION", resourceCulture);
            }
        }

        public static string SENSOR_CONFIG_TAMPER {
            get {
                return ResourceManager.GetString("SENSOR_CONFIG_TAMPER", resourceCulture);
            }
        }

        public static string SENSOR_CONFIGURATION_TEMPLATE {
            get {
                return ResourceManager.GetString("SENSOR_CONFIGURATION_TEMPLATE", resourceCulture);
            }
        }

        public static string SENSOR_CONFIGURE_TITLE {
            get {
                return ResourceManager.GetString("SENSOR_CONFIGURE_TITLE", resourceCulture);
            }
        }

        public static string SENSOR_CONTACT_CHOOSE {
            get {
                return ResourceManager.GetString("SENSOR_CONTACT_CHOOSE", resourceCulture);
            }
        }

        public static string SENSOR_CREDENTIAL_NOT_EXIST {
            get {
                return ResourceManager.GetString("SENSOR_CREDENTIAL_NOT_EXIST", resourceCulture);
            }
        }

        public static string SENSOR_CUSTOMER_DEVICE_NUMBER {
            get {
                return ResourceManager.GetString("SENSOR_CUSTOMER_DEVICE_NUMBER", resourceCulture);
            }
        }

        public static string SENSOR_CUSTOMER_DEVICE_NUMBER_TITLE {
            get {
                return ResourceManager.GetString("SENSOR_CUSTOMER_DEVICE_NUMBER_TITLE", resourceCulture);
            }
        }

        public static string SENSOR_DESCRIPTION {
            get {
                return ResourceManager.GetString("SENSOR_DESCRIPTION", resourceCulture);
            }
        }

        public static string SENSOR_DESCRIPTION_ENTER {
            get {
                return ResourceManager.GetString("SENSOR_DESCRIPTION_ENTER", resourceCulture);
            }
        }

        public static string SENSOR_DOMAIN {
            get {
                return ResourceManager.GetString("SENSOR_DOMAIN", resourceCulture);
            }
        }

        public static string SENSOR_DOMAIN_HOLDER {
            get {
                return ResourceManager.GetString("SENSOR_DOMAIN_HOLDER", resourceCulture);
            }
        }

        public static string SENSOR_DOOR_NAME {
            get {
                return ResourceManager.GetString("SENSOR_DOOR_NAME", resourceCulture);
            }
        }

        public static string SENSOR_DOOR_NAME_HOLDER {
            get {
                return ResourceManager.GetString("SENSOR_DOOR_NAME_HOLDER", resourceCulture);
            }
        }

        public static string SENSOR_ENABLE_UNIVERSAL {
            get {
                return ResourceManager.GetString("SENSOR_ENABLE_UNIVERSAL", resourceCulture);
            }
        }

        public static string SENSOR_ENTER_MAX_DAYS_STORE_WARNING {
            get {
                return ResourceManager.GetString("SENSOR_ENTER_MAX_DAYS_STORE_WARNING", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_ACTIVATIONDISTANCE_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_ACTIVATIONDISTANCE_INVALID", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_CARDSYSTEM_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_CARDSYSTEM_INVALID", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_FILLDATA {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_FILLDATA", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_GENERATE_DEVICE_NUMBER {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_GENERATE_DEVICE_NUMBER", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_NAME {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_NAME", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_NAME_NUMBER {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_NAME_NUMBER", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_OSDP_ADDRESS_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_OSDP_ADDRESS_INVALID", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_OSDP_CUSTOM_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_OSDP_CUSTOM_INVALID", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_PIN_LENGTH_INVALID {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_PIN_LENGTH_INVALID", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_PIN_NOT_MATCH {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_PIN_NOT_MATCH", resourceCulture);
            }
        }

        public static string SENSOR_ERROR_TXPOWER {
            get {
                return ResourceManager.GetString("SENSOR_ERROR_TXPOWER", resourceCulture);
            }
        }

        public static string SENSOR_EXTENDER_SENSOR {
            get {
                return ResourceManager.GetString("SENSOR_EXTENDER_SENSOR", resourceCulture);
            }
        }

        public static string SENSOR_FIRMWARE_INFORMATION {
            get {
                return ResourceManager.GetString("SENSOR_FIRMWARE_INFORMATION", resourceCulture);
            }
        }

        public static string SENSOR_FRIENDLY_NAME {
            get {
                return ResourceManager.GetString("SENSOR_FRIENDLY_NAME", resourceCulture);
            }
        }

        public static string SENSOR_GET_LOCATION {
            get {
                return ResourceManager.GetString("SENSOR_GET_LOCATION", resourceCulture);
            }
        }

        public static string SENSOR_HARDWARE_INFORMATION {
            get {
                return ResourceManager.GetString("SENSOR_HARDWARE_INFORMATION", resourceCulture);
            }
        }

        public static string SENSOR_HARDWARE_REVISION {
            get {
                return ResourceManager.GetString("SENSOR_HARDWARE_REVISION", resourceCulture);
            }
        }

        public static string SENSOR_HARDWARE_REVISION_DATA_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_HARDWARE_REVISION_DATA_ERROR", resourceCulture);
            }
        }

        public static string SENSOR_HARDWARE_REVISION_DATA_OUT_OF_RANGE_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_HARDWARE_REVISION_DATA_OUT_OF_RANGE_ERROR", resourceCulture);
            }
        }

        public static string SENSOR_HARDWARE_VERSION {
            get {
                return ResourceManager.GetString("SENSOR_HARDWARE_VERSION", resourceCulture);
            }
        }

        public static string SENSOR_HEADER {
            get {
                return ResourceManager.GetString("SENSOR_HEADER", resourceCulture);
            }
        }

        public static string SENSOR_HID_R_MODULE_CONFIG_SECTION {
            get {
                return ResourceManager.GetString("SENSOR_HID_R_MODULE_CONFIG_SECTION", resourceCulture);
            }
        }

        public static string SENSOR_HID_R_MODULE_OUTPUT {
            get {
                return ResourceManager.GetString("SENSOR_HID_R_MODULE_OUTPUT", resourceCulture);
            }
        }

        public static string SENSOR_HID_R_MODULE_WIEGAND_OUTPUT {
            get {
                return ResourceManager.GetString("SENSOR_HID_R_MODULE_WIEGAND_OUTPUT", resourceCulture);
            }
        }

        public static string SENSOR_HUMAN_DESC_HOLDER {
            get {
                return ResourceManager.GetString("SENSOR_HUMAN_DESC_HOLDER", resourceCulture);
            }
        }

        public static string SENSOR_INLINE_MODULE_CONFIG_SECTION {
            get {
                return ResourceManager.GetString("SENSOR_INLINE_MODULE_CONFIG_SECTION", resourceCulture);
            }
        }

        public static string SENSOR_INPUT_P12_PASSWORD {
            get {
                return ResourceManager.GetString("SENSOR_INPUT_P12_PASSWORD", resourceCulture);
            }
        }

        public static string SENSOR_INTERNAL_EXTERNAL_ANTENNA {
            get {
                return ResourceManager.GetString("SENSOR_INTERNAL_EXTERNAL_ANTENNA", resourceCulture);
            }
        }

        public static string SENSOR_IOT_MODULE_CONFIG_SECTION {
            get {
                return ResourceManager.GetString("SENSOR_IOT_MODULE_CONFIG_SECTION", resourceCulture);
            }
        }

        public static string SENSOR_JITTER_CONFIG {
            get {
                return ResourceManager.GetString("SENSOR_JITTER_CONFIG", resourceCulture);
            }
        }

        public static string SENSOR_JITTER_FILTER {
            get {
                return ResourceManager.GetString("SENSOR_JITTER_FILTER", resourceCulture);
            }
        }

        public static string SENSOR_JITTER_SAMPLE {
            get {
                return ResourceManager.GetString("SENSOR_JITTER_SAMPLE", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_BACK_LIGHT_DUTY_CYCLE {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_BACK_LIGHT_DUTY_CYCLE", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_BACK_LIGHT_DUTY_CYCLE_INVALID_WARNING {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_BACK_LIGHT_DUTY_CYCLE_INVALID_WARNING", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_BACK_LIGHT_MODE {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_BACK_LIGHT_MODE", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_BACK_LIGHT_MODE_ALWAYS_OFF {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_BACK_LIGHT_MODE_ALWAYS_OFF", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_BACK_LIGHT_MODE_ALWAYS_ON {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_BACK_LIGHT_MODE_ALWAYS_ON", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_BACK_LIGHT_MODE_ON_BY_CARD_READ {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_BACK_LIGHT_MODE_ON_BY_CARD_READ", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_BACK_LIGHT_MODE_ON_KEYPRESS {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_BACK_LIGHT_MODE_ON_KEYPRESS", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_ENTRY_TIMEOUT {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_ENTRY_TIMEOUT", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_ENTRY_TIMEOUT_INVALID_WARNING {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_ENTRY_TIMEOUT_INVALID_WARNING", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_FORMAT {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_FORMAT", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_FORMAT_DORADO {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_FORMAT_DORADO", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_FORMAT_NONE {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_FORMAT_NONE", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_FORMAT_STANDARD {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_FORMAT_STANDARD", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_FORMAT_WAVELYNX {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_FORMAT_WAVELYNX", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OPERATING_MODE {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OPERATING_MODE", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OPERATING_MODE_TRANSMIT_COMPLETE_PIN {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OPERATING_MODE_TRANSMIT_COMPLETE_PIN", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OPERATING_MODE_TRANSMIT_EACH_KEY {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OPERATING_MODE_TRANSMIT_EACH_KEY", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OPTION_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OPTION_NOT_SUPPORT", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OUTPUT_FORMAT {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OUTPUT_FORMAT", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OUTPUT_FORMAT_ASCII {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OUTPUT_FORMAT_ASCII", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OUTPUT_FORMAT_BCD {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OUTPUT_FORMAT_BCD", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OUTPUT_FORMAT_CHAR {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OUTPUT_FORMAT_CHAR", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_OUTPUT_FORMAT_DORADO {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_OUTPUT_FORMAT_DORADO", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_PIN_ACK_BEEP_DURATION {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_PIN_ACK_BEEP_DURATION", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_PIN_ACK_BEEP_DURATION_INVALID_WARNING {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_PIN_ACK_BEEP_DURATION_INVALID_WARNING", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_PIN_MAX_DIGIT {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_PIN_MAX_DIGIT", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_PIN_MAX_DIGIT_INVALID_WARNING {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_PIN_MAX_DIGIT_INVALID_WARNING", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_RETENTION_TIMEOUT {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_RETENTION_TIMEOUT", resourceCulture);
            }
        }

        public static string SENSOR_KEYPAD_RETENTION_TIMEOUT_INVALID_WARNING {
            get {
                return ResourceManager.GetString("SENSOR_KEYPAD_RETENTION_TIMEOUT_INVALID_WARNING", resourceCulture);
            }
        }

        public static string SENSOR_LEASHING_ENABLE {
            get {
                return ResourceManager.GetString("SENSOR_LEASHING_ENABLE", resourceCulture);
            }
        }

        public static string SENSOR_LED_STATE {
            get {
                return ResourceManager.GetString("SENSOR_LED_STATE", resourceCulture);
            }
        }

        public static string SENSOR_LOCATION_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_LOCATION_ERROR", resourceCulture);
            }
        }

        public static string SENSOR_LTE_IMEI {
            get {
                return ResourceManager.GetString("SENSOR_LTE_IMEI", resourceCulture);
            }
        }

        public static string SENSOR_LTE_VERSION {
            get {
                return ResourceManager.GetString("SENSOR_LTE_VERSION", resourceCulture);
            }
        }

        public static string SENSOR_MAP_ADD {
            get {
                return ResourceManager.GetString("SENSOR_MAP_ADD", resourceCulture);
            }
        }

        public static string SENSOR_MAP_CHOOSE {
            get {
                return ResourceManager.GetString("SENSOR_MAP_CHOOSE", resourceCulture);
            }
        }

        public static string SENSOR_MAP_DELETE_SENSOR {
            get {
                return ResourceManager.GetString("SENSOR_MAP_DELETE_SENSOR", resourceCulture);
            }
        }

        public static string SENSOR_MAP_HELP {
            get {
                return ResourceManager.GetString("SENSOR_MAP_HELP", resourceCulture);
            }
        }

        public static string SENSOR_MAP_IGNORE_CHANGED {
            get {
                return ResourceManager.GetString("SENSOR_MAP_IGNORE_CHANGED", resourceCulture);
            }
        }

        public static string SENSOR_MAP_INFO {
            get {
                return ResourceManager.GetString("SENSOR_MAP_INFO", resourceCulture);
            }
        }

        public static string SENSOR_MAP_SAVE {
            get {
                return ResourceManager.GetString("SENSOR_MAP_SAVE", resourceCulture);
            }
        }

        public static string SENSOR_MAP_SAVE_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_MAP_SAVE_ERROR", resourceCulture);
            }
        }

        public static string SENSOR_MAP_SAVE_NO_CHANGE {
            get {
                return ResourceManager.GetString("SENSOR_MAP_SAVE_NO_CHANGE", resourceCulture);
            }
        }

        public static string SENSOR_MAP_SAVE_SUCCESS {
            get {
                return ResourceManager.GetString("SENSOR_MAP_SAVE_SUCCESS", resourceCulture);
            }
        }

        public static string SENSOR_MAP_SELECT_MAP {
            get {
                return ResourceManager.GetString("SENSOR_MAP_SELECT_MAP", resourceCulture);
            }
        }

        public static string SENSOR_MAP_SUBMIT {
            get {
                return ResourceManager.GetString("SENSOR_MAP_SUBMIT", resourceCulture);
            }
        }

        public static string SENSOR_MAP_TITLE {
            get {
                return ResourceManager.GetString("SENSOR_MAP_TITLE", resourceCulture);
            }
        }

        public static string SENSOR_MAP_WAITING {
            get {
                return ResourceManager.GetString("SENSOR_MAP_WAITING", resourceCulture);
            }
        }

        public static string SENSOR_MIFARE_SECTION {
            get {
                return ResourceManager.GetString("SENSOR_MIFARE_SECTION", resourceCulture);
            }
        }

        public static string SENSOR_MIFARE_SECTORS {
            get {
                return ResourceManager.GetString("SENSOR_MIFARE_SECTORS", resourceCulture);
            }
        }

        public static string SENSOR_MIFARE_UID_ONLY {
            get {
                return ResourceManager.GetString("SENSOR_MIFARE_UID_ONLY", resourceCulture);
            }
        }

        public static string SENSOR_MISS_LOCATION {
            get {
                return ResourceManager.GetString("SENSOR_MISS_LOCATION", resourceCulture);
            }
        }

        public static string SENSOR_MODULE_OUTPUT_ACCESS_CONTROL {
            get {
                return ResourceManager.GetString("SENSOR_MODULE_OUTPUT_ACCESS_CONTROL", resourceCulture);
            }
        }

        public static string SENSOR_MODULE_OUTPUT_F2F {
            get {
                return ResourceManager.GetString("SENSOR_MODULE_OUTPUT_F2F", resourceCulture);
            }
        }

        public static string SENSOR_MODULE_OUTPUT_FARPOINTE {
            get {
                return ResourceManager.GetString("SENSOR_MODULE_OUTPUT_FARPOINTE", resourceCulture);
            }
        }

        public static string SENSOR_MODULE_OUTPUT_FARPOINTE_CLOCK_DATA {
            get {
                return ResourceManager.GetString("SENSOR_MODULE_OUTPUT_FARPOINTE_CLOCK_DATA", resourceCulture);
            }
        }

        public static string SENSOR_MODULE_OUTPUT_OSDP {
            get {
                return ResourceManager.GetString("SENSOR_MODULE_OUTPUT_OSDP", resourceCulture);
            }
        }

        public static string SENSOR_MODULE_OUTPUT_OSDP_AUTO_SENSE {
            get {
                return ResourceManager.GetString("SENSOR_MODULE_OUTPUT_OSDP_AUTO_SENSE", resourceCulture);
            }
        }

        public static string SENSOR_MODULE_OUTPUT_RFID {
            get {
                return ResourceManager.GetString("SENSOR_MODULE_OUTPUT_RFID", resourceCulture);
            }
        }

        public static string SENSOR_MODULE_OUTPUT_WIEGAND {
            get {
                return ResourceManager.GetString("SENSOR_MODULE_OUTPUT_WIEGAND", resourceCulture);
            }
        }

        public static string SENSOR_NAME {
            get {
                return ResourceManager.GetString("SENSOR_NAME", resourceCulture);
            }
        }

        public static string SENSOR_NAME_ENTER {
            get {
                return ResourceManager.GetString("SENSOR_NAME_ENTER", resourceCulture);
            }
        }

        public static string SENSOR_NAME_NOT_ACCEPT_SPECIAL_CHARACTER {
            get {
                return ResourceManager.GetString("SENSOR_NAME_NOT_ACCEPT_SPECIAL_CHARACTER", resourceCulture);
            }
        }

        public static string SENSOR_NETWORK_ACCESS_SETTINGS {
            get {
                return ResourceManager.GetString("SENSOR_NETWORK_ACCESS_SETTINGS", resourceCulture);
            }
        }

        public static string SENSOR_NEW_WIFI_PASSWORD {
            get {
                return ResourceManager.GetString("SENSOR_NEW_WIFI_PASSWORD", resourceCulture);
            }
        }

        public static string SENSOR_NEW_WIFI_PASSWORD_DISABLE_HINT {
            get {
                return ResourceManager.GetString("SENSOR_NEW_WIFI_PASSWORD_DISABLE_HINT", resourceCulture);
            }
        }

        public static string SENSOR_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("SENSOR_NOT_SUPPORT", resourceCulture);
            }
        }

        public static string SENSOR_NOT_SUPPORT_FACTORY_RESET {
            get {
                return ResourceManager.GetString("SENSOR_NOT_SUPPORT_FACTORY_RESET", resourceCulture);
            }
        }

        public static string SENSOR_NOT_SUPPORT_GLOBAL_KEY {
            get {
                return ResourceManager.GetString("SENSOR_NOT_SUPPORT_GLOBAL_KEY", resourceCulture);
            }
        }

        public static string SENSOR_OPEN_DOOR {
            get {
                return ResourceManager.GetString("SENSOR_OPEN_DOOR", resourceCulture);
            }
        }

        public static string SENSOR_OPEN_DOOR_BUSY {
            get {
                return ResourceManager.GetString("SENSOR_OPEN_DOOR_BUSY", resourceCulture);
            }
        }

        public static string SENSOR_OPEN_DOOR_WITH_SETUP_PASS_WARNING {
            get {
                return ResourceManager.GetString("SENSOR_OPEN_DOOR_WITH_SETUP_PASS_WARNING", resourceCulture);
            }
        }

        public static string SENSOR_ORIGINAL_WIFI_MACADDRESS {
            get {
                return ResourceManager.GetString("SENSOR_ORIGINAL_WIFI_MACADDRESS", resourceCulture);
            }
        }

        public static string SENSOR_OSDP_PAGE_CONFIG_SESSION {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_CONFIG_SESSION", resourceCulture);
            }
        }

        public static string SENSOR_OSDP_PAGE_INFO_SESSION {
            get {
                return ResourceManager.GetString("SENSOR_OSDP_PAGE_INFO_SESSION", resourceCulture);
            }
        }
    }
}
