namespace com.cyrodor.Access.TranslatorUtils.Resources {
    public partial class TranslationData {

        public static string BUILDING_ACCESS_AUTHENTICATION {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_BIO_AUTHENTICATION_CANCEL {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_BIO_AUTHENTICATION_CANCEL", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_BIO_AUTHENTICATION_FAILED {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_BIO_AUTHENTICATION_FAILED", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_BIO_AUTHENTICATION_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_BIO_AUTHENTICATION_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_BIO_AUTHENTICATION_REQUIRE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_BIO_AUTHENTICATION_REQUIRE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_BIO_AUTHENTICATION_TIMEOUT {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_BIO_AUTHENTICATION_TIMEOUT", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_CARD_AUTHENTICATION {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_CARD_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_CERT_EMPTY {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_CERT_EMPTY", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_CERTIFICATES_EXPIRY {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_CERTIFICATES_EXPIRY", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_CONFIRMATION_SCANNING_MODE_MESSAGE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_CONFIRMATION_SCANNING_MODE_MESSAGE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_CONNECTED {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_CONNECTED", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_CONTACT {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_CONTACT", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_CREDENTIAL_AUTH {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_CREDENTIAL_AUTH", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_DELETE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_DELETE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_DELETE_BUTTON {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_DELETE_BUTTON", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_DELETED_FAILED {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_DELETED_FAILED", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_DISCONNECT {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_DISCONNECT", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_DISCONNECTED {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_DISCONNECTED", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_DOMAIN {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_DOMAIN", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_ENCRYPTION {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_ENCRYPTION", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_EVENT_LOST_CONNECTION {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_EVENT_LOST_CONNECTION", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_EVENT_OUTSIDE_RANGE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_EVENT_OUTSIDE_RANGE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_EVENT_TAPOUT {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_EVENT_TAPOUT", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_EXPIRY {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_EXPIRY", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_HAS_EXPIRING {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_HAS_EXPIRING", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_ID {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_ID", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_LAST_USE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_LAST_USE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_NEVER_EXPIRE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_NEVER_EXPIRE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_NEVER_USED {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_NEVER_USED", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_NO_EXPIRY {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_NO_EXPIRY", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_NO_SENSOR {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_NO_SENSOR", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_ORGANIZATION {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_SETUP_PIN_SUCCESSFUL {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_SETUP_PIN_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_SIGNATURE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_SIGNATURE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_SYNCING {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_SYNCING", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_SYSTEM_NAME {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_SYSTEM_NAME", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_TITLE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_TITLE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_TITLE_NORMAL {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_TITLE_NORMAL", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_TITLE_PKI {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_TITLE_PKI", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_TUTORIAL {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_TUTORIAL", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_UNLOCK_DEVICE_AUTHENTICATION_REQUIRE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_UNLOCK_DEVICE_AUTHENTICATION_REQUIRE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESS_UNLOCK_DEVICE_AUTHENTICATION_TIMEOUT {
            get {
                return ResourceManager.GetString("BUILDING_ACCESS_UNLOCK_DEVICE_AUTHENTICATION_TIMEOUT", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESSS_NOTIFICATION_ACCEPTED_MESSAGE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESSS_NOTIFICATION_ACCEPTED_MESSAGE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESSS_NOTIFICATION_ORG_EXISTED_MESSAGE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESSS_NOTIFICATION_ORG_EXISTED_MESSAGE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESSS_NOTIFICATION_PENDING_MESSAGE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESSS_NOTIFICATION_PENDING_MESSAGE", resourceCulture);
            }
        }
        
        public static string BUILDING_ACCESSS_NOTIFICATION_TITLE {
            get {
                return ResourceManager.GetString("BUILDING_ACCESSS_NOTIFICATION_TITLE", resourceCulture);
            }
        }
        
        public static string BUILDING_MAP_NATIVE {
            get {
                return ResourceManager.GetString("BUILDING_MAP_NATIVE", resourceCulture);
            }
        }
        
        public static string BUILDING_MAP_TITLE {
            get {
                return ResourceManager.GetString("BUILDING_MAP_TITLE", resourceCulture);
            }
        }
        
        public static string BUSY_SYNC {
            get {
                return ResourceManager.GetString("BUSY_SYNC", resourceCulture);
            }
        }
        
        public static string BY_APPLE_ACCESS_USER_ID_LINKED {
            get {
                return ResourceManager.GetString("BY_APPLE_ACCESS_USER_ID_LINKED", resourceCulture);
            }
        }
        
        public static string BY_LOGGING_YOU_AGREE_TO_THE {
            get {
                return ResourceManager.GetString("BY_LOGGING_YOU_AGREE_TO_THE", resourceCulture);
            }
        }
        
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        public static string CANCEL_BUTTON {
            get {
                return ResourceManager.GetString("CANCEL_BUTTON", resourceCulture);
            }
        }
        
        public static string CANNOT_RETRIEVE_SERVER_CERT {
            get {
                return ResourceManager.GetString("CANNOT_RETRIEVE_SERVER_CERT", resourceCulture);
            }
        }
        
        public static string CAPTCHA_ANSWER_NOTE {
            get {
                return ResourceManager.GetString("CAPTCHA_ANSWER_NOTE", resourceCulture);
            }
        }
        
        public static string CAPTCHA_CANCEL_BUTTON {
            get {
                return ResourceManager.GetString("CAPTCHA_CANCEL_BUTTON", resourceCulture);
            }
        }
        
        public static string CAPTCHA_EXPIRED {
            get {
                return ResourceManager.GetString("CAPTCHA_EXPIRED", resourceCulture);
            }
        }
        
        public static string CAPTCHA_IMAGE_NOTE {
            get {
                return ResourceManager.GetString("CAPTCHA_IMAGE_NOTE", resourceCulture);
            }
        }
        
        public static string CAPTCHA_NEXT_BUTTON {
            get {
                return ResourceManager.GetString("CAPTCHA_NEXT_BUTTON", resourceCulture);
            }
        }
        
        public static string CAPTCHA_TITLE {
            get {
                return ResourceManager.GetString("CAPTCHA_TITLE", resourceCulture);
            }
        }
        
        public static string CAPTCHA_TITLE_NOTE {
            get {
                return ResourceManager.GetString("CAPTCHA_TITLE_NOTE", resourceCulture);
            }
        }
        
        public static string CAPTCHA_WRONG {
            get {
                return ResourceManager.GetString("CAPTCHA_WRONG", resourceCulture);
            }
        }
        
        public static string CARD_SENSOR_DESC {
            get {
                return ResourceManager.GetString("CARD_SENSOR_DESC", resourceCulture);
            }
        }
        
        public static string CARD_SENSOR_DESC2 {
            get {
                return ResourceManager.GetString("CARD_SENSOR_DESC2", resourceCulture);
            }
        }
        
        public static string CASI_OUTPUT_10_DIGIT {
            get {
                return ResourceManager.GetString("CASI_OUTPUT_10_DIGIT", resourceCulture);
            }
        }
        
        public static string CC_PENDING_ACCEPT {
            get {
                return ResourceManager.GetString("CC_PENDING_ACCEPT", resourceCulture);
            }
        }
        
        public static string CHANGE_PASSWORD_TEXT {
            get {
                return ResourceManager.GetString("CHANGE_PASSWORD_TEXT", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_CHANGE_PASS {
            get {
                return ResourceManager.GetString("CHANGEPASS_CHANGE_PASS", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_CONFIRMPASS_ENTRY {
            get {
                return ResourceManager.GetString("CHANGEPASS_CONFIRMPASS_ENTRY", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_CONFIRMPASS_LABEL {
            get {
                return ResourceManager.GetString("CHANGEPASS_CONFIRMPASS_LABEL", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_DESCRIPTION {
            get {
                return ResourceManager.GetString("CHANGEPASS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_DESCRIPTION1 {
            get {
                return ResourceManager.GetString("CHANGEPASS_DESCRIPTION1", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_ERROR_NOTSAME {
            get {
                return ResourceManager.GetString("CHANGEPASS_ERROR_NOTSAME", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_ERROR_NOTSUCCESS {
            get {
                return ResourceManager.GetString("CHANGEPASS_ERROR_NOTSUCCESS", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_NEWPASS_ENTRY {
            get {
                return ResourceManager.GetString("CHANGEPASS_NEWPASS_ENTRY", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_NEWPASS_LABEL {
            get {
                return ResourceManager.GetString("CHANGEPASS_NEWPASS_LABEL", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_OLDPASS_ENTRY {
            get {
                return ResourceManager.GetString("CHANGEPASS_OLDPASS_ENTRY", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_OLDPASS_LABEL {
            get {
                return ResourceManager.GetString("CHANGEPASS_OLDPASS_LABEL", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_OLDPASS_WRONG {
            get {
                return ResourceManager.GetString("CHANGEPASS_OLDPASS_WRONG", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_PASSWORD_EXPIRED_DESC {
            get {
                return ResourceManager.GetString("CHANGEPASS_PASSWORD_EXPIRED_DESC", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_PASSWORD_INITIAL_DESC {
            get {
                return ResourceManager.GetString("CHANGEPASS_PASSWORD_INITIAL_DESC", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_SUBMIT {
            get {
                return ResourceManager.GetString("CHANGEPASS_SUBMIT", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_SUCCESS {
            get {
                return ResourceManager.GetString("CHANGEPASS_SUCCESS", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_TEMPPASS_ENTRY {
            get {
                return ResourceManager.GetString("CHANGEPASS_TEMPPASS_ENTRY", resourceCulture);
            }
        }
        
        public static string CHANGEPASS_TITLE {
            get {
                return ResourceManager.GetString("CHANGEPASS_TITLE", resourceCulture);
            }
        }
        
        public static string CHANGING {
            get {
                return ResourceManager.GetString("CHANGING", resourceCulture);
            }
        }
        
        public static string CHANGING_PASSWORD_PROGRESS {
            get {
                return ResourceManager.GetString("CHANGING_PASSWORD_PROGRESS", resourceCulture);
            }
        }
        
        public static string CLOSE {
            get {
                return ResourceManager.GetString("CLOSE", resourceCulture);
            }
        }
        
        public static string COMPANY_MAXIMUM_DEVICE_STATUS {
            get {
                return ResourceManager.GetString("COMPANY_MAXIMUM_DEVICE_STATUS", resourceCulture);
            }
        }
        
        public static string COMPANY_NAME {
            get {
                return ResourceManager.GetString("COMPANY_NAME", resourceCulture);
            }
        }
        
        public static string COMPLETE_SIGNUP {
            get {
                return ResourceManager.GetString("COMPLETE_SIGNUP", resourceCulture);
            }
        }
        
        public static string CONFIG_CONNECTING {
            get {
                return ResourceManager.GetString("CONFIG_CONNECTING", resourceCulture);
            }
        }
        
        public static string CONFIG_ECO_BADGE_CREDENTIALS_TITLE {
            get {
                return ResourceManager.GetString("CONFIG_ECO_BADGE_CREDENTIALS_TITLE", resourceCulture);
            }
        }
        
        public static string CONFIG_ECO_BADGE_SECTION_TITLE {
            get {
                return ResourceManager.GetString("CONFIG_ECO_BADGE_SECTION_TITLE", resourceCulture);
            }
        }
        
        public static string CONFIG_ECO_BADGE_UDID_TITLE {
            get {
                return ResourceManager.GetString("CONFIG_ECO_BADGE_UDID_TITLE", resourceCulture);
            }
        }
        
        public static string CONFIG_ERROR_ECO_BADGE_CREDENTIAL_EMPTY {
            get {
                return ResourceManager.GetString("CONFIG_ERROR_ECO_BADGE_CREDENTIAL_EMPTY", resourceCulture);
            }
        }
        
        public static string CONFIG_ERROR_ECO_BADGE_UDID_EMPTY {
            get {
                return ResourceManager.GetString("CONFIG_ERROR_ECO_BADGE_UDID_EMPTY", resourceCulture);
            }
        }
        
        public static string CONFIG_REBOOT {
            get {
                return ResourceManager.GetString("CONFIG_REBOOT", resourceCulture);
            }
        }
        
        public static string CONFIG_RESET_STOCK {
            get {
                return ResourceManager.GetString("CONFIG_RESET_STOCK", resourceCulture);
            }
        }
        
        public static string CONFIG_RESET_WIFI {
            get {
                return ResourceManager.GetString("CONFIG_RESET_WIFI", resourceCulture);
            }
        }
        
        public static string CONFIG_SENSOR_SWDK_ERROR {
            get {
                return ResourceManager.GetString("CONFIG_SENSOR_SWDK_ERROR", resourceCulture);
            }
        }
        
        public static string CONFIG_UNIVERSAL_PROCESS {
            get {
                return ResourceManager.GetString("CONFIG_UNIVERSAL_PROCESS", resourceCulture);
            }
        }
        
        public static string CONFIG_UNIVERSAL_SUCCESS {
            get {
                return ResourceManager.GetString("CONFIG_UNIVERSAL_SUCCESS", resourceCulture);
            }
        }
        
        public static string CONFIG_WIFI_ENTERPRISE_DATA_INVALID {
            get {
                return ResourceManager.GetString("CONFIG_WIFI_ENTERPRISE_DATA_INVALID", resourceCulture);
            }
        }
        
        public static string CONFIG_WIFI_MAC_ADDRESS_FAILED {
            get {
                return ResourceManager.GetString("CONFIG_WIFI_MAC_ADDRESS_FAILED", resourceCulture);
            }
        }
        
        public static string CONFIG_WIFI_MAC_ADDRESS_PROCESS {
            get {
                return ResourceManager.GetString("CONFIG_WIFI_MAC_ADDRESS_PROCESS", resourceCulture);
            }
        }
        
        public static string CONFIG_WIFI_MAC_ADDRESS_SUCCESS {
            get {
                return ResourceManager.GetString("CONFIG_WIFI_MAC_ADDRESS_SUCCESS", resourceCulture);
            }
        }
        
        public static string CONFIG_WIFI_REBOOT {
            get {
                return ResourceManager.GetString("CONFIG_WIFI_REBOOT", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_ACTIVATION_DISTANCE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_ACTIVATION_DISTANCE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_ANTI_PASS_BACK {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_ANTI_PASS_BACK", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_APPLE_DEVICE_RANGE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_APPLE_DEVICE_RANGE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_AUTHEN_TOKEN {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_AUTHEN_TOKEN", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_BEACON {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_BEACON", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_BEACON_WAKE_UP {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_BEACON_WAKE_UP", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_BIT_TRANSFORM {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_BIT_TRANSFORM", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_CERT_KEY {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_CERT_KEY", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_CONFIG_TIME {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_CONFIG_TIME", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_ECO_BADGE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_ECO_BADGE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_HID_R_MODULE_OUTPUT {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_HID_R_MODULE_OUTPUT", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_JITTER_FILLTER_RANGE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_JITTER_FILLTER_RANGE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_JITTER_FILLTER_SAMPLE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_JITTER_FILLTER_SAMPLE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_KEYPAD_CONFIG {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_KEYPAD_CONFIG", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_LEASHING_ENABLE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_LEASHING_ENABLE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_LEASHING_UUID {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_LEASHING_UUID", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_MAC_FOR_EXTENDER {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_MAC_FOR_EXTENDER", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_MIFARE_SECTORS {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_MIFARE_SECTORS", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_NAME {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_NAME", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_OSDP_CONFIG {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_OSDP_CONFIG", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_POLLING_API {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_POLLING_API", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_POLLING_INTERVAL {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_POLLING_INTERVAL", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_PUSH_TO_AUTHENTICATE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_PUSH_TO_AUTHENTICATE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_PUSH_TO_OPEN {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_PUSH_TO_OPEN", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_RELAY_ANTENNA {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_RELAY_ANTENNA", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_SECOND_MEDIA_HOST {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_SECOND_MEDIA_HOST", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_SERIAL {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_SERIAL", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_SERVER_HOST {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_SERVER_HOST", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_TAP_IN_OUT_DISTANCE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_TAP_IN_OUT_DISTANCE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_TRANSPORT_KEY {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_TRANSPORT_KEY", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_UNIVERSAL {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_UNIVERSAL", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_UUID {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_UUID", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WALLET_DATA {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WALLET_DATA", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WALLET_ENCRYPTION_KEY {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WALLET_ENCRYPTION_KEY", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_ANTENNA_MODE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_ANTENNA_MODE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_BAND {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_BAND", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_CLIENT_CERT {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_CLIENT_CERT", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_CLIENT_KEY {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_CLIENT_KEY", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_ENTERPRISE_MODE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_ENTERPRISE_MODE", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_ENTERPRISE_PASSWORD {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_ENTERPRISE_PASSWORD", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_ENTERPRISE_USERNAME {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_ENTERPRISE_USERNAME", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_MAC_ADDRESS {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_MAC_ADDRESS", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_NAME {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_NAME", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_PASSWORD {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_PASSWORD", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_ROOT_CERT {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_ROOT_CERT", resourceCulture);
            }
        }
        
        public static string CONFIG_WRITE_WIFI_SEC_MODE {
            get {
                return ResourceManager.GetString("CONFIG_WRITE_WIFI_SEC_MODE", resourceCulture);
            }
        }
        
        public static string CONFIGURE_LIDAR {
            get {
                return ResourceManager.GetString("CONFIGURE_LIDAR", resourceCulture);
            }
        }
        
        public static string CONFIGURE_LOCAL_CONSOLE_SERVER {
            get {
                return ResourceManager.GetString("CONFIGURE_LOCAL_CONSOLE_SERVER", resourceCulture);
            }
        }
        
        public static string CONFIGURE_PIR {
            get {
                return ResourceManager.GetString("CONFIGURE_PIR", resourceCulture);
            }
        }
        
        public static string CONFIRM {
            get {
                return ResourceManager.GetString("CONFIRM", resourceCulture);
            }
        }
        
        public static string CONFIRM_FACTORY_RESET {
            get {
                return ResourceManager.GetString("CONFIRM_FACTORY_RESET", resourceCulture);
            }
        }
        
        public static string CONFIRM_LOAD_TRANSPORT_KEY {
            get {
                return ResourceManager.GetString("CONFIRM_LOAD_TRANSPORT_KEY", resourceCulture);
            }
        }
        
        public static string CONFIRM_LOAD_TRANSPORT_KEY_WITH_HARDWARE_REVISION {
            get {
                return ResourceManager.GetString("CONFIRM_LOAD_TRANSPORT_KEY_WITH_HARDWARE_REVISION", resourceCulture);
            }
        }
        
        public static string CONFIRM_NO {
            get {
                return ResourceManager.GetString("CONFIRM_NO", resourceCulture);
            }
        }
        
        public static string CONFIRM_PASSCODE_TIMEOUT {
            get {
                return ResourceManager.GetString("CONFIRM_PASSCODE_TIMEOUT", resourceCulture);
            }
        }
    }
}
