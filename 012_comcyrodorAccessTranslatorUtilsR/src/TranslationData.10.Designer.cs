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
    }
}
