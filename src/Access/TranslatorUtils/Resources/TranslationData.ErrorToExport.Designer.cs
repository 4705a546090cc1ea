namespace com.cyrodor.Access.TranslatorUtils.Resources {
    public partial class TranslationData {

        public static string ERROR_CONFIG_SENSOR_SERVER_NOT_SUPPORT_API {
            get {
                return ResourceManager.GetString("ERROR_CONFIG_SENSOR_SERVER_NOT_SUPPORT_API", resourceCulture);
            }
        }
        
        public static string ERROR_CONFIRMATION_PASSWORD_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_CONFIRMATION_PASSWORD_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_CONNECTION_FAIL {
            get {
                return ResourceManager.GetString("ERROR_CONNECTION_FAIL", resourceCulture);
            }
        }
        
        public static string ERROR_CONNECTION_SERVER {
            get {
                return ResourceManager.GetString("ERROR_CONNECTION_SERVER", resourceCulture);
            }
        }
        
        public static string ERROR_CONTACT_IS_EXISTED {
            get {
                return ResourceManager.GetString("ERROR_CONTACT_IS_EXISTED", resourceCulture);
            }
        }
        
        public static string ERROR_CONTACT_NOT_BELONG_TO_COMPANY {
            get {
                return ResourceManager.GetString("ERROR_CONTACT_NOT_BELONG_TO_COMPANY", resourceCulture);
            }
        }
        
        public static string ERROR_CONTACT_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_CONTACT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_COUNTRY_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_COUNTRY_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_CREATE_REGISTRATION {
            get {
                return ResourceManager.GetString("ERROR_CREATE_REGISTRATION", resourceCulture);
            }
        }
        
        public static string ERROR_DATA_RESPONSE_INVALID {
            get {
                return ResourceManager.GetString("ERROR_DATA_RESPONSE_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_DATA_TOO_BIG {
            get {
                return ResourceManager.GetString("ERROR_DATA_TOO_BIG", resourceCulture);
            }
        }
        
        public static string ERROR_DEVICE_INFO_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_DEVICE_INFO_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_DEVICE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_DEVICE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_DOWNLOAD_MAP {
            get {
                return ResourceManager.GetString("ERROR_DOWNLOAD_MAP", resourceCulture);
            }
        }
        
        public static string ERROR_EMAIL_DUPLICATE {
            get {
                return ResourceManager.GetString("ERROR_EMAIL_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERROR_EMAIL_INVALID {
            get {
                return ResourceManager.GetString("ERROR_EMAIL_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_EMAIL_IS_DUPLICATE {
            get {
                return ResourceManager.GetString("ERROR_EMAIL_IS_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERROR_EMAIL_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_EMAIL_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_ENROLLMENT_SENSOR {
            get {
                return ResourceManager.GetString("ERROR_ENROLLMENT_SENSOR", resourceCulture);
            }
        }
        
        public static string ERROR_EXCEPTION {
            get {
                return ResourceManager.GetString("ERROR_EXCEPTION", resourceCulture);
            }
        }
        
        public static string ERROR_EXCEPTION_UNHANDLED {
            get {
                return ResourceManager.GetString("ERROR_EXCEPTION_UNHANDLED", resourceCulture);
            }
        }
        
        public static string ERROR_FACILITY_INVALID {
            get {
                return ResourceManager.GetString("ERROR_FACILITY_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_FACILITY_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_FACILITY_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_FILLDATA {
            get {
                return ResourceManager.GetString("ERROR_FILLDATA", resourceCulture);
            }
        }
        
        public static string ERROR_FIRMWARE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_FIRMWARE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_FIRMWARE_STATUS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_FIRMWARE_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_FROM_SERVER {
            get {
                return ResourceManager.GetString("ERROR_FROM_SERVER", resourceCulture);
            }
        }
        
        public static string ERROR_FUNCTION_DO_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("ERROR_FUNCTION_DO_NOT_SUPPORT", resourceCulture);
            }
        }
        
        public static string ERROR_GENERATE_CARD_BLOB_ERROR {
            get {
                return ResourceManager.GetString("ERROR_GENERATE_CARD_BLOB_ERROR", resourceCulture);
            }
        }
        
        public static string ERROR_HARDWARE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_HARDWARE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_INTERNET_CONNECTION_LOST {
            get {
                return ResourceManager.GetString("ERROR_INTERNET_CONNECTION_LOST", resourceCulture);
            }
        }
        
        public static string ERROR_INVALID_CLIENT_VERSION {
            get {
                return ResourceManager.GetString("ERROR_INVALID_CLIENT_VERSION", resourceCulture);
            }
        }
        
        public static string ERROR_INVALID_TOKEN {
            get {
                return ResourceManager.GetString("ERROR_INVALID_TOKEN", resourceCulture);
            }
        }
        
        public static string ERROR_L_E_D_STATE_INVALID {
            get {
                return ResourceManager.GetString("ERROR_L_E_D_STATE_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_LANGUAGE_INVALID {
            get {
                return ResourceManager.GetString("ERROR_LANGUAGE_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_LICENSE_AGREEMENT_IS_NOT_APPROVE {
            get {
                return ResourceManager.GetString("ERROR_LICENSE_AGREEMENT_IS_NOT_APPROVE", resourceCulture);
            }
        }
        
        public static string ERROR_LICENSE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_LICENSE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_LICENSE_TOTAL_INVALID {
            get {
                return ResourceManager.GetString("ERROR_LICENSE_TOTAL_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_LINK_HOST_INVALID {
            get {
                return ResourceManager.GetString("ERROR_LINK_HOST_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_LINK_REGISTER_INVALID {
            get {
                return ResourceManager.GetString("ERROR_LINK_REGISTER_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_HAS_NOT_ACCEPT_PRIVACY_POLICY {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_HAS_NOT_ACCEPT_PRIVACY_POLICY", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_HAS_NOT_BEEN_SETUP_PASSWORD {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_HAS_NOT_BEEN_SETUP_PASSWORD", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_USER_HAS_ARCHIVED {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_USER_HAS_ARCHIVED", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_USERNAME_OR_PASSWORD_INVALID {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_USERNAME_OR_PASSWORD_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_MEDIA_DELETE_NOT_SUCCESS {
            get {
                return ResourceManager.GetString("ERROR_MEDIA_DELETE_NOT_SUCCESS", resourceCulture);
            }
        }
        
        public static string ERROR_MEDIA_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_MEDIA_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_MEDIA_EXTENSION_INVALID {
            get {
                return ResourceManager.GetString("ERROR_MEDIA_EXTENSION_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_MEDIA_PATH_INVALID {
            get {
                return ResourceManager.GetString("ERROR_MEDIA_PATH_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_MEDIA_TOO_LARGE {
            get {
                return ResourceManager.GetString("ERROR_MEDIA_TOO_LARGE", resourceCulture);
            }
        }
        
        public static string ERROR_NETWORK_TIMEOUT {
            get {
                return ResourceManager.GetString("ERROR_NETWORK_TIMEOUT", resourceCulture);
            }
        }
        
        public static string ERROR_NO_INTERNET {
            get {
                return ResourceManager.GetString("ERROR_NO_INTERNET", resourceCulture);
            }
        }
        
        public static string ERROR_NO_LICENSE {
            get {
                return ResourceManager.GetString("ERROR_NO_LICENSE", resourceCulture);
            }
        }
        
        public static string ERROR_NO_PASSWORD {
            get {
                return ResourceManager.GetString("ERROR_NO_PASSWORD", resourceCulture);
            }
        }
        
        public static string ERROR_NO_PERMISSION {
            get {
                return ResourceManager.GetString("ERROR_NO_PERMISSION", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_ADMIN {
            get {
                return ResourceManager.GetString("ERROR_NOT_ADMIN", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_IMPLEMENT {
            get {
                return ResourceManager.GetString("ERROR_NOT_IMPLEMENT", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_MULTIPART_REQUEST {
            get {
                return ResourceManager.GetString("ERROR_NOT_MULTIPART_REQUEST", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_PERMISSION {
            get {
                return ResourceManager.GetString("ERROR_NOT_PERMISSION", resourceCulture);
            }
        }
        
        public static string ERROR_OPEN_APP_FAIL {
            get {
                return ResourceManager.GetString("ERROR_OPEN_APP_FAIL", resourceCulture);
            }
        }
        
        public static string ERROR_OPEN_APP_FAIL_EXPIRED_USER {
            get {
                return ResourceManager.GetString("ERROR_OPEN_APP_FAIL_EXPIRED_USER", resourceCulture);
            }
        }
        
        public static string ERROR_OPEN_APP_FAIL_NOT_FOUND_ACTIVE_USER {
            get {
                return ResourceManager.GetString("ERROR_OPEN_APP_FAIL_NOT_FOUND_ACTIVE_USER", resourceCulture);
            }
        }
        
        public static string ERROR_OPEN_APP_FAIL_NOT_LOGIN_USER {
            get {
                return ResourceManager.GetString("ERROR_OPEN_APP_FAIL_NOT_LOGIN_USER", resourceCulture);
            }
        }
        
        public static string ERROR_OPEN_APP_FAIL_NOT_VALIDATE_PASSCODE {
            get {
                return ResourceManager.GetString("ERROR_OPEN_APP_FAIL_NOT_VALIDATE_PASSCODE", resourceCulture);
            }
        }
        
        public static string ERROR_OTP_WRONG {
            get {
                return ResourceManager.GetString("ERROR_OTP_WRONG", resourceCulture);
            }
        }
        
        public static string ERROR_P12_UNABLE_TO_FIND_CERT {
            get {
                return ResourceManager.GetString("ERROR_P12_UNABLE_TO_FIND_CERT", resourceCulture);
            }
        }
        
        public static string ERROR_P12_WRONG_PASS {
            get {
                return ResourceManager.GetString("ERROR_P12_WRONG_PASS", resourceCulture);
            }
        }
        
        public static string ERROR_PACS_FORMAT_TYPE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_PACS_FORMAT_TYPE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_PARAMS_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_PARAMS_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_PARAMS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PARAMS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PARENT_COMPANY_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_PARENT_COMPANY_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_BAD {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_BAD", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_BAD_MIXED_CASE {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_BAD_MIXED_CASE", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_BAD_NUMBERIC_CHARACTER {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_BAD_NUMBERIC_CHARACTER", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_BAD_SPECIAL_SYMBOL {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_BAD_SPECIAL_SYMBOL", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_CHANGE_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_CHANGE_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_CHANGE_REPEATED {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_CHANGE_REPEATED", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_EXPIRED {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_EXPIRED", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_LENGTH {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_LENGTH", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERROR_PASSWORD_WRONG {
            get {
                return ResourceManager.GetString("ERROR_PASSWORD_WRONG", resourceCulture);
            }
        }
        
        public static string ERROR_PERMISSION_GOOGLE {
            get {
                return ResourceManager.GetString("ERROR_PERMISSION_GOOGLE", resourceCulture);
            }
        }
        
        public static string ERROR_PHONE_2_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PHONE_2_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PHONE_DUPLICATE {
            get {
                return ResourceManager.GetString("ERROR_PHONE_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERROR_PHONE_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PHONE_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PHONE_IS_DUPLICATE {
            get {
                return ResourceManager.GetString("ERROR_PHONE_IS_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERROR_PHONE_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PHONE_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PIN_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_PIN_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_PIN_NOT_MATCH_MESSAGE {
            get {
                return ResourceManager.GetString("ERROR_PIN_NOT_MATCH_MESSAGE", resourceCulture);
            }
        }
        
        public static string ERROR_PIN_NOT_MATCH_TITLE {
            get {
                return ResourceManager.GetString("ERROR_PIN_NOT_MATCH_TITLE", resourceCulture);
            }
        }
        
        public static string ERROR_PPSK_POOL_HAS_NOT_AVAILABLE_MAC_ADDRESS {
            get {
                return ResourceManager.GetString("ERROR_PPSK_POOL_HAS_NOT_AVAILABLE_MAC_ADDRESS", resourceCulture);
            }
        }
        
        public static string ERROR_PREREQUISITE_FIRMWARE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_PREREQUISITE_FIRMWARE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_PRIMARY_CONTACT_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PRIMARY_CONTACT_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PRIMARY_CONTACT_IS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_PRIMARY_CONTACT_IS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_PRIMARY_CONTACT_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_PRIMARY_CONTACT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_REGISTRATION_INVALID {
            get {
                return ResourceManager.GetString("ERROR_REGISTRATION_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_REGISTRATION_PARAMS_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERROR_REGISTRATION_PARAMS_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERROR_REGISTRATION_PIN_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERROR_REGISTRATION_PIN_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERROR_REGISTRATION_TOKEN_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERROR_REGISTRATION_TOKEN_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERROR_REGISTRATION_USERNAME_INVALID {
            get {
                return ResourceManager.GetString("ERROR_REGISTRATION_USERNAME_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_REGISTRATION_USERNAME_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERROR_REGISTRATION_USERNAME_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERROR_RETRICTED_IP {
            get {
                return ResourceManager.GetString("ERROR_RETRICTED_IP", resourceCulture);
            }
        }
        
        public static string ERROR_RFID_TYPE_INVALID {
            get {
                return ResourceManager.GetString("ERROR_RFID_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_SECONDARY_CONTACT_INVALID {
            get {
                return ResourceManager.GetString("ERROR_SECONDARY_CONTACT_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_SECONDARY_CONTACT_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_SECONDARY_CONTACT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_SELF_ENROLL_CARD {
            get {
                return ResourceManager.GetString("ERROR_SELF_ENROLL_CARD", resourceCulture);
            }
        }
        
        public static string ERROR_SELF_ENROLL_CARD_CONTACT_INFO {
            get {
                return ResourceManager.GetString("ERROR_SELF_ENROLL_CARD_CONTACT_INFO", resourceCulture);
            }
        }
        
        public static string ERROR_SELF_ENROLL_START {
            get {
                return ResourceManager.GetString("ERROR_SELF_ENROLL_START", resourceCulture);
            }
        }
        
        public static string ERROR_SELF_ENROLL_WIEGAND {
            get {
                return ResourceManager.GetString("ERROR_SELF_ENROLL_WIEGAND", resourceCulture);
            }
        }
        
        public static string ERROR_SENSOR_FIRMWARE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_SENSOR_FIRMWARE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_SENSOR_LOGO_USED_INVALID {
            get {
                return ResourceManager.GetString("ERROR_SENSOR_LOGO_USED_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_SENSOR_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_SENSOR_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_SENSOR_NOT_SUPPORT_WRITE_UUID {
            get {
                return ResourceManager.GetString("ERROR_SENSOR_NOT_SUPPORT_WRITE_UUID", resourceCulture);
            }
        }
        
        public static string ERROR_SENSOR_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("ERROR_SENSOR_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        public static string ERROR_SENSOR_SERIAL_NUMBER_DUPLICATE {
            get {
                return ResourceManager.GetString("ERROR_SENSOR_SERIAL_NUMBER_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERROR_SENSOR_SERIAL_NUMBER_INVALID {
            get {
                return ResourceManager.GetString("ERROR_SENSOR_SERIAL_NUMBER_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_SENSOR_TYPE_INVALID {
            get {
                return ResourceManager.GetString("ERROR_SENSOR_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_SERIAL_NUMBER_IS_DUPLICATE {
            get {
                return ResourceManager.GetString("ERROR_SERIAL_NUMBER_IS_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERROR_SERVER {
            get {
                return ResourceManager.GetString("ERROR_SERVER", resourceCulture);
            }
        }
        
        public static string ERROR_SERVER_UNHANDLED {
            get {
                return ResourceManager.GetString("ERROR_SERVER_UNHANDLED", resourceCulture);
            }
        }
        
        public static string ERROR_STATUS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_SYNC_SENSOR {
            get {
                return ResourceManager.GetString("ERROR_SYNC_SENSOR", resourceCulture);
            }
        }
        
        public static string ERROR_SYSTEM_DOMAIN_IS_DUPLICATE {
            get {
                return ResourceManager.GetString("ERROR_SYSTEM_DOMAIN_IS_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERROR_SYSTEM_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_SYSTEM_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_SYSTEM_S_CARD_FORMAT_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_SYSTEM'S_CARD_FORMAT_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_TOKEN_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERROR_TOKEN_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERROR_TOO_MANY_ROWS {
            get {
                return ResourceManager.GetString("ERROR_TOO_MANY_ROWS", resourceCulture);
            }
        }
        
        public static string ERROR_UNKNOWN {
            get {
                return ResourceManager.GetString("ERROR_UNKNOWN", resourceCulture);
            }
        }
        
        public static string ERROR_UNKNOWN_ACCOUNT {
            get {
                return ResourceManager.GetString("ERROR_UNKNOWN_ACCOUNT", resourceCulture);
            }
        }
        
        public static string ERROR_UPLOAD_MEDIA {
            get {
                return ResourceManager.GetString("ERROR_UPLOAD_MEDIA", resourceCulture);
            }
        }
        
        public static string ERROR_USER_ACCESS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_USER_ACCESS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_USER_ACCESS_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_USER_ACCESS_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_USER_CREATE_NOT_SUCCESS {
            get {
                return ResourceManager.GetString("ERROR_USER_CREATE_NOT_SUCCESS", resourceCulture);
            }
        }
        
        public static string ERROR_USER_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_USER_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_USER_HAS_ARCHIVED {
            get {
                return ResourceManager.GetString("ERROR_USER_HAS_ARCHIVED", resourceCulture);
            }
        }
        
        public static string ERROR_USER_HAS_NO_COMPANY {
            get {
                return ResourceManager.GetString("ERROR_USER_HAS_NO_COMPANY", resourceCulture);
            }
        }
        
        public static string ERROR_USER_IS_NOT_ADMIN_TYPE {
            get {
                return ResourceManager.GetString("ERROR_USER_IS_NOT_ADMIN_TYPE", resourceCulture);
            }
        }
        
        public static string ERROR_USER_NAME_INVALID {
            get {
                return ResourceManager.GetString("ERROR_USER_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_USER_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_USER_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_USER_PHONE_SMS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_USER_PHONE_SMS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_USER_ROLES_INVALID {
            get {
                return ResourceManager.GetString("ERROR_USER_ROLES_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_USER_STATUS_INVALID {
            get {
                return ResourceManager.GetString("ERROR_USER_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string ERROR_USER_USERNAME_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_USER_USERNAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_USERNAME_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_USERNAME_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_USERNAME_HAVE_RESET {
            get {
                return ResourceManager.GetString("ERROR_USERNAME_HAVE_RESET", resourceCulture);
            }
        }
        
        public static string ERROR_USERNAME_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERROR_USERNAME_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERROR_USERNAME_NOT_PHONE_OR_EMAIL {
            get {
                return ResourceManager.GetString("ERROR_USERNAME_NOT_PHONE_OR_EMAIL", resourceCulture);
            }
        }
        
        public static string ERROR_VERSION_NEED_TO_UPDATE {
            get {
                return ResourceManager.GetString("ERROR_VERSION_NEED_TO_UPDATE", resourceCulture);
            }
        }
        
        public static string ERROR_WRONG_CHECK_CODE {
            get {
                return ResourceManager.GetString("ERROR_WRONG_CHECK_CODE", resourceCulture);
            }
        }
        
        public static string ERROR_WRONG_PASS {
            get {
                return ResourceManager.GetString("ERROR_WRONG_PASS", resourceCulture);
            }
        }
        
        public static string ERROR_WRONG_PASSWORD {
            get {
                return ResourceManager.GetString("ERROR_WRONG_PASSWORD", resourceCulture);
            }
        }
        
        public static string ERROR_WRONG_VERSION {
            get {
                return ResourceManager.GetString("ERROR_WRONG_VERSION", resourceCulture);
            }
        }
        
        public static string ETHOS_PIN_ERROR {
            get {
                return ResourceManager.GetString("ETHOS_PIN_ERROR", resourceCulture);
            }
        }
        
        public static string ETHOS_PIN_MESSAGE {
            get {
                return ResourceManager.GetString("ETHOS_PIN_MESSAGE", resourceCulture);
            }
        }
        
        public static string ETHOS_PIN_TITLE {
            get {
                return ResourceManager.GetString("ETHOS_PIN_TITLE", resourceCulture);
            }
        }
        
        public static string EXIT {
            get {
                return ResourceManager.GetString("EXIT", resourceCulture);
            }
        }
        
        public static string EXPIRE_DATE {
            get {
                return ResourceManager.GetString("EXPIRE_DATE", resourceCulture);
            }
        }
        
        public static string EXPIRED {
            get {
                return ResourceManager.GetString("EXPIRED", resourceCulture);
            }
        }
        
        public static string EXPORT_APPLE_ACCESS_CONFIRMATION {
            get {
                return ResourceManager.GetString("EXPORT_APPLE_ACCESS_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_FAILED {
            get {
                return ResourceManager.GetString("EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_FAILED", resourceCulture);
            }
        }
        
        public static string EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_SUCCESS {
            get {
                return ResourceManager.GetString("EXPORT_APPLE_ACCESS_CREDENTIAL_TO_APPLE_WALLET_SUCCESS", resourceCulture);
            }
        }
        
        public static string EXPORT_CREDENTIAL_TO_APPLE_WALLET_EXISTED {
            get {
                return ResourceManager.GetString("EXPORT_CREDENTIAL_TO_APPLE_WALLET_EXISTED", resourceCulture);
            }
        }
        
        public static string EXPORT_CREDENTIAL_TO_APPLE_WALLET_FAILED {
            get {
                return ResourceManager.GetString("EXPORT_CREDENTIAL_TO_APPLE_WALLET_FAILED", resourceCulture);
            }
        }
    }
}
