namespace com.cyrodor.Access.TranslatorUtils.Resources {
    using System;
    
    
    /// <summary>
    ///   A collection of lookup-only strings
    /// </summary>
    public partial class TranslationData {
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t send request to logout account. Please try again later..
        /// </summary>
        public static string SESSION_TERMINATE_SESSION_INTERNET_ERROR {
            get {
                return ResourceManager.GetString("SESSION_TERMINATE_SESSION_INTERNET_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sent request to logout account successfully.
        /// </summary>
        public static string SESSION_TERMINATE_SESSION_SUCCESSFUL {
            get {
                return ResourceManager.GetString("SESSION_TERMINATE_SESSION_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App-Session-ID:.
        /// </summary>
        public static string SESSION_UDID_PREFIX {
            get {
                return ResourceManager.GetString("SESSION_UDID_PREFIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting.
        /// </summary>
        public static string SETTING {
            get {
                return ResourceManager.GetString("SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Information.
        /// </summary>
        public static string SETTING_ACCOUNT_INFORMATION {
            get {
                return ResourceManager.GetString("SETTING_ACCOUNT_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Role.
        /// </summary>
        public static string SETTING_ACCOUNT_ROLE {
            get {
                return ResourceManager.GetString("SETTING_ACCOUNT_ROLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add from gallery.
        /// </summary>
        public static string SETTING_ADD_PICTURE {
            get {
                return ResourceManager.GetString("SETTING_ADD_PICTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Functions.
        /// </summary>
        public static string SETTING_ADVANCED_FUNCTIONS {
            get {
                return ResourceManager.GetString("SETTING_ADVANCED_FUNCTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advertise BLE Local Name (App Only).
        /// </summary>
        public static string SETTING_ADVERTISE_BLE_LOCAL_NAME {
            get {
                return ResourceManager.GetString("SETTING_ADVERTISE_BLE_LOCAL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyze Log File.
        /// </summary>
        public static string SETTING_ANALYZE_LOG {
            get {
                return ResourceManager.GetString("SETTING_ANALYZE_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share Log Analyze and Analyze Log File for Declined BLE statistics, etc..
        /// </summary>
        public static string SETTING_ANALYZE_LOG_SHARING {
            get {
                return ResourceManager.GetString("SETTING_ANALYZE_LOG_SHARING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App Default on Start.
        /// </summary>
        public static string SETTING_APP_DEFAULT_PAGE {
            get {
                return ResourceManager.GetString("SETTING_APP_DEFAULT_PAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leashing Power.
        /// </summary>
        public static string SETTING_APPLY_LEASHING_POWER {
            get {
                return ResourceManager.GetString("SETTING_APPLY_LEASHING_POWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Authenticate Leashing.
        /// </summary>
        public static string SETTING_AUTO_AUTH_LEASHING {
            get {
                return ResourceManager.GetString("SETTING_AUTO_AUTH_LEASHING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Authenticate Leashing &amp; Scanning..
        /// </summary>
        public static string SETTING_AUTO_AUTH_LEASHING_SCANNING {
            get {
                return ResourceManager.GetString("SETTING_AUTO_AUTH_LEASHING_SCANNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Authenticate Off.
        /// </summary>
        public static string SETTING_AUTO_AUTH_OFF {
            get {
                return ResourceManager.GetString("SETTING_AUTO_AUTH_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Authenticate Scanning.
        /// </summary>
        public static string SETTING_AUTO_AUTH_SCANNING {
            get {
                return ResourceManager.GetString("SETTING_AUTO_AUTH_SCANNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Authenticate Unknown.
        /// </summary>
        public static string SETTING_AUTO_AUTH_UNKNOW {
            get {
                return ResourceManager.GetString("SETTING_AUTO_AUTH_UNKNOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choosing options other than Off may be blocked by OS..
        /// </summary>
        public static string SETTING_AUTO_AUTH_UNKNOW_WARNING {
            get {
                return ResourceManager.GetString("SETTING_AUTO_AUTH_UNKNOW_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto start access based on location.
        /// </summary>
        public static string SETTING_AUTO_START_BASE_ON_LOCATION {
            get {
                return ResourceManager.GetString("SETTING_AUTO_START_BASE_ON_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background access feedback.
        /// </summary>
        public static string SETTING_BACKGROUND_ACCESS_FEEDBACK {
            get {
                return ResourceManager.GetString("SETTING_BACKGROUND_ACCESS_FEEDBACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buzzer.
        /// </summary>
        public static string SETTING_BACKGROUND_BUZZER {
            get {
                return ResourceManager.GetString("SETTING_BACKGROUND_BUZZER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Silent.
        /// </summary>
        public static string SETTING_BACKGROUND_SILENT {
            get {
                return ResourceManager.GetString("SETTING_BACKGROUND_SILENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vibrates.
        /// </summary>
        public static string SETTING_BACKGROUND_VIBRATES {
            get {
                return ResourceManager.GetString("SETTING_BACKGROUND_VIBRATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BLE Connection Timeout.
        /// </summary>
        public static string SETTING_BLE_CONNECTION_TIMEOUT {
            get {
                return ResourceManager.GetString("SETTING_BLE_CONNECTION_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BLE Connection Timeout (sec).
        /// </summary>
        public static string SETTING_BLE_CONNECTION_TIMEOUT_SEC {
            get {
                return ResourceManager.GetString("SETTING_BLE_CONNECTION_TIMEOUT_SEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause leashing service after 5 minutes of failed attempts on 3 different devices?.
        /// </summary>
        public static string SETTING_BLE_FAILED_ATTEMPTS {
            get {
                return ResourceManager.GetString("SETTING_BLE_FAILED_ATTEMPTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Leashing Connection (Concurrent BLE connections per leashing).
        /// </summary>
        public static string SETTING_BLE_LEASHING_MAX_CONNECTION {
            get {
                return ResourceManager.GetString("SETTING_BLE_LEASHING_MAX_CONNECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Pass.
        /// </summary>
        public static string SETTING_CHANGE_PASS {
            get {
                return ResourceManager.GetString("SETTING_CHANGE_PASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Passcode.
        /// </summary>
        public static string SETTING_CHANGE_PASSCODE {
            get {
                return ResourceManager.GetString("SETTING_CHANGE_PASSCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compatible with old sensor.
        /// </summary>
        public static string SETTING_COMPATIBLE_WITH_OLD_SENSOR {
            get {
                return ResourceManager.GetString("SETTING_COMPATIBLE_WITH_OLD_SENSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crash App (Nullpointer).
        /// </summary>
        public static string SETTING_CRASH_APP {
            get {
                return ResourceManager.GetString("SETTING_CRASH_APP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crash app is operating in the background. Keep this in mind if you attempt to use system crash options in iOS. .
        /// </summary>
        public static string SETTING_CRASH_APP_IN_BACKGROUND {
            get {
                return ResourceManager.GetString("SETTING_CRASH_APP_IN_BACKGROUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Credentials As Default Page.
        /// </summary>
        public static string SETTING_CREDENTIAL_AS_DEFAULT_PAGE {
            get {
                return ResourceManager.GetString("SETTING_CREDENTIAL_AS_DEFAULT_PAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advance Debug Log.
        /// </summary>
        public static string SETTING_DEBUG_LOG_TITLE {
            get {
                return ResourceManager.GetString("SETTING_DEBUG_LOG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clean Logs.
        /// </summary>
        public static string SETTING_DELETE_LOG_FILE_CONFIRMATION {
            get {
                return ResourceManager.GetString("SETTING_DELETE_LOG_FILE_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dev Local Push Notification.
        /// </summary>
        public static string SETTING_DEV_LOCAL_PUSH_NOTIFICATION {
            get {
                return ResourceManager.GetString("SETTING_DEV_LOCAL_PUSH_NOTIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logging.
        /// </summary>
        public static string SETTING_DEV_LOG_LEVEL {
            get {
                return ResourceManager.GetString("SETTING_DEV_LOG_LEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Host Card Emulation.
        /// </summary>
        public static string SETTING_HCE {
            get {
                return ResourceManager.GetString("SETTING_HCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanning BLE will be blocked when service is pairing..
        /// </summary>
        public static string SETTING_INSTALLER_ERROR_BLEBUSY {
            get {
                return ResourceManager.GetString("SETTING_INSTALLER_ERROR_BLEBUSY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leashing.
        /// </summary>
        public static string SETTING_LEASHING {
            get {
                return ResourceManager.GetString("SETTING_LEASHING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leashing doesn&apos;t support OnPKI service. Please create another credential and try again..
        /// </summary>
        public static string SETTING_LEASHING_ERROR_ONPKICONNECTION {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_ERROR_ONPKICONNECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only support PKI.
        /// </summary>
        public static string SETTING_LEASHING_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_NOT_SUPPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leashing Power is used for leashing devices. .
        /// </summary>
        public static string SETTING_LEASHING_POWER {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_POWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High.
        /// </summary>
        public static string SETTING_LEASHING_POWER_HIGH {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_POWER_HIGH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        public static string SETTING_LEASHING_POWER_LOW {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_POWER_LOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medium.
        /// </summary>
        public static string SETTING_LEASHING_POWER_MEDIUM {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_POWER_MEDIUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ultra Low.
        /// </summary>
        public static string SETTING_LEASHING_POWER_ULTRA_LOW {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_POWER_ULTRA_LOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leashing V3.
        /// </summary>
        public static string SETTING_LEASHING_V3 {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_V3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continued Authentication.
        /// </summary>
        public static string SETTING_LEASHING_V3_CONTINUED_AUTHENTICATION {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_V3_CONTINUED_AUTHENTICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication Range.
        /// </summary>
        public static string SETTING_LEASHING_V3_HELPER_RANGE {
            get {
                return ResourceManager.GetString("SETTING_LEASHING_V3_HELPER_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Debug.
        /// </summary>
        public static string SETTING_LOG_LEVEL_DEBUG {
            get {
                return ResourceManager.GetString("SETTING_LOG_LEVEL_DEBUG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info.
        /// </summary>
        public static string SETTING_LOG_LEVEL_INFO {
            get {
                return ResourceManager.GetString("SETTING_LOG_LEVEL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        public static string SETTING_LOG_LEVEL_OFF {
            get {
                return ResourceManager.GetString("SETTING_LOG_LEVEL_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logging.
        /// </summary>
        public static string SETTING_LOG_SHARING {
            get {
                return ResourceManager.GetString("SETTING_LOG_SHARING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level of log written to file .
        /// </summary>
        public static string SETTING_LOG_SHARING_TITLE {
            get {
                return ResourceManager.GetString("SETTING_LOG_SHARING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Multi Region.
        /// </summary>
        public static string SETTING_MULTI_REGION_ENABLE {
            get {
                return ResourceManager.GetString("SETTING_MULTI_REGION_ENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open-Auto Updates.
        /// </summary>
        public static string SETTING_OPEN_AUTO_ENABLE {
            get {
                return ResourceManager.GetString("SETTING_OPEN_AUTO_ENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some features require your passcode..
        /// </summary>
        public static string SETTING_PASSCODE_ENABLE {
            get {
                return ResourceManager.GetString("SETTING_PASSCODE_ENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No passcode set. Please set passcode..
        /// </summary>
        public static string SETTING_PASSCODE_NO_PASSCODE {
            get {
                return ResourceManager.GetString("SETTING_PASSCODE_NO_PASSCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string SETTING_PASSCODE_NONE {
            get {
                return ResourceManager.GetString("SETTING_PASSCODE_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passcode.
        /// </summary>
        public static string SETTING_PASSCODE_PASSCODE {
            get {
                return ResourceManager.GetString("SETTING_PASSCODE_PASSCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passcode Timeout.
        /// </summary>
        public static string SETTING_PASSCODE_TIMEOUT {
            get {
                return ResourceManager.GetString("SETTING_PASSCODE_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Touching.
        /// </summary>
        public static string SETTING_PASSCODE_TOUCH {
            get {
                return ResourceManager.GetString("SETTING_PASSCODE_TOUCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polling Time.
        /// </summary>
        public static string SETTING_POLLING_TIME {
            get {
                return ResourceManager.GetString("SETTING_POLLING_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power Save Mode.
        /// </summary>
        public static string SETTING_POWER_SAVE {
            get {
                return ResourceManager.GetString("SETTING_POWER_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get profile data error. Try again later..
        /// </summary>
        public static string SETTING_PROFILE_GET_ERROR {
            get {
                return ResourceManager.GetString("SETTING_PROFILE_GET_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-Open Door.
        /// </summary>
        public static string SETTING_REOPEN_DOOR {
            get {
                return ResourceManager.GetString("SETTING_REOPEN_DOOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to minute.
        /// </summary>
        public static string SETTING_REOPEN_DOOR_MINUTES_VALUE {
            get {
                return ResourceManager.GetString("SETTING_REOPEN_DOOR_MINUTES_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock after 10 minutes of continuous open..
        /// </summary>
        public static string SETTING_REOPEN_DOOR_VALUE {
            get {
                return ResourceManager.GetString("SETTING_REOPEN_DOOR_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Scanning.
        /// </summary>
        public static string SETTING_SCANNING_TITLE {
            get {
                return ResourceManager.GetString("SETTING_SCANNING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure mode.
        /// </summary>
        public static string SETTING_SECURE_MODE {
            get {
                return ResourceManager.GetString("SETTING_SECURE_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SECURITY.
        /// </summary>
        public static string SETTING_SECURITY {
            get {
                return ResourceManager.GetString("SETTING_SECURITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose from Gallery.
        /// </summary>
        public static string SETTING_SELLECT_GALLERY {
            get {
                return ResourceManager.GetString("SETTING_SELLECT_GALLERY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensitive level to auto activate passive credentials.
        /// </summary>
        public static string SETTING_SENSITIVE_LEVEL_TO_AUTO_ACTIVATE_CREDENTIAL {
            get {
                return ResourceManager.GetString("SETTING_SENSITIVE_LEVEL_TO_AUTO_ACTIVATE_CREDENTIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shake phone to access.
        /// </summary>
        public static string SETTING_SHAKE_BACKGROUND {
            get {
                return ResourceManager.GetString("SETTING_SHAKE_BACKGROUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notify when a new guest has accepted your invitation..
        /// </summary>
        public static string SETTING_SHOW_NOTIFICATION_FOR_HELPER {
            get {
                return ResourceManager.GetString("SETTING_SHOW_NOTIFICATION_FOR_HELPER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test StackTrace.
        /// </summary>
        public static string SETTING_STACKTRACE_TEST {
            get {
                return ResourceManager.GetString("SETTING_STACKTRACE_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Demo.
        /// </summary>
        public static string SETTING_SWITCH_DEMO {
            get {
                return ResourceManager.GetString("SETTING_SWITCH_DEMO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;Would you like to switch environment ?&lt;/b&gt;&lt;br&gt;&lt;br&gt;Switch to &lt;b&gt;Demo&lt;/b&gt; environment.&lt;br&gt;Admin  &lt;i&gt;&lt;b&gt;will be logouted&lt;/b&gt;&lt;/i&gt; and app will restart&lt;br&gt;(&lt;i&gt;you&apos;re free to change back to production environment later.&lt;/i&gt;).&lt;br&gt;&lt;br&gt;&lt;b&gt;Note:&lt;/b&gt; You&apos;re responsible for the consequences of changing environment such as losing sync data..
        /// </summary>
        public static string SETTING_SWITCH_DEMO_CONFIRM {
            get {
                return ResourceManager.GetString("SETTING_SWITCH_DEMO_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production.
        /// </summary>
        public static string SETTING_SWITCH_PRODUCTION {
            get {
                return ResourceManager.GetString("SETTING_SWITCH_PRODUCTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;Would you like to switch environment ?&lt;/b&gt;&lt;br&gt;&lt;br&gt;Switch to &lt;b&gt;Production&lt;/b&gt; environment.&lt;br&gt;Admin  &lt;i&gt;&lt;b&gt;will be logouted&lt;/b&gt;&lt;/i&gt; and app will restart&lt;br&gt;(&lt;i&gt;you&apos;re free to change back to demo environment later.&lt;/i&gt;).&lt;br&gt;&lt;br&gt;&lt;b&gt;Note:&lt;/b&gt; You&apos;re responsible for the consequences of changing environment such as losing sync data..
        /// </summary>
        public static string SETTING_SWITCH_PRODUCTION_CONFIRM {
            get {
                return ResourceManager.GetString("SETTING_SWITCH_PRODUCTION_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From Camera.
        /// </summary>
        public static string SETTING_TAKE_PICTURE {
            get {
                return ResourceManager.GetString("SETTING_TAKE_PICTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tap Type of Credential support:.
        /// </summary>
        public static string SETTING_TAP_IN {
            get {
                return ResourceManager.GetString("SETTING_TAP_IN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tap Type of Credential post: .
        /// </summary>
        public static string SETTING_TAP_OUT {
            get {
                return ResourceManager.GetString("SETTING_TAP_OUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 5 second.
        /// </summary>
        public static string SETTING_TIMEOUT_FIVE {
            get {
                return ResourceManager.GetString("SETTING_TIMEOUT_FIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Immediately.
        /// </summary>
        public static string SETTING_TIMEOUT_IMMEDIATELY {
            get {
                return ResourceManager.GetString("SETTING_TIMEOUT_IMMEDIATELY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10 second.
        /// </summary>
        public static string SETTING_TIMEOUT_TEN {
            get {
                return ResourceManager.GetString("SETTING_TIMEOUT_TEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 second.
        /// </summary>
        public static string SETTING_TIMEOUT_TWENTY {
            get {
                return ResourceManager.GetString("SETTING_TIMEOUT_TWENTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting.
        /// </summary>
        public static string SETTING_TITLE {
            get {
                return ResourceManager.GetString("SETTING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Touch ID.
        /// </summary>
        public static string SETTING_TOUCHID_ENABLE {
            get {
                return ResourceManager.GetString("SETTING_TOUCHID_ENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Tutorial.
        /// </summary>
        public static string SETTING_TUTORIAL_GENERAL {
            get {
                return ResourceManager.GetString("SETTING_TUTORIAL_GENERAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Installer Tutorial.
        /// </summary>
        public static string SETTING_TUTORIAL_INSTALLER {
            get {
                return ResourceManager.GetString("SETTING_TUTORIAL_INSTALLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Universal Credential.
        /// </summary>
        public static string SETTING_UNIVERSAL_CREDENTIAL_TITLE {
            get {
                return ResourceManager.GetString("SETTING_UNIVERSAL_CREDENTIAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wallet Interface.
        /// </summary>
        public static string SETTING_WALLET_INTERFACE {
            get {
                return ResourceManager.GetString("SETTING_WALLET_INTERFACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting.
        /// </summary>
        public static string SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you want to clean Advance Testing Logs?.
        /// </summary>
        public static string SHARE_ADVANCE_TESTING_LOG_FILE_CONFIRMATION {
            get {
                return ResourceManager.GetString("SHARE_ADVANCE_TESTING_LOG_FILE_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you want to clean Support Logs?.
        /// </summary>
        public static string SHARE_SUPPORT_LOG_FILE_CONFIRMATION {
            get {
                return ResourceManager.GetString("SHARE_SUPPORT_LOG_FILE_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show moving range with LED.
        /// </summary>
        public static string SHOW_MOTION_WITH_LED {
            get {
                return ResourceManager.GetString("SHOW_MOTION_WITH_LED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign In.
        /// </summary>
        public static string SIGN_IN {
            get {
                return ResourceManager.GetString("SIGN_IN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign Out.
        /// </summary>
        public static string SIGN_OUT_TEXT {
            get {
                return ResourceManager.GetString("SIGN_OUT_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I confirm that the details are correct.
        ///The questions to verify are answered with correct answers.
        ///By proceeding further, I give my consent to allow CyroDor ID App to collect the liveness data of myself..
        /// </summary>
        public static string SIGNUP_CONFIRM_DATA_DESCRIPTION {
            get {
                return ResourceManager.GetString("SIGNUP_CONFIRM_DATA_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm the data.
        /// </summary>
        public static string SIGNUP_CONFIRM_DATA_TITLE {
            get {
                return ResourceManager.GetString("SIGNUP_CONFIRM_DATA_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm password.
        /// </summary>
        public static string SIGNUP_CONFIRM_PASSWORD_HOLDER {
            get {
                return ResourceManager.GetString("SIGNUP_CONFIRM_PASSWORD_HOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to wallet.
        /// </summary>
        public static string SIGNUP_GO_TO_WALLET {
            get {
                return ResourceManager.GetString("SIGNUP_GO_TO_WALLET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a password.
        /// </summary>
        public static string SIGNUP_PASSWORD_HOLDER {
            get {
                return ResourceManager.GetString("SIGNUP_PASSWORD_HOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Person Details.
        /// </summary>
        public static string SIGNUP_PERSON_DETAILS {
            get {
                return ResourceManager.GetString("SIGNUP_PERSON_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register.
        /// </summary>
        public static string SIGNUP_REGISTER_BUTTON {
            get {
                return ResourceManager.GetString("SIGNUP_REGISTER_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set your passkey.
        /// </summary>
        public static string SIGNUP_SET_PASSWORD {
            get {
                return ResourceManager.GetString("SIGNUP_SET_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This password is used to secure your account..
        /// </summary>
        public static string SIGNUP_SET_PASSWORD_DESCRIPTION {
            get {
                return ResourceManager.GetString("SIGNUP_SET_PASSWORD_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DoorID.
        /// </summary>
        public static string SIMULATOR_DOOR_CREATE {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t create DoorID, right now. Please try again later..
        /// </summary>
        public static string SIMULATOR_DOOR_INIT_FAIL {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_INIT_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TryAgain.
        /// </summary>
        public static string SIMULATOR_DOOR_INIT_RETRY {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_INIT_RETRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UUID Major:.
        /// </summary>
        public static string SIMULATOR_DOOR_MAJOR {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_MAJOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UUID Minor:.
        /// </summary>
        public static string SIMULATOR_DOOR_MINOR {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_MINOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name:.
        /// </summary>
        public static string SIMULATOR_DOOR_NAME {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RSSI:.
        /// </summary>
        public static string SIMULATOR_DOOR_RSSI {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_RSSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UNIDENTIFIER:.
        /// </summary>
        public static string SIMULATOR_DOOR_UNIDENTIFIER {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_UNIDENTIFIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UUID:.
        /// </summary>
        public static string SIMULATOR_DOOR_UUID {
            get {
                return ResourceManager.GetString("SIMULATOR_DOOR_UUID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware Version.
        /// </summary>
        public static string SIO_FIRMARE_ID {
            get {
                return ResourceManager.GetString("SIO_FIRMARE_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string SIO_INFORMATION {
            get {
                return ResourceManager.GetString("SIO_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        public static string SIO_SERIAL {
            get {
                return ResourceManager.GetString("SIO_SERIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string SIO_VERSION {
            get {
                return ResourceManager.GetString("SIO_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific Time.
        /// </summary>
        public static string SPECIFIC_TIME_TEXT {
            get {
                return ResourceManager.GetString("SPECIFIC_TIME_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Leashing.
        /// </summary>
        public static string START_LEASHING {
            get {
                return ResourceManager.GetString("START_LEASHING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to STM Chip Type.
        /// </summary>
        public static string STM_CHIPTYPE {
            get {
                return ResourceManager.GetString("STM_CHIPTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to STM Firmware.
        /// </summary>
        public static string STM_FIRMWARE {
            get {
                return ResourceManager.GetString("STM_FIRMWARE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successed.
        /// </summary>
        public static string SUCCESS {
            get {
                return ResourceManager.GetString("SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support Email Request.
        /// </summary>
        public static string SUPPORT_EMAIL_SUBJECT {
            get {
                return ResourceManager.GetString("SUPPORT_EMAIL_SUBJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SWDK Version.
        /// </summary>
        public static string SWDK_VERSION_TITLE {
            get {
                return ResourceManager.GetString("SWDK_VERSION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swipe to learn more.
        /// </summary>
        public static string SWIPE_TO_LEARN_MORE {
            get {
                return ResourceManager.GetString("SWIPE_TO_LEARN_MORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch to Leashing.
        /// </summary>
        public static string SWITCH_TO_LEASHING {
            get {
                return ResourceManager.GetString("SWITCH_TO_LEASHING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync Config.
        /// </summary>
        public static string SYNC_CONFIG {
            get {
                return ResourceManager.GetString("SYNC_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t process Credential Sync..
        /// </summary>
        public static string SYNC_CREDENTIAL_DATA_ERROR {
            get {
                return ResourceManager.GetString("SYNC_CREDENTIAL_DATA_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synced Log.
        /// </summary>
        public static string SYNCED_EVENT_LOG_TEXT {
            get {
                return ResourceManager.GetString("SYNCED_EVENT_LOG_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syncing....
        /// </summary>
        public static string SYNCING {
            get {
                return ResourceManager.GetString("SYNCING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD.
        /// </summary>
        public static string TBD {
            get {
                return ResourceManager.GetString("TBD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to |DATE|         |MAJ|MIN|RSSI|TYPE|EVENT|.
        /// </summary>
        public static string TEMPLATE_HEADER {
            get {
                return ResourceManager.GetString("TEMPLATE_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms of Use.
        /// </summary>
        public static string TERMS_OF_USE {
            get {
                return ResourceManager.GetString("TERMS_OF_USE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This software includes the work that is distributed in the Apache License 2.0.
        ///This product includes software developed by the OpenSSL Project for use in the OpenSSL Toolkit (http://www.openssl.org/).
        ///This product includes IJG&apos;s JPEG library..
        /// </summary>
        public static string THIRD_PARTY_DESCRIPTION {
            get {
                return ResourceManager.GetString("THIRD_PARTY_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third Party License.
        /// </summary>
        public static string THIRD_PARTY_LICENSE {
            get {
                return ResourceManager.GetString("THIRD_PARTY_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Version 2.0, January 2004).
        /// </summary>
        public static string THIRD_PARTY_LICENSE_TYPE {
            get {
                return ResourceManager.GetString("THIRD_PARTY_LICENSE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the third party license page address.
        /// </summary>
        public static string THIRD_PARTY_LICENSE_URL {
            get {
                return ResourceManager.GetString("THIRD_PARTY_LICENSE_URL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Month.
        /// </summary>
        public static string THIS_MONTH_TEXT {
            get {
                return ResourceManager.GetString("THIS_MONTH_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Week.
        /// </summary>
        public static string THIS_WEEK_TEXT {
            get {
                return ResourceManager.GetString("THIS_WEEK_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Range invalid.
        /// </summary>
        public static string TIME_RANGE_INVALID {
            get {
                return ResourceManager.GetString("TIME_RANGE_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TLS mutual authentication.
        /// </summary>
        public static string TLS_MUTUAL_AUTHENTICATION {
            get {
                return ResourceManager.GetString("TLS_MUTUAL_AUTHENTICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string TODAY_TEXT {
            get {
                return ResourceManager.GetString("TODAY_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Touch mode.
        /// </summary>
        public static string TOUCH_MODE {
            get {
                return ResourceManager.GetString("TOUCH_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Touch range.
        /// </summary>
        public static string TOUCH_RANGE {
            get {
                return ResourceManager.GetString("TOUCH_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transport Channel.
        /// </summary>
        public static string TRANSPORT_CHANNELS_TITLE {
            get {
                return ResourceManager.GetString("TRANSPORT_CHANNELS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception occurred, please retry..
        /// </summary>
        public static string TRANSPORT_EXCEPTION {
            get {
                return ResourceManager.GetString("TRANSPORT_EXCEPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try Again.
        /// </summary>
        public static string TRY_AGAIN {
            get {
                return ResourceManager.GetString("TRY_AGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try to login Google again.
        /// </summary>
        public static string TRY_LOGIN_GOOGLE_AGAIN {
            get {
                return ResourceManager.GetString("TRY_LOGIN_GOOGLE_AGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tutorial.
        /// </summary>
        public static string TUTORIAL {
            get {
                return ResourceManager.GetString("TUTORIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        public static string TUTORIAL_FINISH {
            get {
                return ResourceManager.GetString("TUTORIAL_FINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help?.
        /// </summary>
        public static string TUTORIAL_HELP {
            get {
                return ResourceManager.GetString("TUTORIAL_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip.
        /// </summary>
        public static string TUTORIAL_SKIP {
            get {
                return ResourceManager.GetString("TUTORIAL_SKIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create credentials and yourself as a credential holder..
        /// </summary>
        public static string TUTORIAL_STEP_1 {
            get {
                return ResourceManager.GetString("TUTORIAL_STEP_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enroll.
        /// </summary>
        public static string TUTORIAL_STEP_1_TITLE {
            get {
                return ResourceManager.GetString("TUTORIAL_STEP_1_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transfer access rights to any person without deleting your own..
        /// </summary>
        public static string TUTORIAL_STEP_2 {
            get {
                return ResourceManager.GetString("TUTORIAL_STEP_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transfer.
        /// </summary>
        public static string TUTORIAL_STEP_2_TITLE {
            get {
                return ResourceManager.GetString("TUTORIAL_STEP_2_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Give temporary access rights to guests with limit time..
        /// </summary>
        public static string TUTORIAL_STEP_3 {
            get {
                return ResourceManager.GetString("TUTORIAL_STEP_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lean.
        /// </summary>
        public static string TUTORIAL_STEP_3_TITLE {
            get {
                return ResourceManager.GetString("TUTORIAL_STEP_3_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type your CLI Command....
        /// </summary>
        public static string TYPE_CLI_COMMAND {
            get {
                return ResourceManager.GetString("TYPE_CLI_COMMAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose one of Credential.
        /// </summary>
        public static string UMP_CHOOSE {
            get {
                return ResourceManager.GetString("UMP_CHOOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string UMP_NAME {
            get {
                return ResourceManager.GetString("UMP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set a name for your Universal Mobile Credential so you can find it later..
        /// </summary>
        public static string UMP_NAME_DESC {
            get {
                return ResourceManager.GetString("UMP_NAME_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please fill in a Name.
        /// </summary>
        public static string UMP_NAME_EMPTY {
            get {
                return ResourceManager.GetString("UMP_NAME_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit.
        /// </summary>
        public static string UMP_SUBMIT {
            get {
                return ResourceManager.GetString("UMP_SUBMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Universal Mobile Credential.
        /// </summary>
        public static string UMP_TITLE {
            get {
                return ResourceManager.GetString("UMP_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Universal Credential Information.
        /// </summary>
        public static string UNIVERSAL_CREDENTIAL_INFORMATION {
            get {
                return ResourceManager.GetString("UNIVERSAL_CREDENTIAL_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string UNKNOW {
            get {
                return ResourceManager.GetString("UNKNOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update STM Firmware.
        /// </summary>
        public static string UPDATE_FIRMWARE {
            get {
                return ResourceManager.GetString("UPDATE_FIRMWARE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update OSDP.
        /// </summary>
        public static string UPDATE_OSDP {
            get {
                return ResourceManager.GetString("UPDATE_OSDP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updated Account Information.
        /// </summary>
        public static string UPDATED_ACCOUNT_INFORMATION {
            get {
                return ResourceManager.GetString("UPDATED_ACCOUNT_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating....
        /// </summary>
        public static string UPDATING {
            get {
                return ResourceManager.GetString("UPDATING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating Avatar....
        /// </summary>
        public static string UPDATING_AVATAR {
            get {
                return ResourceManager.GetString("UPDATING_AVATAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating LED....
        /// </summary>
        public static string UPDATING_LED {
            get {
                return ResourceManager.GetString("UPDATING_LED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Each card face has a specific orientation within a template. For proper printing, the image must be oriented correctly. Use 180° button to rotate..
        /// </summary>
        public static string UPLOAD_CARD_IMAGE_DESC {
            get {
                return ResourceManager.GetString("UPLOAD_CARD_IMAGE_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t upload card image right now. Please try again later..
        /// </summary>
        public static string UPLOAD_CARD_IMAGE_FAILED {
            get {
                return ResourceManager.GetString("UPLOAD_CARD_IMAGE_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image on phone and image on mobile wallet is different. Do you want to refresh image on phone and try to show credential again?.
        /// </summary>
        public static string UPLOAD_CARD_IMAGE_NOT_MATCH {
            get {
                return ResourceManager.GetString("UPLOAD_CARD_IMAGE_NOT_MATCH", resourceCulture);
            }
        }
    }
}
