namespace com.cyrodor.Access.TranslatorUtils.Resources {
    public partial class TranslationData {
        
        public static string UPLOAD_CARD_IMAGE_SAVE {
            get {
                return ResourceManager.GetString("UPLOAD_CARD_IMAGE_SAVE", resourceCulture);
            }
        }
        
        public static string UPLOAD_CARD_IMAGE_SUCCESS {
            get {
                return ResourceManager.GetString("UPLOAD_CARD_IMAGE_SUCCESS", resourceCulture);
            }
        }
        
        public static string UPLOAD_CARD_IMAGE_UPDATING {
            get {
                return ResourceManager.GetString("UPLOAD_CARD_IMAGE_UPDATING", resourceCulture);
            }
        }
        
        public static string UPLOAD_ENTERPRISE_CERT_FAILED {
            get {
                return ResourceManager.GetString("UPLOAD_ENTERPRISE_CERT_FAILED", resourceCulture);
            }
        }
        
        public static string UPSIDEDOWN {
            get {
                return ResourceManager.GetString("UPSIDEDOWN", resourceCulture);
            }
        }
        
        public static string USER_ROLE_ADMIN {
            get {
                return ResourceManager.GetString("USER_ROLE_ADMIN", resourceCulture);
            }
        }
        
        public static string USER_ROLE_ADMIN_EXPLAIN {
            get {
                return ResourceManager.GetString("USER_ROLE_ADMIN_EXPLAIN", resourceCulture);
            }
        }
        
        public static string USER_ROLE_GENERAL {
            get {
                return ResourceManager.GetString("USER_ROLE_GENERAL", resourceCulture);
            }
        }
        
        public static string USER_ROLE_GENERAL_EXPLAIN {
            get {
                return ResourceManager.GetString("USER_ROLE_GENERAL_EXPLAIN", resourceCulture);
            }
        }
        
        public static string USER_ROLE_INSTALLER {
            get {
                return ResourceManager.GetString("USER_ROLE_INSTALLER", resourceCulture);
            }
        }
        
        public static string USER_ROLE_INSTALLER_EXPLAIN {
            get {
                return ResourceManager.GetString("USER_ROLE_INSTALLER_EXPLAIN", resourceCulture);
            }
        }
        
        public static string USER_ROLE_MANAGEMENT {
            get {
                return ResourceManager.GetString("USER_ROLE_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string USER_ROLE_MANAGEMENT_EXPLAIN {
            get {
                return ResourceManager.GetString("USER_ROLE_MANAGEMENT_EXPLAIN", resourceCulture);
            }
        }
        
        public static string USER_ROLE_MONITORING {
            get {
                return ResourceManager.GetString("USER_ROLE_MONITORING", resourceCulture);
            }
        }
        
        public static string USER_ROLE_MONITORING_EXPLAIN {
            get {
                return ResourceManager.GetString("USER_ROLE_MONITORING_EXPLAIN", resourceCulture);
            }
        }
        
        public static string USER_ROLE_REPORTING {
            get {
                return ResourceManager.GetString("USER_ROLE_REPORTING", resourceCulture);
            }
        }
        
        public static string USER_ROLE_REPORTING_EXPLAIN {
            get {
                return ResourceManager.GetString("USER_ROLE_REPORTING_EXPLAIN", resourceCulture);
            }
        }
        
        public static string VERIFY {
            get {
                return ResourceManager.GetString("VERIFY", resourceCulture);
            }
        }
        
        public static string VERIFY_TWO_FA_BLOCKED_AND_SEND_OTP_AFTER_DURATION {
            get {
                return ResourceManager.GetString("VERIFY_TWO_FA_BLOCKED_AND_SEND_OTP_AFTER_DURATION", resourceCulture);
            }
        }
        
        public static string VERIFY_USER_INFORMATION {
            get {
                return ResourceManager.GetString("VERIFY_USER_INFORMATION", resourceCulture);
            }
        }
        
        public static string VERIFY_USER_TITLE {
            get {
                return ResourceManager.GetString("VERIFY_USER_TITLE", resourceCulture);
            }
        }
        
        public static string VERIFYING {
            get {
                return ResourceManager.GetString("VERIFYING", resourceCulture);
            }
        }
        
        public static string VERSION_TITLE {
            get {
                return ResourceManager.GetString("VERSION_TITLE", resourceCulture);
            }
        }
        
        public static string VIEW {
            get {
                return ResourceManager.GetString("VIEW", resourceCulture);
            }
        }
        
        public static string VISUAL_TEMPLATE_NOT_EXISTED {
            get {
                return ResourceManager.GetString("VISUAL_TEMPLATE_NOT_EXISTED", resourceCulture);
            }
        }
        
        public static string WAITING {
            get {
                return ResourceManager.GetString("WAITING", resourceCulture);
            }
        }
        
        public static string WAITING_MESSAGE {
            get {
                return ResourceManager.GetString("WAITING_MESSAGE", resourceCulture);
            }
        }
        
        public static string WALLET_SETTING_NOT_ENABLE {
            get {
                return ResourceManager.GetString("WALLET_SETTING_NOT_ENABLE", resourceCulture);
            }
        }
        
        public static string WALLET_TITLE {
            get {
                return ResourceManager.GetString("WALLET_TITLE", resourceCulture);
            }
        }
        
        public static string WANT_CONTINUE_WITH_LIMIT {
            get {
                return ResourceManager.GetString("WANT_CONTINUE_WITH_LIMIT", resourceCulture);
            }
        }
        
        public static string WARNING {
            get {
                return ResourceManager.GetString("WARNING", resourceCulture);
            }
        }
        
        public static string WARNING_DESFIRE_REQUIRE {
            get {
                return ResourceManager.GetString("WARNING_DESFIRE_REQUIRE", resourceCulture);
            }
        }
        
        public static string WARNING_VAS_CONFIG_INVALID {
            get {
                return ResourceManager.GetString("WARNING_VAS_CONFIG_INVALID", resourceCulture);
            }
        }
        
        public static string WARNING_VAS_REQUIRE {
            get {
                return ResourceManager.GetString("WARNING_VAS_REQUIRE", resourceCulture);
            }
        }
        
        public static string WEB_PROVISIONING_AGREEMENT_NOT_ACCEPTED {
            get {
                return ResourceManager.GetString("WEB_PROVISIONING_AGREEMENT_NOT_ACCEPTED", resourceCulture);
            }
        }
        
        public static string WEB_PROVISIONING_CONFIRMATION {
            get {
                return ResourceManager.GetString("WEB_PROVISIONING_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string WEB_PROVISIONING_NO_PERMISSION_ON_TAG {
            get {
                return ResourceManager.GetString("WEB_PROVISIONING_NO_PERMISSION_ON_TAG", resourceCulture);
            }
        }
        
        public static string WEB_PROVISIONING_NO_VISUAL_TEMPLATE {
            get {
                return ResourceManager.GetString("WEB_PROVISIONING_NO_VISUAL_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WEB_PROVISIONING_START_DATE_INVALID {
            get {
                return ResourceManager.GetString("WEB_PROVISIONING_START_DATE_INVALID", resourceCulture);
            }
        }
        
        public static string WELCOME_CYRODOR_TITLE {
            get {
                return ResourceManager.GetString("WELCOME_CYRODOR_TITLE", resourceCulture);
            }
        }
        
        public static string WIFI_ANTENNA_TYPE {
            get {
                return ResourceManager.GetString("WIFI_ANTENNA_TYPE", resourceCulture);
            }
        }
        
        public static string WIFI_BOOTLOADER {
            get {
                return ResourceManager.GetString("WIFI_BOOTLOADER", resourceCulture);
            }
        }
        
        public static string WIFI_BOOTLOADER_VERSION {
            get {
                return ResourceManager.GetString("WIFI_BOOTLOADER_VERSION", resourceCulture);
            }
        }
        
        public static string WIFI_CHIP_REVISION {
            get {
                return ResourceManager.GetString("WIFI_CHIP_REVISION", resourceCulture);
            }
        }
        
        public static string WIFI_DISCONNECT_REASON {
            get {
                return ResourceManager.GetString("WIFI_DISCONNECT_REASON", resourceCulture);
            }
        }
        
        public static string WIFI_FW {
            get {
                return ResourceManager.GetString("WIFI_FW", resourceCulture);
            }
        }
        
        public static string WIFI_INFORMATION {
            get {
                return ResourceManager.GetString("WIFI_INFORMATION", resourceCulture);
            }
        }
        
        public static string WIFI_PROFILE {
            get {
                return ResourceManager.GetString("WIFI_PROFILE", resourceCulture);
            }
        }
        
        public static string WIFI_PROFILE_ID {
            get {
                return ResourceManager.GetString("WIFI_PROFILE_ID", resourceCulture);
            }
        }
        
        public static string WIFI_TEMPERATURE {
            get {
                return ResourceManager.GetString("WIFI_TEMPERATURE", resourceCulture);
            }
        }
        
        public static string WIFI_TYPE_ENTERPRISE {
            get {
                return ResourceManager.GetString("WIFI_TYPE_ENTERPRISE", resourceCulture);
            }
        }
        
        public static string WIFI_TYPE_NONE {
            get {
                return ResourceManager.GetString("WIFI_TYPE_NONE", resourceCulture);
            }
        }
        
        public static string WIFI_TYPE_OPEN {
            get {
                return ResourceManager.GetString("WIFI_TYPE_OPEN", resourceCulture);
            }
        }
        
        public static string WIFI_TYPE_PERSONAL {
            get {
                return ResourceManager.GetString("WIFI_TYPE_PERSONAL", resourceCulture);
            }
        }
        
        public static string WIFI_UPDATE_FIRMWARE {
            get {
                return ResourceManager.GetString("WIFI_UPDATE_FIRMWARE", resourceCulture);
            }
        }
        
        public static string WIFI_UPDATE_FIRMWARE_FAILED {
            get {
                return ResourceManager.GetString("WIFI_UPDATE_FIRMWARE_FAILED", resourceCulture);
            }
        }
        
        public static string WIFI_UPDATE_FIRMWARE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("WIFI_UPDATE_FIRMWARE_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string WIFI_VERSION {
            get {
                return ResourceManager.GetString("WIFI_VERSION", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_KEY_AUTHEN_STATE {
            get {
                return ResourceManager.GetString("WINDOWHELLO_KEY_AUTHEN_STATE", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_KEY_REGISTER_STATE {
            get {
                return ResourceManager.GetString("WINDOWHELLO_KEY_REGISTER_STATE", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_KEY_UNKNOW {
            get {
                return ResourceManager.GetString("WINDOWHELLO_KEY_UNKNOW", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_TAG_AUTHEN_DEVICE_ID {
            get {
                return ResourceManager.GetString("WINDOWHELLO_TAG_AUTHEN_DEVICE_ID", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_TAG_AUTHEN_KEY {
            get {
                return ResourceManager.GetString("WINDOWHELLO_TAG_AUTHEN_KEY", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_TAG_AUTHEN_SUCCESS {
            get {
                return ResourceManager.GetString("WINDOWHELLO_TAG_AUTHEN_SUCCESS", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_TAG_REGISTER_CONFIG_DATA {
            get {
                return ResourceManager.GetString("WINDOWHELLO_TAG_REGISTER_CONFIG_DATA", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_TAG_REGISTER_GENERAL_DATA {
            get {
                return ResourceManager.GetString("WINDOWHELLO_TAG_REGISTER_GENERAL_DATA", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_TAG_REGISTER_SUCCESS {
            get {
                return ResourceManager.GetString("WINDOWHELLO_TAG_REGISTER_SUCCESS", resourceCulture);
            }
        }
        
        public static string WINDOWHELLO_TAG_UNKNOW {
            get {
                return ResourceManager.GetString("WINDOWHELLO_TAG_UNKNOW", resourceCulture);
            }
        }
        
        public static string WRITE_CONFIG {
            get {
                return ResourceManager.GetString("WRITE_CONFIG", resourceCulture);
            }
        }
        
        public static string WRITE_DESFIRE_CONFIG {
            get {
                return ResourceManager.GetString("WRITE_DESFIRE_CONFIG", resourceCulture);
            }
        }
        
        public static string WRITE_F2F_CONFIG {
            get {
                return ResourceManager.GetString("WRITE_F2F_CONFIG", resourceCulture);
            }
        }
        
        public static string WRITE_SAM_APDU_CONFIG_IS_REQUIRED {
            get {
                return ResourceManager.GetString("WRITE_SAM_APDU_CONFIG_IS_REQUIRED", resourceCulture);
            }
        }
        
        public static string WRITE_SAM_KEY {
            get {
                return ResourceManager.GetString("WRITE_SAM_KEY", resourceCulture);
            }
        }
        
        public static string WRITE_SAM_KEY_APDU {
            get {
                return ResourceManager.GetString("WRITE_SAM_KEY_APDU", resourceCulture);
            }
        }
        
        public static string WRITE_VAS_CONFIG {
            get {
                return ResourceManager.GetString("WRITE_VAS_CONFIG", resourceCulture);
            }
        }
        
        public static string WRITE_WIFI_CONFIG {
            get {
                return ResourceManager.GetString("WRITE_WIFI_CONFIG", resourceCulture);
            }
        }
        
        public static string WRITE_WIFI_PROFILE {
            get {
                return ResourceManager.GetString("WRITE_WIFI_PROFILE", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        public static string YESTERDAY_TEXT {
            get {
                return ResourceManager.GetString("YESTERDAY_TEXT", resourceCulture);
            }
        }
        
        public static string GENERAL_TEXT {
            get {
                return ResourceManager.GetString("GENERAL_TEXT", resourceCulture);
            }
        }
        
        public static string INIT_FAILED {
            get {
                return ResourceManager.GetString("INIT_FAILED", resourceCulture);
            }
        }
        
        public static string INIT_FAILED2 {
            get {
                return ResourceManager.GetString("INIT_FAILED2", resourceCulture);
            }
        }
        
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        public static string USER_SIGNOUT_INFORM {
            get {
                return ResourceManager.GetString("USER_SIGNOUT_INFORM", resourceCulture);
            }
        }
        
        public static string NEXT_BUTTON {
            get {
                return ResourceManager.GetString("NEXT_BUTTON", resourceCulture);
            }
        }
        
        public static string CAPTCHA {
            get {
                return ResourceManager.GetString("CAPTCHA", resourceCulture);
            }
        }
        
        public static string CAPTCHA_INPUT_HINT {
            get {
                return ResourceManager.GetString("CAPTCHA_INPUT_HINT", resourceCulture);
            }
        }
        
        public static string CAPTCHA_MESSAGE {
            get {
                return ResourceManager.GetString("CAPTCHA_MESSAGE", resourceCulture);
            }
        }
        
        public static string COURTESY_PAGE_ACCOUNT_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("COURTESY_PAGE_ACCOUNT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string DENIED {
            get {
                return ResourceManager.GetString("DENIED", resourceCulture);
            }
        }
        
        public static string ERROR_ACCOUNT_LOCKED {
            get {
                return ResourceManager.GetString("ERROR_ACCOUNT_LOCKED", resourceCulture);
            }
        }
        
        public static string ERROR_ACTION_REQUIRIED_REMAIN_TEXT {
            get {
                return ResourceManager.GetString("ERROR_ACTION_REQUIRIED_REMAIN_TEXT", resourceCulture);
            }
        }
        
        public static string ERROR_ACTION_REQUIRIED_REMAIN_TEXT2 {
            get {
                return ResourceManager.GetString("ERROR_ACTION_REQUIRIED_REMAIN_TEXT2", resourceCulture);
            }
        }
        
        public static string ERROR_POLICY_ACCOUNT_LOCK {
            get {
                return ResourceManager.GetString("ERROR_POLICY_ACCOUNT_LOCK", resourceCulture);
            }
        }
        
        public static string ERROR_REQUEST_OTP {
            get {
                return ResourceManager.GetString("ERROR_REQUEST_OTP", resourceCulture);
            }
        }
        
        public static string ERROR_SERVER_CERT_PINNING {
            get {
                return ResourceManager.GetString("ERROR_SERVER_CERT_PINNING", resourceCulture);
            }
        }
        
        public static string ERROR_TIMEOUT {
            get {
                return ResourceManager.GetString("ERROR_TIMEOUT", resourceCulture);
            }
        }
        
        public static string ERROR_USER_FROZEN {
            get {
                return ResourceManager.GetString("ERROR_USER_FROZEN", resourceCulture);
            }
        }
        
        public static string FIELD_EMPTY_MESSAGE {
            get {
                return ResourceManager.GetString("FIELD_EMPTY_MESSAGE", resourceCulture);
            }
        }
        
        public static string GENERAL_WARNING {
            get {
                return ResourceManager.GetString("GENERAL_WARNING", resourceCulture);
            }
        }
        
        public static string INFO_REGISTRATION_INVITATION_DELETED {
            get {
                return ResourceManager.GetString("INFO_REGISTRATION_INVITATION_DELETED", resourceCulture);
            }
        }
        
        public static string LOGIN_EMAIL_INVALID {
            get {
                return ResourceManager.GetString("LOGIN_EMAIL_INVALID", resourceCulture);
            }
        }
        
        public static string LOGIN_PHONE_INVALID {
            get {
                return ResourceManager.GetString("LOGIN_PHONE_INVALID", resourceCulture);
            }
        }
        
        public static string LOGIN_USER_NOT_EXISTED {
            get {
                return ResourceManager.GetString("LOGIN_USER_NOT_EXISTED", resourceCulture);
            }
        }
        
        public static string SERVER_URL_INVALID {
            get {
                return ResourceManager.GetString("SERVER_URL_INVALID", resourceCulture);
            }
        }
        
        public static string SIGN_IN_WITH_GOOGLE {
            get {
                return ResourceManager.GetString("SIGN_IN_WITH_GOOGLE", resourceCulture);
            }
        }
        
        public static string SUPPORT_CENTER_OPENS_FROM {
            get {
                return ResourceManager.GetString("SUPPORT_CENTER_OPENS_FROM", resourceCulture);
            }
        }
        
        public static string VALIDATE_DATA_BLANK_DATA {
            get {
                return ResourceManager.GetString("VALIDATE_DATA_BLANK_DATA", resourceCulture);
            }
        }
        
        public static string KEYCHAIN_ACCESS_LICENSE_DETAIL {
            get {
                return ResourceManager.GetString("KEYCHAIN_ACCESS_LICENSE_DETAIL", resourceCulture);
            }
        }
        
        public static string KEYCHAIN_ACCESS_VIEW_PIN {
            get {
                return ResourceManager.GetString("KEYCHAIN_ACCESS_VIEW_PIN", resourceCulture);
            }
        }
        
        public static string ACCOUNT_SUPPORT_DESC {
            get {
                return ResourceManager.GetString("ACCOUNT_SUPPORT_DESC", resourceCulture);
            }
        }
        
        public static string LOGIN_HELP {
            get {
                return ResourceManager.GetString("LOGIN_HELP", resourceCulture);
            }
        }
        
        public static string LOGIN_SUCCESS {
            get {
                return ResourceManager.GetString("LOGIN_SUCCESS", resourceCulture);
            }
        }
        
        public static string SYNC_LOG_SWITCH_WARN {
            get {
                return ResourceManager.GetString("SYNC_LOG_SWITCH_WARN", resourceCulture);
            }
        }
        
        public static string VERIFY_2FA {
            get {
                return ResourceManager.GetString("VERIFY_2FA", resourceCulture);
            }
        }
        
        public static string BLE_READER_CONNECT_SUCCESS {
            get {
                return ResourceManager.GetString("BLE_READER_CONNECT_SUCCESS", resourceCulture);
            }
        }
        
        public static string SENSOR_CONNECT_SUCCESS {
            get {
                return ResourceManager.GetString("SENSOR_CONNECT_SUCCESS", resourceCulture);
            }
        }
        
        public static string BLE_READER_CONNECT_FAIL {
            get {
                return ResourceManager.GetString("BLE_READER_CONNECT_FAIL", resourceCulture);
            }
        }
        
        public static string SENSOR_CONNECT_FAIL {
            get {
                return ResourceManager.GetString("SENSOR_CONNECT_FAIL", resourceCulture);
            }
        }
        
        public static string NOT_MATCH_ANY_CONFIG {
            get {
                return ResourceManager.GetString("NOT_MATCH_ANY_CONFIG", resourceCulture);
            }
        }
        
        public static string READER_NOT_CONFIGURED_100 {
            get {
                return ResourceManager.GetString("READER_NOT_CONFIGURED_100", resourceCulture);
            }
        }
        
        public static string ZKY_AUTHENTICATE_FAIL_MESS {
            get {
                return ResourceManager.GetString("ZKY_AUTHENTICATE_FAIL_MESS", resourceCulture);
            }
        }
        
        public static string SET_UP_PASSCODE_MESSAGE {
            get {
                return ResourceManager.GetString("SET_UP_PASSCODE_MESSAGE", resourceCulture);
            }
        }
        
        public static string BIO_DISABLED_DESCRIPTION {
            get {
                return ResourceManager.GetString("BIO_DISABLED_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STATS_LOG_READER_HELPER_NAME {
            get {
                return ResourceManager.GetString("STATS_LOG_READER_HELPER_NAME", resourceCulture);
            }
        }
        
        public static string PREF_MILISECOND {
            get {
                return ResourceManager.GetString("PREF_MILISECOND", resourceCulture);
            }
        }
        
        public static string STATS_LOG_WAITING_TIME {
            get {
                return ResourceManager.GetString("STATS_LOG_WAITING_TIME", resourceCulture);
            }
        }
        
        public static string STATS_LOG_READER_LINE {
            get {
                return ResourceManager.GetString("STATS_LOG_READER_LINE", resourceCulture);
            }
        }
        
        public static string STAY_ON_THIS_PAGE {
            get {
                return ResourceManager.GetString("STAY_ON_THIS_PAGE", resourceCulture);
            }
        }
        
        public static string GENERAL_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("GENERAL_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string CURRENT_DATE_TIME_FORMAT {
            get {
                return ResourceManager.GetString("CURRENT_DATE_TIME_FORMAT", resourceCulture);
            }
        }
        
        public static string ACCOUNT_NEVER_SYNCED {
            get {
                return ResourceManager.GetString("ACCOUNT_NEVER_SYNCED", resourceCulture);
            }
        }
        
        public static string ERROR_SAME_USERNAME {
            get {
                return ResourceManager.GetString("ERROR_SAME_USERNAME", resourceCulture);
            }
        }
        
        public static string SAMEUSERNAME {
            get {
                return ResourceManager.GetString("SAMEUSERNAME", resourceCulture);
            }
        }
        
        public static string EXPLORE {
            get {
                return ResourceManager.GetString("EXPLORE", resourceCulture);
            }
        }
        
        public static string INVALID_USERNAME_ME {
            get {
                return ResourceManager.GetString("INVALID_USERNAME_ME", resourceCulture);
            }
        }
        
        public static string MISSING_ME {
            get {
                return ResourceManager.GetString("MISSING_ME", resourceCulture);
            }
        }
        
        public static string INVALID_MOBILE_NO {
            get {
                return ResourceManager.GetString("INVALID_MOBILE_NO", resourceCulture);
            }
        }
        
        public static string ERROR_USER_NO_SECURITY_QUESTION {
            get {
                return ResourceManager.GetString("ERROR_USER_NO_SECURITY_QUESTION", resourceCulture);
            }
        }
        
        public static string PLEASE_WAIT {
            get {
                return ResourceManager.GetString("PLEASE_WAIT", resourceCulture);
            }
        }
        
        public static string CARD_EXPORT_TO_APPLE_ACCESS_TITLE_EXPLANATION {
            get {
                return ResourceManager.GetString("CARD_EXPORT_TO_APPLE_ACCESS_TITLE_EXPLANATION", resourceCulture);
            }
        }
        
        public static string ERROR_IOS_DEVICE_NONE_LOCKED {
            get {
                return ResourceManager.GetString("ERROR_IOS_DEVICE_NONE_LOCKED", resourceCulture);
            }
        }
        
        public static string SENSOR_FACTORY_RESET_PROGRAMMER_ERROR {
            get {
                return ResourceManager.GetString("SENSOR_FACTORY_RESET_PROGRAMMER_ERROR", resourceCulture);
            }
        }
        
        public static string FACTORY_RESETTING {
            get {
                return ResourceManager.GetString("FACTORY_RESETTING", resourceCulture);
            }
        }
        
        public static string KEY_PROGRAM_UPDATE_INDENTIFIER {
            get {
                return ResourceManager.GetString("KEY_PROGRAM_UPDATE_INDENTIFIER", resourceCulture);
            }
        }
        
        public static string CONFIRM_SUCCESS {
            get {
                return ResourceManager.GetString("CONFIRM_SUCCESS", resourceCulture);
            }
        }
        
        public static string FACTORY_RESET_SUCCESS {
            get {
                return ResourceManager.GetString("FACTORY_RESET_SUCCESS", resourceCulture);
            }
        }
        
        public static string KEY_UPDATING {
            get {
                return ResourceManager.GetString("KEY_UPDATING", resourceCulture);
            }
        }
        
        public static string PROGRAM_KEYS_SUCCESS {
            get {
                return ResourceManager.GetString("PROGRAM_KEYS_SUCCESS", resourceCulture);
            }
        }
        
        public static string GLOBAL_ERROR {
            get {
                return ResourceManager.GetString("GLOBAL_ERROR", resourceCulture);
            }
        }
        
        public static string FW_UPGRADE_CANCEL {
            get {
                return ResourceManager.GetString("FW_UPGRADE_CANCEL", resourceCulture);
            }
        }
        
        public static string FW_TITLE_POP_UP_UPDATE {
            get {
                return ResourceManager.GetString("FW_TITLE_POP_UP_UPDATE", resourceCulture);
            }
        }
        
        public static string FW_NO_SENSOR {
            get {
                return ResourceManager.GetString("FW_NO_SENSOR", resourceCulture);
            }
        }
        
        public static string FW_MSG_POP_UP_UPDATE_UPDATE_BY_WIFI {
            get {
                return ResourceManager.GetString("FW_MSG_POP_UP_UPDATE_UPDATE_BY_WIFI", resourceCulture);
            }
        }
        
        public static string FW_MSG_POP_UP_UPDATE_01 {
            get {
                return ResourceManager.GetString("FW_MSG_POP_UP_UPDATE_01", resourceCulture);
            }
        }
        
        public static string NEW_WIFI_NETWORK {
            get {
                return ResourceManager.GetString("NEW_WIFI_NETWORK", resourceCulture);
            }
        }
        
        public static string WIFI_CERT_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("WIFI_CERT_INVALID_FORMAT", resourceCulture);
            }
        }
        
        public static string REQUIRED_FORMAT {
            get {
                return ResourceManager.GetString("REQUIRED_FORMAT", resourceCulture);
            }
        }
        
        public static string WIFI_CERT_TOO_LARGE {
            get {
                return ResourceManager.GetString("WIFI_CERT_TOO_LARGE", resourceCulture);
            }
        }
        
        public static string WIFI_CERT_LARGE_FILE_WARNING {
            get {
                return ResourceManager.GetString("WIFI_CERT_LARGE_FILE_WARNING", resourceCulture);
            }
        }
        
        public static string INVALID_WIFI_P12_PASSPHRASE {
            get {
                return ResourceManager.GetString("INVALID_WIFI_P12_PASSPHRASE", resourceCulture);
            }
        }
        
        public static string WIFI_P12_PASSPHRASE_ACCEPTED {
            get {
                return ResourceManager.GetString("WIFI_P12_PASSPHRASE_ACCEPTED", resourceCulture);
            }
        }
        
        public static string INVALID_CLIENT_CERTIFICATE_FOR_THIS_HUB {
            get {
                return ResourceManager.GetString("INVALID_CLIENT_CERTIFICATE_FOR_THIS_HUB", resourceCulture);
            }
        }
        
        public static string CONTACTLESS_CONFIG_FAILED_QUESTION {
            get {
                return ResourceManager.GetString("CONTACTLESS_CONFIG_FAILED_QUESTION", resourceCulture);
            }
        }
        
        public static string PROGRAM_KEY_HAVE_BEEN_PROGRAMMED {
            get {
                return ResourceManager.GetString("PROGRAM_KEY_HAVE_BEEN_PROGRAMMED", resourceCulture);
            }
        }
        
        public static string PROGRAM_KEY_HAVE_BEEN_PROGRAMMED_TITLE {
            get {
                return ResourceManager.GetString("PROGRAM_KEY_HAVE_BEEN_PROGRAMMED_TITLE", resourceCulture);
            }
        }
        
        public static string CONTACTLESS_CONFIG_FAILED_MESSAGE {
            get {
                return ResourceManager.GetString("CONTACTLESS_CONFIG_FAILED_MESSAGE", resourceCulture);
            }
        }
        
        public static string OPERATION_CANCELLED {
            get {
                return ResourceManager.GetString("OPERATION_CANCELLED", resourceCulture);
            }
        }
        
        public static string COMPANY {
            get {
                return ResourceManager.GetString("COMPANY", resourceCulture);
            }
        }
        
        public static string DATA_RETURN_FAIL {
            get {
                return ResourceManager.GetString("DATA_RETURN_FAIL", resourceCulture);
            }
        }
        
        public static string LOCATION {
            get {
                return ResourceManager.GetString("LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text for a key of this table; a text that is no key (an already translated one, as
        /// DorroZo ServerUtils passes) comes back as it is.
        /// </summary>
        public static string Translate(string text) {
            return (text == null ? null : ResourceManager.GetString(text, resourceCulture)) ?? text;
        }
    }
}
