namespace com.cyrodor.Access.TranslatorUtils.Resources {
    public partial class TranslationData {
        
        public static string LOGIN_ERROR {
            get {
                return ResourceManager.GetString("LOGIN_ERROR", resourceCulture);
            }
        }
        
        public static string LOGIN_ERROR_RETRY {
            get {
                return ResourceManager.GetString("LOGIN_ERROR_RETRY", resourceCulture);
            }
        }
        
        public static string LOGIN_ERROR_RETRY_ALERT {
            get {
                return ResourceManager.GetString("LOGIN_ERROR_RETRY_ALERT", resourceCulture);
            }
        }
        
        public static string LOGIN_ERROR_RETRY_MESSAGE {
            get {
                return ResourceManager.GetString("LOGIN_ERROR_RETRY_MESSAGE", resourceCulture);
            }
        }
        
        public static string LOGIN_FORGET_PASS {
            get {
                return ResourceManager.GetString("LOGIN_FORGET_PASS", resourceCulture);
            }
        }
        
        public static string LOGIN_FORGOT_PASSWORD_BUTTON {
            get {
                return ResourceManager.GetString("LOGIN_FORGOT_PASSWORD_BUTTON", resourceCulture);
            }
        }
        
        public static string LOGIN_FULLNAME_EMPTY {
            get {
                return ResourceManager.GetString("LOGIN_FULLNAME_EMPTY", resourceCulture);
            }
        }
        
        public static string LOGIN_GOOGLE {
            get {
                return ResourceManager.GetString("LOGIN_GOOGLE", resourceCulture);
            }
        }
        
        public static string LOGIN_HAD_REGISTER {
            get {
                return ResourceManager.GetString("LOGIN_HAD_REGISTER", resourceCulture);
            }
        }
        
        public static string LOGIN_HAS_ACCEPTED_PRIVACY_POLICY {
            get {
                return ResourceManager.GetString("LOGIN_HAS_ACCEPTED_PRIVACY_POLICY", resourceCulture);
            }
        }
        
        public static string LOGIN_INFO_CONFIRM_MESSAGE {
            get {
                return ResourceManager.GetString("LOGIN_INFO_CONFIRM_MESSAGE", resourceCulture);
            }
        }
        
        public static string LOGIN_INFO_CONFIRM_NO {
            get {
                return ResourceManager.GetString("LOGIN_INFO_CONFIRM_NO", resourceCulture);
            }
        }
        
        public static string LOGIN_INFO_CONFIRM_TITLE {
            get {
                return ResourceManager.GetString("LOGIN_INFO_CONFIRM_TITLE", resourceCulture);
            }
        }
        
        public static string LOGIN_INFO_CONFIRM_YES {
            get {
                return ResourceManager.GetString("LOGIN_INFO_CONFIRM_YES", resourceCulture);
            }
        }
        
        public static string LOGIN_INPUT_PIN {
            get {
                return ResourceManager.GetString("LOGIN_INPUT_PIN", resourceCulture);
            }
        }
        
        public static string LOGIN_LINK_INVALID {
            get {
                return ResourceManager.GetString("LOGIN_LINK_INVALID", resourceCulture);
            }
        }
        
        public static string LOGIN_LOGGED {
            get {
                return ResourceManager.GetString("LOGIN_LOGGED", resourceCulture);
            }
        }
        
        public static string LOGIN_MAKE_CALL_ANSWERING {
            get {
                return ResourceManager.GetString("LOGIN_MAKE_CALL_ANSWERING", resourceCulture);
            }
        }
        
        public static string LOGIN_MAKE_CALL_BUSY {
            get {
                return ResourceManager.GetString("LOGIN_MAKE_CALL_BUSY", resourceCulture);
            }
        }
        
        public static string LOGIN_MAKE_CALL_CALLING {
            get {
                return ResourceManager.GetString("LOGIN_MAKE_CALL_CALLING", resourceCulture);
            }
        }
        
        public static string LOGIN_MAKE_CALL_DECLINED_ANSWER {
            get {
                return ResourceManager.GetString("LOGIN_MAKE_CALL_DECLINED_ANSWER", resourceCulture);
            }
        }
        
        public static string LOGIN_MAKE_CALL_FAILED {
            get {
                return ResourceManager.GetString("LOGIN_MAKE_CALL_FAILED", resourceCulture);
            }
        }
        
        public static string LOGIN_MAKE_CALL_NO_ANSWER {
            get {
                return ResourceManager.GetString("LOGIN_MAKE_CALL_NO_ANSWER", resourceCulture);
            }
        }
        
        public static string LOGIN_MAKE_CALL_OTP_BUTTON {
            get {
                return ResourceManager.GetString("LOGIN_MAKE_CALL_OTP_BUTTON", resourceCulture);
            }
        }
        
        public static string LOGIN_MAKE_CALL_RINGING {
            get {
                return ResourceManager.GetString("LOGIN_MAKE_CALL_RINGING", resourceCulture);
            }
        }
        
        public static string LOGIN_NEW_PASS_HOLDER {
            get {
                return ResourceManager.GetString("LOGIN_NEW_PASS_HOLDER", resourceCulture);
            }
        }
        
        public static string LOGIN_NEW_TO_CYRODOR_LABEL {
            get {
                return ResourceManager.GetString("LOGIN_NEW_TO_CYRODOR_LABEL", resourceCulture);
            }
        }
        
        public static string LOGIN_NEXT {
            get {
                return ResourceManager.GetString("LOGIN_NEXT", resourceCulture);
            }
        }
        
        public static string LOGIN_OR_GOOGLE {
            get {
                return ResourceManager.GetString("LOGIN_OR_GOOGLE", resourceCulture);
            }
        }
        
        public static string LOGIN_ORG_GOOGLE_AUTHENTICATION_NOT_ALLOW {
            get {
                return ResourceManager.GetString("LOGIN_ORG_GOOGLE_AUTHENTICATION_NOT_ALLOW", resourceCulture);
            }
        }
        
        public static string LOGIN_ORG_PASSWORD_NOT_ALLOW {
            get {
                return ResourceManager.GetString("LOGIN_ORG_PASSWORD_NOT_ALLOW", resourceCulture);
            }
        }
        
        public static string LOGIN_ORG_SAML_AUTHENTICATION_NOT_ALLOW {
            get {
                return ResourceManager.GetString("LOGIN_ORG_SAML_AUTHENTICATION_NOT_ALLOW", resourceCulture);
            }
        }
        
        public static string LOGIN_ORG_STEP_ASSIGN_DEFAULT_ACCOUNT {
            get {
                return ResourceManager.GetString("LOGIN_ORG_STEP_ASSIGN_DEFAULT_ACCOUNT", resourceCulture);
            }
        }
        
        public static string LOGIN_ORG_STEP_CORRESPONDING_ACCOUNT_BASED_ON_SELECT_ORG {
            get {
                return ResourceManager.GetString("LOGIN_ORG_STEP_CORRESPONDING_ACCOUNT_BASED_ON_SELECT_ORG", resourceCulture);
            }
        }
        
        public static string LOGIN_ORG_STEP_LOGIN_TO_UNIVERSAL {
            get {
                return ResourceManager.GetString("LOGIN_ORG_STEP_LOGIN_TO_UNIVERSAL", resourceCulture);
            }
        }
        
        public static string LOGIN_ORG_STEP_START {
            get {
                return ResourceManager.GetString("LOGIN_ORG_STEP_START", resourceCulture);
            }
        }
        
        public static string LOGIN_ORG_STEP_SYNC_ALL {
            get {
                return ResourceManager.GetString("LOGIN_ORG_STEP_SYNC_ALL", resourceCulture);
            }
        }
        
        public static string LOGIN_OTHER_OPTIONS_LABEL {
            get {
                return ResourceManager.GetString("LOGIN_OTHER_OPTIONS_LABEL", resourceCulture);
            }
        }
        
        public static string LOGIN_OTP_HOLDER {
            get {
                return ResourceManager.GetString("LOGIN_OTP_HOLDER", resourceCulture);
            }
        }
        
        public static string LOGIN_PAGE_EMAIL_PHONE_TEXT {
            get {
                return ResourceManager.GetString("LOGIN_PAGE_EMAIL_PHONE_TEXT", resourceCulture);
            }
        }
        
        public static string LOGIN_PASS_EMPTY {
            get {
                return ResourceManager.GetString("LOGIN_PASS_EMPTY", resourceCulture);
            }
        }
        
        public static string LOGIN_PASS_HOLDER {
            get {
                return ResourceManager.GetString("LOGIN_PASS_HOLDER", resourceCulture);
            }
        }
        
        public static string LOGIN_PHONE_EMPTY {
            get {
                return ResourceManager.GetString("LOGIN_PHONE_EMPTY", resourceCulture);
            }
        }
        
        public static string LOGIN_PHONE_HOLDER {
            get {
                return ResourceManager.GetString("LOGIN_PHONE_HOLDER", resourceCulture);
            }
        }
        
        public static string LOGIN_PRIVACY_DISCLOSURE {
            get {
                return ResourceManager.GetString("LOGIN_PRIVACY_DISCLOSURE", resourceCulture);
            }
        }
        
        public static string LOGIN_PRIVACY_DISCLOSURE_WARNING {
            get {
                return ResourceManager.GetString("LOGIN_PRIVACY_DISCLOSURE_WARNING", resourceCulture);
            }
        }
        
        public static string LOGIN_PROGRESS {
            get {
                return ResourceManager.GetString("LOGIN_PROGRESS", resourceCulture);
            }
        }
        
        public static string LOGIN_REQUEST_OTP_BUTTON {
            get {
                return ResourceManager.GetString("LOGIN_REQUEST_OTP_BUTTON", resourceCulture);
            }
        }
        
        public static string LOGIN_RESET_NEW_PASS {
            get {
                return ResourceManager.GetString("LOGIN_RESET_NEW_PASS", resourceCulture);
            }
        }
        
        public static string LOGIN_RESET_PASS {
            get {
                return ResourceManager.GetString("LOGIN_RESET_PASS", resourceCulture);
            }
        }
        
        public static string LOGIN_RESET_PASS_DESCRIPTION {
            get {
                return ResourceManager.GetString("LOGIN_RESET_PASS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string LOGIN_RESET_PASS_UNABLE {
            get {
                return ResourceManager.GetString("LOGIN_RESET_PASS_UNABLE", resourceCulture);
            }
        }
        
        public static string LOGIN_RESETTING {
            get {
                return ResourceManager.GetString("LOGIN_RESETTING", resourceCulture);
            }
        }
        
        public static string LOGIN_SERVER_URL {
            get {
                return ResourceManager.GetString("LOGIN_SERVER_URL", resourceCulture);
            }
        }
        
        public static string LOGIN_SERVER_URL_EMPTY {
            get {
                return ResourceManager.GetString("LOGIN_SERVER_URL_EMPTY", resourceCulture);
            }
        }
        
        public static string LOGIN_SERVER_URL_INVALID {
            get {
                return ResourceManager.GetString("LOGIN_SERVER_URL_INVALID", resourceCulture);
            }
        }
        
        public static string LOGIN_SUBMIT {
            get {
                return ResourceManager.GetString("LOGIN_SUBMIT", resourceCulture);
            }
        }
        
        public static string LOGIN_TEMPORARY_PASS_HOLDER {
            get {
                return ResourceManager.GetString("LOGIN_TEMPORARY_PASS_HOLDER", resourceCulture);
            }
        }
        
        public static string LOGIN_TITLE_LABEL {
            get {
                return ResourceManager.GetString("LOGIN_TITLE_LABEL", resourceCulture);
            }
        }
        
        public static string LOGIN_USERNAME_EMPTY {
            get {
                return ResourceManager.GetString("LOGIN_USERNAME_EMPTY", resourceCulture);
            }
        }
        
        public static string LOGIN_VERIFY_OTP_CODE {
            get {
                return ResourceManager.GetString("LOGIN_VERIFY_OTP_CODE", resourceCulture);
            }
        }
        
        public static string LOGIN_VERIFY_OTP_CODE_FOR_ORG {
            get {
                return ResourceManager.GetString("LOGIN_VERIFY_OTP_CODE_FOR_ORG", resourceCulture);
            }
        }
        
        public static string LOGIN_VERIFY_OTP_CODE_FOR_ORG_DESCRIPTION {
            get {
                return ResourceManager.GetString("LOGIN_VERIFY_OTP_CODE_FOR_ORG_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string LOGIN_WALLET_LABEL {
            get {
                return ResourceManager.GetString("LOGIN_WALLET_LABEL", resourceCulture);
            }
        }
        
        public static string LOW_TO_HIGH {
            get {
                return ResourceManager.GetString("LOW_TO_HIGH", resourceCulture);
            }
        }
        
        public static string LP_ACCESS_GRATED_MESSAGE {
            get {
                return ResourceManager.GetString("LP_ACCESS_GRATED_MESSAGE", resourceCulture);
            }
        }
        
        public static string LP_CLEAR {
            get {
                return ResourceManager.GetString("LP_CLEAR", resourceCulture);
            }
        }
        
        public static string LP_DEBUG_TITLE {
            get {
                return ResourceManager.GetString("LP_DEBUG_TITLE", resourceCulture);
            }
        }
        
        public static string LP_ERROR_FUTURE_DATE {
            get {
                return ResourceManager.GetString("LP_ERROR_FUTURE_DATE", resourceCulture);
            }
        }
        
        public static string LP_ERROR_TO_DATE {
            get {
                return ResourceManager.GetString("LP_ERROR_TO_DATE", resourceCulture);
            }
        }
        
        public static string LP_FROM_DATE {
            get {
                return ResourceManager.GetString("LP_FROM_DATE", resourceCulture);
            }
        }
        
        public static string LP_LIST_MORE_ITEM {
            get {
                return ResourceManager.GetString("LP_LIST_MORE_ITEM", resourceCulture);
            }
        }
        
        public static string LP_LOCAL_ITEMS {
            get {
                return ResourceManager.GetString("LP_LOCAL_ITEMS", resourceCulture);
            }
        }
        
        public static string LP_PENDING_STATUS {
            get {
                return ResourceManager.GetString("LP_PENDING_STATUS", resourceCulture);
            }
        }
        
        public static string LP_PENDING_SYNCHRONIZATION {
            get {
                return ResourceManager.GetString("LP_PENDING_SYNCHRONIZATION", resourceCulture);
            }
        }
        
        public static string LP_SEARCH {
            get {
                return ResourceManager.GetString("LP_SEARCH", resourceCulture);
            }
        }
        
        public static string LP_SEARCHING {
            get {
                return ResourceManager.GetString("LP_SEARCHING", resourceCulture);
            }
        }
        
        public static string LP_SEARCHING_ABORT {
            get {
                return ResourceManager.GetString("LP_SEARCHING_ABORT", resourceCulture);
            }
        }
        
        public static string LP_SENT_STATUS {
            get {
                return ResourceManager.GetString("LP_SENT_STATUS", resourceCulture);
            }
        }
        
        public static string LP_STATE_CONNECTING {
            get {
                return ResourceManager.GetString("LP_STATE_CONNECTING", resourceCulture);
            }
        }
        
        public static string LP_STATE_DISCONNECT {
            get {
                return ResourceManager.GetString("LP_STATE_DISCONNECT", resourceCulture);
            }
        }
        
        public static string LP_STATE_READ {
            get {
                return ResourceManager.GetString("LP_STATE_READ", resourceCulture);
            }
        }
        
        public static string LP_STATE_READING {
            get {
                return ResourceManager.GetString("LP_STATE_READING", resourceCulture);
            }
        }
        
        public static string LP_STATE_WRITTING {
            get {
                return ResourceManager.GetString("LP_STATE_WRITTING", resourceCulture);
            }
        }
        
        public static string LP_TITLE {
            get {
                return ResourceManager.GetString("LP_TITLE", resourceCulture);
            }
        }
        
        public static string LP_TO_DATE {
            get {
                return ResourceManager.GetString("LP_TO_DATE", resourceCulture);
            }
        }
        
        public static string LP_WARNING_OFFLINE_MODE {
            get {
                return ResourceManager.GetString("LP_WARNING_OFFLINE_MODE", resourceCulture);
            }
        }
        
        public static string MAIN_BLE_BOOTLOADER {
            get {
                return ResourceManager.GetString("MAIN_BLE_BOOTLOADER", resourceCulture);
            }
        }
        
        public static string MAIN_BLE_FW {
            get {
                return ResourceManager.GetString("MAIN_BLE_FW", resourceCulture);
            }
        }
        
        public static string MAIN_BLE_MAC_ADDRESS {
            get {
                return ResourceManager.GetString("MAIN_BLE_MAC_ADDRESS", resourceCulture);
            }
        }
        
        public static string MAIN_BLE_TEMPERATURE {
            get {
                return ResourceManager.GetString("MAIN_BLE_TEMPERATURE", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_ANTENNA_BOM_DATE {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_ANTENNA_BOM_DATE", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_KEYPAD {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_KEYPAD", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_MINI {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_MINI", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_MOTHER_BOARD {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_MOTHER_BOARD", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_MULLION {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_MULLION", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_WALL_MOUNT {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_ANTENNA_BOM_TYPE_WALL_MOUNT", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_ANTENNA_PROGRAM_DATE {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_ANTENNA_PROGRAM_DATE", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_MASTER_BOM_DATE {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_MASTER_BOM_DATE", resourceCulture);
            }
        }
        
        public static string MANUFACTURE_INFORMATION_MASTER_PROGRAM_DATE {
            get {
                return ResourceManager.GetString("MANUFACTURE_INFORMATION_MASTER_PROGRAM_DATE", resourceCulture);
            }
        }
        
        public static string MAXIMUM {
            get {
                return ResourceManager.GetString("MAXIMUM", resourceCulture);
            }
        }
        
        public static string MAXIMUM_DEVICE_REACHED {
            get {
                return ResourceManager.GetString("MAXIMUM_DEVICE_REACHED", resourceCulture);
            }
        }
        
        public static string MCU_FIRMWARE_VERSION {
            get {
                return ResourceManager.GetString("MCU_FIRMWARE_VERSION", resourceCulture);
            }
        }
        
        public static string MENU_LABEL {
            get {
                return ResourceManager.GetString("MENU_LABEL", resourceCulture);
            }
        }
        
        public static string MOBILE_NUMBER {
            get {
                return ResourceManager.GetString("MOBILE_NUMBER", resourceCulture);
            }
        }
        
        public static string MODE {
            get {
                return ResourceManager.GetString("MODE", resourceCulture);
            }
        }
        
        public static string MODULE_TYPE {
            get {
                return ResourceManager.GetString("MODULE_TYPE", resourceCulture);
            }
        }
        
        public static string MOTION_TYPE {
            get {
                return ResourceManager.GetString("MOTION_TYPE", resourceCulture);
            }
        }
        
        public static string MP_CHOOSE_DOOR {
            get {
                return ResourceManager.GetString("MP_CHOOSE_DOOR", resourceCulture);
            }
        }
        
        public static string NAVIGATION_BACK_TITLE {
            get {
                return ResourceManager.GetString("NAVIGATION_BACK_TITLE", resourceCulture);
            }
        }
        
        public static string NET_MASK {
            get {
                return ResourceManager.GetString("NET_MASK", resourceCulture);
            }
        }
        
        public static string NETWORK {
            get {
                return ResourceManager.GetString("NETWORK", resourceCulture);
            }
        }
        
        public static string NETWORK_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("NETWORK_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NEXT_TEXT {
            get {
                return ResourceManager.GetString("NEXT_TEXT", resourceCulture);
            }
        }
        
        public static string NFC_OPEN_DOOR_ERROR {
            get {
                return ResourceManager.GetString("NFC_OPEN_DOOR_ERROR", resourceCulture);
            }
        }
        
        public static string NFC_OPEN_DOOR_NOTE {
            get {
                return ResourceManager.GetString("NFC_OPEN_DOOR_NOTE", resourceCulture);
            }
        }
        
        public static string NFC_OPEN_DOOR_SUCCESS {
            get {
                return ResourceManager.GetString("NFC_OPEN_DOOR_SUCCESS", resourceCulture);
            }
        }
        
        public static string NFC_WARNING {
            get {
                return ResourceManager.GetString("NFC_WARNING", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string NO_DATA {
            get {
                return ResourceManager.GetString("NO_DATA", resourceCulture);
            }
        }
        
        public static string NO_DATA_MAIL_MESSAGE {
            get {
                return ResourceManager.GetString("NO_DATA_MAIL_MESSAGE", resourceCulture);
            }
        }
        
        public static string NO_DATA_MAIL_TITLE {
            get {
                return ResourceManager.GetString("NO_DATA_MAIL_TITLE", resourceCulture);
            }
        }
        
        public static string NO_DATA_TEXT {
            get {
                return ResourceManager.GetString("NO_DATA_TEXT", resourceCulture);
            }
        }
        
        public static string NO_DATA_TO_UPDATE {
            get {
                return ResourceManager.GetString("NO_DATA_TO_UPDATE", resourceCulture);
            }
        }
        
        public static string NO_DATA_WELCOME {
            get {
                return ResourceManager.GetString("NO_DATA_WELCOME", resourceCulture);
            }
        }
        
        public static string NO_DATA_WITH_NETWORK_ISSUE {
            get {
                return ResourceManager.GetString("NO_DATA_WITH_NETWORK_ISSUE", resourceCulture);
            }
        }
        
        public static string NO_DATA_WITHOUT_CONTACT {
            get {
                return ResourceManager.GetString("NO_DATA_WITHOUT_CONTACT", resourceCulture);
            }
        }
        
        public static string NO_EXPIRY {
            get {
                return ResourceManager.GetString("NO_EXPIRY", resourceCulture);
            }
        }
        
        public static string NO_CYRODOR_ACCOUNT {
            get {
                return ResourceManager.GetString("NO_CYRODOR_ACCOUNT", resourceCulture);
            }
        }
        
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        public static string NORMAL {
            get {
                return ResourceManager.GetString("NORMAL", resourceCulture);
            }
        }
        
        public static string NOT_EFFECT {
            get {
                return ResourceManager.GetString("NOT_EFFECT", resourceCulture);
            }
        }
        
        public static string NOT_EFFECT_MESSAGE {
            get {
                return ResourceManager.GetString("NOT_EFFECT_MESSAGE", resourceCulture);
            }
        }
        
        public static string NOT_EFFECT_UNTIL {
            get {
                return ResourceManager.GetString("NOT_EFFECT_UNTIL", resourceCulture);
            }
        }
        
        public static string NOT_EXISTED_USERS_HAVE_VIRTUAL_CREDENTIAL {
            get {
                return ResourceManager.GetString("NOT_EXISTED_USERS_HAVE_VIRTUAL_CREDENTIAL", resourceCulture);
            }
        }
        
        public static string NOT_SUPPORT_APPLE_ACCESS {
            get {
                return ResourceManager.GetString("NOT_SUPPORT_APPLE_ACCESS", resourceCulture);
            }
        }
        
        public static string NOT_SUPPORT_APPLE_VAS {
            get {
                return ResourceManager.GetString("NOT_SUPPORT_APPLE_VAS", resourceCulture);
            }
        }
        
        public static string NOTIFICATION {
            get {
                return ResourceManager.GetString("NOTIFICATION", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_MANAGEMENT_TITLE {
            get {
                return ResourceManager.GetString("NOTIFICATION_MANAGEMENT_TITLE", resourceCulture);
            }
        }
        
        public static string NOTIFY_APP_KILLED {
            get {
                return ResourceManager.GetString("NOTIFY_APP_KILLED", resourceCulture);
            }
        }
        
        public static string NOTIFY_BLUETOOTH_OFF {
            get {
                return ResourceManager.GetString("NOTIFY_BLUETOOTH_OFF", resourceCulture);
            }
        }
        
        public static string NOTIFY_BLUETOOTH_ON_MESSAGE {
            get {
                return ResourceManager.GetString("NOTIFY_BLUETOOTH_ON_MESSAGE", resourceCulture);
            }
        }
        
        public static string NOTIFY_BLUETOOTH_ON_TITLE {
            get {
                return ResourceManager.GetString("NOTIFY_BLUETOOTH_ON_TITLE", resourceCulture);
            }
        }
        
        public static string NXP_MIFARE_DESFIRE_DESCRIPTION {
            get {
                return ResourceManager.GetString("NXP_MIFARE_DESFIRE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NXP_MIFARE_DESFIRE_TITLE {
            get {
                return ResourceManager.GetString("NXP_MIFARE_DESFIRE_TITLE", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OPEN_DOOR_CONFIRM_MESSAGE {
            get {
                return ResourceManager.GetString("OPEN_DOOR_CONFIRM_MESSAGE", resourceCulture);
            }
        }
        
        public static string OPEN_FROM_LINK_URL_EMPTY {
            get {
                return ResourceManager.GetString("OPEN_FROM_LINK_URL_EMPTY", resourceCulture);
            }
        }
        
        public static string OPERATION_INFORMATION {
            get {
                return ResourceManager.GetString("OPERATION_INFORMATION", resourceCulture);
            }
        }
        
        public static string ORG_NOT_SUPPORT_VIRTUAL_WALLET {
            get {
                return ResourceManager.GetString("ORG_NOT_SUPPORT_VIRTUAL_WALLET", resourceCulture);
            }
        }
        
        public static string ORIENTATION {
            get {
                return ResourceManager.GetString("ORIENTATION", resourceCulture);
            }
        }
        
        public static string OSDP_CUSTOM {
            get {
                return ResourceManager.GetString("OSDP_CUSTOM", resourceCulture);
            }
        }
        
        public static string OSDP_DATA {
            get {
                return ResourceManager.GetString("OSDP_DATA", resourceCulture);
            }
        }
        
        public static string OSDP_DATA_INVALID {
            get {
                return ResourceManager.GetString("OSDP_DATA_INVALID", resourceCulture);
            }
        }
        
        public static string OSDP_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("OSDP_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string OTP_PIN {
            get {
                return ResourceManager.GetString("OTP_PIN", resourceCulture);
            }
        }
        
        public static string OUT_OF_WORKING_TIME {
            get {
                return ResourceManager.GetString("OUT_OF_WORKING_TIME", resourceCulture);
            }
        }
        
        public static string OVERVIEW {
            get {
                return ResourceManager.GetString("OVERVIEW", resourceCulture);
            }
        }
        
        public static string PACKAGE_URL {
            get {
                return ResourceManager.GetString("PACKAGE_URL", resourceCulture);
            }
        }
        
        public static string PASS {
            get {
                return ResourceManager.GetString("PASS", resourceCulture);
            }
        }
        
        public static string PASS_AUTHENTICATION {
            get {
                return ResourceManager.GetString("PASS_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string PASS_BIO_DESCRIPTION {
            get {
                return ResourceManager.GetString("PASS_BIO_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string PASS_BIO_OPEN_DOOR {
            get {
                return ResourceManager.GetString("PASS_BIO_OPEN_DOOR", resourceCulture);
            }
        }
        
        public static string PASS_BIO_VALIDATE_DESCRIPTION {
            get {
                return ResourceManager.GetString("PASS_BIO_VALIDATE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string PASS_CHANGE {
            get {
                return ResourceManager.GetString("PASS_CHANGE", resourceCulture);
            }
        }
        
        public static string PASS_CHANGE_FAIL {
            get {
                return ResourceManager.GetString("PASS_CHANGE_FAIL", resourceCulture);
            }
        }
        
        public static string PASS_CHANGE_SUCCESS {
            get {
                return ResourceManager.GetString("PASS_CHANGE_SUCCESS", resourceCulture);
            }
        }
        
        public static string PASS_ENTER {
            get {
                return ResourceManager.GetString("PASS_ENTER", resourceCulture);
            }
        }
        
        public static string PASS_ERASE_DATA {
            get {
                return ResourceManager.GetString("PASS_ERASE_DATA", resourceCulture);
            }
        }
        
        public static string PASS_INIT_REQUIRE {
            get {
                return ResourceManager.GetString("PASS_INIT_REQUIRE", resourceCulture);
            }
        }
        
        public static string PASS_LENGTH_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("PASS_LENGTH_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string PASS_LOCK {
            get {
                return ResourceManager.GetString("PASS_LOCK", resourceCulture);
            }
        }
        
        public static string PASS_NEW {
            get {
                return ResourceManager.GetString("PASS_NEW", resourceCulture);
            }
        }
        
        public static string PASS_OLD {
            get {
                return ResourceManager.GetString("PASS_OLD", resourceCulture);
            }
        }
        
        public static string PASS_OPEN_DOOR {
            get {
                return ResourceManager.GetString("PASS_OPEN_DOOR", resourceCulture);
            }
        }
        
        public static string PASS_OPTIONS_CANCEL {
            get {
                return ResourceManager.GetString("PASS_OPTIONS_CANCEL", resourceCulture);
            }
        }
        
        public static string PASS_OPTIONS_ITEM_TEXT {
            get {
                return ResourceManager.GetString("PASS_OPTIONS_ITEM_TEXT", resourceCulture);
            }
        }
        
        public static string PASS_PLACE_FINGERPRINT {
            get {
                return ResourceManager.GetString("PASS_PLACE_FINGERPRINT", resourceCulture);
            }
        }
        
        public static string PASS_PLACE_FINGERPRINT_TIME_OUT {
            get {
                return ResourceManager.GetString("PASS_PLACE_FINGERPRINT_TIME_OUT", resourceCulture);
            }
        }
        
        public static string PASS_REPEAT {
            get {
                return ResourceManager.GetString("PASS_REPEAT", resourceCulture);
            }
        }
    }
}
