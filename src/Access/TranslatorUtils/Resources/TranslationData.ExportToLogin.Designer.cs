namespace com.cyrodor.Access.TranslatorUtils.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class TranslationData {

        /// <summary>
        ///   Looks up a localized string similar to Credential exported to Apple Wallet Successfully.
        /// </summary>
        public static string EXPORT_CREDENTIAL_TO_APPLE_WALLET_SUCCESSFUL {
            get {
                return ResourceManager.GetString("EXPORT_CREDENTIAL_TO_APPLE_WALLET_SUCCESSFUL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are you sure want to export to Apple Wallet?.
        /// </summary>
        public static string EXPORT_VAS_CONFIRMATION {
            get {
                return ResourceManager.GetString("EXPORT_VAS_CONFIRMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extended PelriRio.
        /// </summary>
        public static string EXTENDED_PELRIRIO {
            get {
                return ResourceManager.GetString("EXTENDED_PELRIRIO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to FACTORY_KEY_PROCESS.
        /// </summary>
        public static string FACTORY_KEY_PROCESS {
            get {
                return ResourceManager.GetString("FACTORY_KEY_PROCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Factory Reset.
        /// </summary>
        public static string FACTORY_RESET {
            get {
                return ResourceManager.GetString("FACTORY_RESET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Factory Reset Error.
        /// </summary>
        public static string FACTORY_RESET_ERROR {
            get {
                return ResourceManager.GetString("FACTORY_RESET_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Factory Reset Successfully.
        /// </summary>
        public static string FACTORY_RESET_SUCCESSFUL {
            get {
                return ResourceManager.GetString("FACTORY_RESET_SUCCESSFUL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to FACTORY_RESET.
        /// </summary>
        public static string FACTORY_RESET_TITLE {
            get {
                return ResourceManager.GetString("FACTORY_RESET_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to FastSCP Public Key is {0} vs Requested public key is {1}..
        /// </summary>
        public static string FASTSCP_PUBLIC_KEY_EMPTY {
            get {
                return ResourceManager.GetString("FASTSCP_PUBLIC_KEY_EMPTY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fetch Error.
        /// </summary>
        public static string FETCH_ERROR {
            get {
                return ResourceManager.GetString("FETCH_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fetch Pelririo Program Time.
        /// </summary>
        public static string FETCH_PELRIRIO_PROGRAM_TIME {
            get {
                return ResourceManager.GetString("FETCH_PELRIRIO_PROGRAM_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Getting from server.
        /// </summary>
        public static string FETCH_SENSOR_FROM_SERVER {
            get {
                return ResourceManager.GetString("FETCH_SENSOR_FROM_SERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Getting user profile from Server.
        /// </summary>
        public static string FETCH_USER_FROM_SERVER {
            get {
                return ResourceManager.GetString("FETCH_USER_FROM_SERVER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to FETCH_READERS.
        /// </summary>
        public static string FETCHING_READERS {
            get {
                return ResourceManager.GetString("FETCHING_READERS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to FILTER_SEARCH_TEXT.
        /// </summary>
        public static string FILTER_SEARCH_TEXT {
            get {
                return ResourceManager.GetString("FILTER_SEARCH_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active.
        /// </summary>
        public static string FILTER_SENSOR_ACTIVE {
            get {
                return ResourceManager.GetString("FILTER_SENSOR_ACTIVE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Non-Personalized.
        /// </summary>
        public static string FILTER_SENSOR_CONFIGURE_STATE_NON_PERSONALIZED {
            get {
                return ResourceManager.GetString("FILTER_SENSOR_CONFIGURE_STATE_NON_PERSONALIZED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string FILTER_SENSOR_CONFIGURE_STATE_PERSONALIZED {
            get {
                return ResourceManager.GetString("FILTER_SENSOR_CONFIGURE_STATE_PERSONALIZED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RSSI.
        /// </summary>
        public static string FILTER_SENSOR_RSSI {
            get {
                return ResourceManager.GetString("FILTER_SENSOR_RSSI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finishing Up.
        /// </summary>
        public static string FINISHING_UP {
            get {
                return ResourceManager.GetString("FINISHING_UP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Turn off the Authentication.
        /// </summary>
        public static string FIRMWARE_TURN_OFF_AUTHENTICATION {
            get {
                return ResourceManager.GetString("FIRMWARE_TURN_OFF_AUTHENTICATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flash Encrypt.
        /// </summary>
        public static string FLASH_ENCRYPT {
            get {
                return ResourceManager.GetString("FLASH_ENCRYPT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Virtual Access Sensor Confirmation.
        /// </summary>
        public static string FW_CONFIRM {
            get {
                return ResourceManager.GetString("FW_CONFIRM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware Download Error.
        /// </summary>
        public static string FW_DOWNLOAD_ERROR {
            get {
                return ResourceManager.GetString("FW_DOWNLOAD_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to FW_ERROR.
        /// </summary>
        public static string FW_ERROR {
            get {
                return ResourceManager.GetString("FW_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware file is invalid.
        /// </summary>
        public static string FW_ERROR_FILE_INVALID {
            get {
                return ResourceManager.GetString("FW_ERROR_FILE_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Download Error You are currently offline.
        /// </summary>
        public static string FW_ERROR_OFFLINE_MODE {
            get {
                return ResourceManager.GetString("FW_ERROR_OFFLINE_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware upgrade is aborted: CRC on device is not valid!.
        /// </summary>
        public static string FW_ERROR_REMOTE_CRC {
            get {
                return ResourceManager.GetString("FW_ERROR_REMOTE_CRC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device committing timeout..
        /// </summary>
        public static string FW_ERROR_TIMEOUT {
            get {
                return ResourceManager.GetString("FW_ERROR_TIMEOUT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device firmware upgrade error..
        /// </summary>
        public static string FW_ERROR_UPGRADE {
            get {
                return ResourceManager.GetString("FW_ERROR_UPGRADE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zip file is not found..
        /// </summary>
        public static string FW_ERROR_ZIP_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("FW_ERROR_ZIP_FILE_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manifest is invalid..
        /// </summary>
        public static string FW_ERROR_ZIP_INVALID_MANIFEST {
            get {
                return ResourceManager.GetString("FW_ERROR_ZIP_INVALID_MANIFEST", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manifest is not found..
        /// </summary>
        public static string FW_ERROR_ZIP_NO_MANIFEST {
            get {
                return ResourceManager.GetString("FW_ERROR_ZIP_NO_MANIFEST", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TYPE not found in manifest..
        /// </summary>
        public static string FW_ERROR_ZIP_TYPE_NOT_FOUND {
            get {
                return ResourceManager.GetString("FW_ERROR_ZIP_TYPE_NOT_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to For the latest updates.
        /// </summary>
        public static string FW_REFRESH {
            get {
                return ResourceManager.GetString("FW_REFRESH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visit to CyroDor Access Firmware.
        /// </summary>
        public static string FW_STACK_HEADER {
            get {
                return ResourceManager.GetString("FW_STACK_HEADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process Aborted.
        /// </summary>
        public static string FW_STATE_ABORTED {
            get {
                return ResourceManager.GetString("FW_STATE_ABORTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checking Sensor Firmware version.
        /// </summary>
        public static string FW_STATE_CHECKING_HARDWARE {
            get {
                return ResourceManager.GetString("FW_STATE_CHECKING_HARDWARE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware upgrade Completed..
        /// </summary>
        public static string FW_STATE_COMPLETED {
            get {
                return ResourceManager.GetString("FW_STATE_COMPLETED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting to the device.
        /// </summary>
        public static string FW_STATE_CONNECTING {
            get {
                return ResourceManager.GetString("FW_STATE_CONNECTING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device found. Entering DFU Mode.
        /// </summary>
        public static string FW_STATE_DFU_MODE {
            get {
                return ResourceManager.GetString("FW_STATE_DFU_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnecting from the device.
        /// </summary>
        public static string FW_STATE_DISCONNECTING {
            get {
                return ResourceManager.GetString("FW_STATE_DISCONNECTING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware Downloading.
        /// </summary>
        public static string FW_STATE_DOWNLOADING {
            get {
                return ResourceManager.GetString("FW_STATE_DOWNLOADING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to update Device firmware. Please restart your device and contact support. Press home button to complete the update process..
        /// </summary>
        public static string FW_STATE_FAILED {
            get {
                return ResourceManager.GetString("FW_STATE_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This hardware is not compatible with current version Device firmware..
        /// </summary>
        public static string FW_STATE_HARDWARE_UNCOMPATIBLE {
            get {
                return ResourceManager.GetString("FW_STATE_HARDWARE_UNCOMPATIBLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have the latest version.
        /// </summary>
        public static string FW_STATE_SAME_VERSION_WITH_SENSOR {
            get {
                return ResourceManager.GetString("FW_STATE_SAME_VERSION_WITH_SENSOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Starting Upgrading Firmware.
        /// </summary>
        public static string FW_STATE_STARTING {
            get {
                return ResourceManager.GetString("FW_STATE_STARTING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Does the new firmware is installed Correctly?.
        /// </summary>
        public static string FW_STATE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("FW_STATE_SUCCESSFUL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware image Uploading.
        /// </summary>
        public static string FW_STATE_UPLOADING {
            get {
                return ResourceManager.GetString("FW_STATE_UPLOADING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Validating Firmware version.
        /// </summary>
        public static string FW_STATE_VALIDATING {
            get {
                return ResourceManager.GetString("FW_STATE_VALIDATING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get bit transformation.
        /// </summary>
        public static string GET_BIT_TRANSFORMATION {
            get {
                return ResourceManager.GetString("GET_BIT_TRANSFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get Sensor Current Reader Configuration.
        /// </summary>
        public static string GET_CURRENT_CONFIGURATION {
            get {
                return ResourceManager.GetString("GET_CURRENT_CONFIGURATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get Sensor Developer Reader Configuration.
        /// </summary>
        public static string GET_DEV_CONFIGURATION {
            get {
                return ResourceManager.GetString("GET_DEV_CONFIGURATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get Sensor Hardware Information.
        /// </summary>
        public static string GET_HARDWARE_INFOS {
            get {
                return ResourceManager.GetString("GET_HARDWARE_INFOS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get OSDP Information.
        /// </summary>
        public static string GET_OSDP_INFORMATION {
            get {
                return ResourceManager.GetString("GET_OSDP_INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get SAM Detail.
        /// </summary>
        public static string GET_SAM_DETAIL {
            get {
                return ResourceManager.GetString("GET_SAM_DETAIL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get Sensor Operation Information.
        /// </summary>
        public static string GET_SENSOR_OPERATION_INFORMATION {
            get {
                return ResourceManager.GetString("GET_SENSOR_OPERATION_INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get Sensor Version.
        /// </summary>
        public static string GET_SENSOR_VERSION {
            get {
                return ResourceManager.GetString("GET_SENSOR_VERSION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get Started.
        /// </summary>
        public static string GET_STARTED {
            get {
                return ResourceManager.GetString("GET_STARTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get Supported Credentials/Tags.
        /// </summary>
        public static string GET_SUPPORT_TAGS {
            get {
                return ResourceManager.GetString("GET_SUPPORT_TAGS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Get WiFi Information.
        /// </summary>
        public static string GET_WIFI_INFO {
            get {
                return ResourceManager.GetString("GET_WIFI_INFO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Getting Key Information from the server.
        /// </summary>
        public static string GETTING_KEY {
            get {
                return ResourceManager.GetString("GETTING_KEY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Global Transport Key Programmed.
        /// </summary>
        public static string GLOBAL_TRANSPORT_KEY_PROGRAMMED {
            get {
                return ResourceManager.GetString("GLOBAL_TRANSPORT_KEY_PROGRAMMED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go.
        /// </summary>
        public static string GO {
            get {
                return ResourceManager.GetString("GO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go to setting and set app permission.
        /// </summary>
        public static string GO_SETTING {
            get {
                return ResourceManager.GetString("GO_SETTING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Got It.
        /// </summary>
        public static string GOT_IT {
            get {
                return ResourceManager.GetString("GOT_IT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Greate!.
        /// </summary>
        public static string GREATE {
            get {
                return ResourceManager.GetString("GREATE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Have problems signing in?.
        /// </summary>
        public static string HAVE_PROBLEMS_SIGNING_IN {
            get {
                return ResourceManager.GetString("HAVE_PROBLEMS_SIGNING_IN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Health Check Information.
        /// </summary>
        public static string HEALTH_CHECK_INFORMATION {
            get {
                return ResourceManager.GetString("HEALTH_CHECK_INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bootloader.
        /// </summary>
        public static string HELPER_BOOTLOADER {
            get {
                return ResourceManager.GetString("HELPER_BOOTLOADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware.
        /// </summary>
        public static string HELPER_FW {
            get {
                return ResourceManager.GetString("HELPER_FW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Temperature.
        /// </summary>
        public static string HEPLER_TEMPERATURE {
            get {
                return ResourceManager.GetString("HEPLER_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HiD iClass.
        /// </summary>
        public static string HID_ICLASS {
            get {
                return ResourceManager.GetString("HID_ICLASS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Support Wiegand, OSDP, RS485.
        /// </summary>
        public static string HID_ICLASS_DESCRIPTION {
            get {
                return ResourceManager.GetString("HID_ICLASS_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HiD Reader Information.
        /// </summary>
        public static string HID_READER_INFORMATION {
            get {
                return ResourceManager.GetString("HID_READER_INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to High.
        /// </summary>
        public static string HIGH {
            get {
                return ResourceManager.GetString("HIGH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to High To Low.
        /// </summary>
        public static string HIGH_TO_LOW {
            get {
                return ResourceManager.GetString("HIGH_TO_LOW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logout.
        /// </summary>
        public static string HOME_LOGOUT {
            get {
                return ResourceManager.GetString("HOME_LOGOUT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logout Fail.
        /// </summary>
        public static string HOME_LOGOUT_ERROR {
            get {
                return ResourceManager.GetString("HOME_LOGOUT_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logout Success.
        /// </summary>
        public static string HOME_LOGOUT_SUCCESS {
            get {
                return ResourceManager.GetString("HOME_LOGOUT_SUCCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Floors.
        /// </summary>
        public static string HOME_MAP_FLOOR {
            get {
                return ResourceManager.GetString("HOME_MAP_FLOOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Floor in this Building.
        /// </summary>
        public static string HOME_MAP_FLOOR_NONE {
            get {
                return ResourceManager.GetString("HOME_MAP_FLOOR_NONE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Map Found.
        /// </summary>
        public static string HOME_MAP_INFO_BUILDINGMAP {
            get {
                return ResourceManager.GetString("HOME_MAP_INFO_BUILDINGMAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Map Found.
        /// </summary>
        public static string HOME_MAP_INFO_MAP {
            get {
                return ResourceManager.GetString("HOME_MAP_INFO_MAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hide/Show Sensors with Access.
        /// </summary>
        public static string HOME_MAP_INFO_SHOWACCESS {
            get {
                return ResourceManager.GetString("HOME_MAP_INFO_SHOWACCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Show All Sensors.
        /// </summary>
        public static string HOME_MAP_INFO_SHOWALL {
            get {
                return ResourceManager.GetString("HOME_MAP_INFO_SHOWALL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Map Information.
        /// </summary>
        public static string HOME_MAP_INFO_TITLE {
            get {
                return ResourceManager.GetString("HOME_MAP_INFO_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Map Found.
        /// </summary>
        public static string HOME_NO_MAP_FOUND {
            get {
                return ResourceManager.GetString("HOME_NO_MAP_FOUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh Sensors.
        /// </summary>
        public static string HOME_REFRESH {
            get {
                return ResourceManager.GetString("HOME_REFRESH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh Sensors Success.
        /// </summary>
        public static string HOME_REFRESH_SUCCESS {
            get {
                return ResourceManager.GetString("HOME_REFRESH_SUCCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Company Fail.
        /// </summary>
        public static string HOME_SELECT_ERROR {
            get {
                return ResourceManager.GetString("HOME_SELECT_ERROR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configure Pelririo Sensor.
        /// </summary>
        public static string HOME_SENSOR_HEADER {
            get {
                return ResourceManager.GetString("HOME_SENSOR_HEADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to House Key Programmed.
        /// </summary>
        public static string HOUSE_KEY_PROGRAMMED {
            get {
                return ResourceManager.GetString("HOUSE_KEY_PROGRAMMED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to I Agree.
        /// </summary>
        public static string I_AGREE {
            get {
                return ResourceManager.GetString("I_AGREE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to I did not receive a verification code.
        /// </summary>
        public static string I_DID_NOT_RECEIVE_A_CODE {
            get {
                return ResourceManager.GetString("I_DID_NOT_RECEIVE_A_CODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Info.
        /// </summary>
        public static string INFO {
            get {
                return ResourceManager.GetString("INFO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string INFORMATION {
            get {
                return ResourceManager.GetString("INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inject Key Process.
        /// </summary>
        public static string INJECT_KEY_PROCESS {
            get {
                return ResourceManager.GetString("INJECT_KEY_PROCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inject Key Successfully.
        /// </summary>
        public static string INJECT_KEY_SUCCESS {
            get {
                return ResourceManager.GetString("INJECT_KEY_SUCCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Account has been deleted.
        /// </summary>
        public static string INPUT_LINE_1 {
            get {
                return ResourceManager.GetString("INPUT_LINE_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Account has been locked for another 1 hour.
        /// </summary>
        public static string INPUT_LINE_3 {
            get {
                return ResourceManager.GetString("INPUT_LINE_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Internal Core Version.
        /// </summary>
        public static string INTERNAL_CORE_VERSION_TITLE {
            get {
                return ResourceManager.GetString("INTERNAL_CORE_VERSION_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Introduce the 6-digit code that we have sent to.
        /// </summary>
        public static string INTRODUCE_THE_DIGIT_CODE_THAT_WE_HAVE_SENT_TO {
            get {
                return ResourceManager.GetString("INTRODUCE_THE_DIGIT_CODE_THAT_WE_HAVE_SENT_TO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This invitation not available, please contact to your administrator.
        /// </summary>
        public static string INVIATION_ACCEPT_FAILED {
            get {
                return ResourceManager.GetString("INVIATION_ACCEPT_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This invitation not available, please contact to your administrator.
        /// </summary>
        public static string INVIATION_REJECT_FAILED {
            get {
                return ResourceManager.GetString("INVIATION_REJECT_FAILED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IP Address.
        /// </summary>
        public static string IP_ADDRESS {
            get {
                return ResourceManager.GetString("IP_ADDRESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IP v6 Address.
        /// </summary>
        public static string IP_V6_ADDRESS {
            get {
                return ResourceManager.GetString("IP_V6_ADDRESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IP v6 Address Local.
        /// </summary>
        public static string IP_V6_ADDRESS_LOCAL {
            get {
                return ResourceManager.GetString("IP_V6_ADDRESS_LOCAL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CyroDor Access will not to protect against this device&apos;s custom security configuration..
        /// </summary>
        public static string JAILBROKEN_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("JAILBROKEN_ERROR_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security Exception!.
        /// </summary>
        public static string JAILBROKEN_ERROR_TITLE {
            get {
                return ResourceManager.GetString("JAILBROKEN_ERROR_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Key Program Information.
        /// </summary>
        public static string KEY_PROGRAM_INFORMATION {
            get {
                return ResourceManager.GetString("KEY_PROGRAM_INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Key Programmed Time.
        /// </summary>
        public static string KEY_PROGRAMMED_TIME {
            get {
                return ResourceManager.GetString("KEY_PROGRAMMED_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bootloader.
        /// </summary>
        public static string KEYPAD_BOOTLOADER {
            get {
                return ResourceManager.GetString("KEYPAD_BOOTLOADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware.
        /// </summary>
        public static string KEYPAD_FW {
            get {
                return ResourceManager.GetString("KEYPAD_FW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Keypad.
        /// </summary>
        public static string KEYPAD_SECTION_TITLE {
            get {
                return ResourceManager.GetString("KEYPAD_SECTION_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Temperature.
        /// </summary>
        public static string KEYPAD_TEMPERATURE {
            get {
                return ResourceManager.GetString("KEYPAD_TEMPERATURE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Landscape Left.
        /// </summary>
        public static string LANDSCAPSE_LEFT {
            get {
                return ResourceManager.GetString("LANDSCAPSE_LEFT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Landscape Right.
        /// </summary>
        public static string LANDSCAPSE_RIGHT {
            get {
                return ResourceManager.GetString("LANDSCAPSE_RIGHT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Login.
        /// </summary>
        public static string LAST_LOGIN_TEXT {
            get {
                return ResourceManager.GetString("LAST_LOGIN_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Month.
        /// </summary>
        public static string LAST_MONTH_TEXT {
            get {
                return ResourceManager.GetString("LAST_MONTH_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Week.
        /// </summary>
        public static string LAST_WEEK_TEXT {
            get {
                return ResourceManager.GetString("LAST_WEEK_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Later.
        /// </summary>
        public static string LATER {
            get {
                return ResourceManager.GetString("LATER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Leashing V3 Action.
        /// </summary>
        public static string LEASHING_V3_CONFIRM {
            get {
                return ResourceManager.GetString("LEASHING_V3_CONFIRM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Leashing V3 Interval:.
        /// </summary>
        public static string LEASHING_V3_INTERVAL {
            get {
                return ResourceManager.GetString("LEASHING_V3_INTERVAL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Left To Right.
        /// </summary>
        public static string LEFT_TO_RIGHT {
            get {
                return ResourceManager.GetString("LEFT_TO_RIGHT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You should accept to the License Agreement to continue.
        /// </summary>
        public static string LICENSE_ACCEPT_REQUIRE {
            get {
                return ResourceManager.GetString("LICENSE_ACCEPT_REQUIRE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License Agreement.
        /// </summary>
        public static string LICENSE_AGREEMENT {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Credential are not valid.\n{0}.
        /// </summary>
        public static string LICENSE_APPLE_WALLET_INVALID {
            get {
                return ResourceManager.GetString("LICENSE_APPLE_WALLET_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License is declined.
        /// </summary>
        public static string LICENSE_DECLINED_STATUS {
            get {
                return ResourceManager.GetString("LICENSE_DECLINED_STATUS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License not available.
        /// </summary>
        public static string LICENSE_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("LICENSE_NOT_AVAILABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License agreement is pending activation.
        /// </summary>
        public static string LICENSE_PENDING_STATUS {
            get {
                return ResourceManager.GetString("LICENSE_PENDING_STATUS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lidar field setting may differ per vehicle height, bay dividers, doorway contraction, and other factors. Following the installation manual will prevent incorrect detection..
        /// </summary>
        public static string LIDAR_CONFIGURATION {
            get {
                return ResourceManager.GetString("LIDAR_CONFIGURATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LiDaR Information.
        /// </summary>
        public static string LIDAR_INFORMATION {
            get {
                return ResourceManager.GetString("LIDAR_INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lidar Mode.
        /// </summary>
        public static string LIDAR_MODE {
            get {
                return ResourceManager.GetString("LIDAR_MODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This is Lidar Sensor Version 1.x.x\nThe Sensor does not have Lidar Mode.
        /// </summary>
        public static string LIDAR_MODE_INVALID {
            get {
                return ResourceManager.GetString("LIDAR_MODE_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to If you can&apos;t find the sensors in the list below Configure Sensor, please try tap Refresh Sensors..
        /// </summary>
        public static string LIST_SENSOR_HEADER {
            get {
                return ResourceManager.GetString("LIST_SENSOR_HEADER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sensor List.
        /// </summary>
        public static string LIST_SENSOR_TITLE {
            get {
                return ResourceManager.GetString("LIST_SENSOR_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading ....
        /// </summary>
        public static string LOADING {
            get {
                return ResourceManager.GetString("LOADING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Credentials.
        /// </summary>
        public static string LOADING_CREDENTIALS {
            get {
                return ResourceManager.GetString("LOADING_CREDENTIALS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Data.
        /// </summary>
        public static string LOADING_DATA {
            get {
                return ResourceManager.GetString("LOADING_DATA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Map.
        /// </summary>
        public static string LOADING_MAP {
            get {
                return ResourceManager.GetString("LOADING_MAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LOADING_WIFI_PROFILES.
        /// </summary>
        public static string LOADING_WIFI_PROFILES {
            get {
                return ResourceManager.GetString("LOADING_WIFI_PROFILES", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Local Console ENABLED.
        /// </summary>
        public static string LOCAL_CONSOLE_ENABLED {
            get {
                return ResourceManager.GetString("LOCAL_CONSOLE_ENABLED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Local Console.
        /// </summary>
        public static string LOCAL_CONSOLE_PAGE_TITLE {
            get {
                return ResourceManager.GetString("LOCAL_CONSOLE_PAGE_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Local Log Events.
        /// </summary>
        public static string LOCAL_EVENT_TEXT {
            get {
                return ResourceManager.GetString("LOCAL_EVENT_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Locate Sensor.
        /// </summary>
        public static string LOCATE_SENSOR {
            get {
                return ResourceManager.GetString("LOCATE_SENSOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to We will not ask you permission to allow CyroDor Access collect location data from the next time onwards, In order to use CyroDor Access you must enable the location permission under Settings &gt; Permissions..
        /// </summary>
        public static string LOCATION_NOTICE {
            get {
                return ResourceManager.GetString("LOCATION_NOTICE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allow access to Location in order to use CyroDor Access.
        ///\n
        ///\nGo to Permission and enable.
        ///\n
        ///\nYou can always change this later in Settings.
        ///\n.
        /// </summary>
        public static string LOCATION_PERMISSION_WARNING {
            get {
                return ResourceManager.GetString("LOCATION_PERMISSION_WARNING", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allow Location access for Autoauthentication to automatically authenticate you when you are close to your Access.
        ///\n
        ///\nYou can always change this later in Settings.
        ///\n.
        /// </summary>
        public static string LOCATION_PERMISSION_WARNING_FOR_AUTO_AUTHEN {
            get {
                return ResourceManager.GetString("LOCATION_PERMISSION_WARNING_FOR_AUTO_AUTHEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This app requires Location Permission to Functioning, would you like to Allow?.
        /// </summary>
        public static string LOCATION_REQUIRE_MESSAGE {
            get {
                return ResourceManager.GetString("LOCATION_REQUIRE_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PERMISSION REQUIRED.
        /// </summary>
        public static string LOCATION_REQUIRE_TITLE {
            get {
                return ResourceManager.GetString("LOCATION_REQUIRE_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Readers Log Files.
        /// </summary>
        public static string LOG_FILES_GROUP_TITLE {
            get {
                return ResourceManager.GetString("LOG_FILES_GROUP_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log Files.
        /// </summary>
        public static string LOG_FILES_PAGE_TITLE {
            get {
                return ResourceManager.GetString("LOG_FILES_PAGE_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log In.
        /// </summary>
        public static string LOG_IN {
            get {
                return ResourceManager.GetString("LOG_IN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logging in to Privacy Policy.
        /// </summary>
        public static string LOGGING_IN_TO_PRIVACY_POLICY {
            get {
                return ResourceManager.GetString("LOGGING_IN_TO_PRIVACY_POLICY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Account Email.
        /// </summary>
        public static string LOGIN_ACCOUNT_HINT {
            get {
                return ResourceManager.GetString("LOGIN_ACCOUNT_HINT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activate Your Account.
        /// </summary>
        public static string LOGIN_ACTIVATE_ACCOUNT {
            get {
                return ResourceManager.GetString("LOGIN_ACTIVATE_ACCOUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You haven&apos;t activated your account yet. To activate your account please input your received code below..
        /// </summary>
        public static string LOGIN_ACTIVATE_ACCOUNT_LABEL {
            get {
                return ResourceManager.GetString("LOGIN_ACTIVATE_ACCOUNT_LABEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activate your account ?.
        /// </summary>
        public static string LOGIN_ACTIVATE_YOUR_ACCOUNT {
            get {
                return ResourceManager.GetString("LOGIN_ACTIVATE_YOUR_ACCOUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to We will send 6 digit code to your email..
        /// </summary>
        public static string LOGIN_ACTIVATION_SUBTITLE {
            get {
                return ResourceManager.GetString("LOGIN_ACTIVATION_SUBTITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Account activation.
        /// </summary>
        public static string LOGIN_ACTIVATION_TITLE {
            get {
                return ResourceManager.GetString("LOGIN_ACTIVATION_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Administration tool.
        /// </summary>
        public static string LOGIN_ADMIN_LABEL {
            get {
                return ResourceManager.GetString("LOGIN_ADMIN_LABEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please update Cyrodor Access to latest version.
        /// </summary>
        public static string LOGIN_APP_VERSION_INVALID {
            get {
                return ResourceManager.GetString("LOGIN_APP_VERSION_INVALID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string LOGIN_BACK {
            get {
                return ResourceManager.GetString("LOGIN_BACK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to By logging in, you acknowledge that you.
        /// </summary>
        public static string LOGIN_BY_LOGGING_ON_YOU_ACCEPT {
            get {
                return ResourceManager.GetString("LOGIN_BY_LOGGING_ON_YOU_ACCEPT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Certificate Pass.
        /// </summary>
        public static string LOGIN_CERT {
            get {
                return ResourceManager.GetString("LOGIN_CERT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accept Invitation.
        /// </summary>
        public static string LOGIN_COMPANY_ACCEPT_INVITATION {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_ACCEPT_INVITATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access.
        /// </summary>
        public static string LOGIN_COMPANY_BUTTON_SUBMIT {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_BUTTON_SUBMIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Certificate authentication required.
        /// </summary>
        public static string LOGIN_COMPANY_CERTIFICATE_AUTHENTICATION_REQUIRED {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_CERTIFICATE_AUTHENTICATION_REQUIRED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Decline Invitation.
        /// </summary>
        public static string LOGIN_COMPANY_DECLINE_INVITATION {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_DECLINE_INVITATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select the company you would like to access to.
        ///\n(Default company always selected).
        /// </summary>
        public static string LOGIN_COMPANY_DESCRIPTION {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Admin.
        /// </summary>
        public static string LOGIN_COMPANY_DESCRIPTION_MESSAGE {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_DESCRIPTION_MESSAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company cannot be empty.
        /// </summary>
        public static string LOGIN_COMPANY_EMPTY {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_EMPTY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Google account authentication required.
        /// </summary>
        public static string LOGIN_COMPANY_GOOGLE_AUTHENTICATION_REQUIRED {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_GOOGLE_AUTHENTICATION_REQUIRED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Email can not be empty.
        /// </summary>
        public static string LOGIN_COMPANY_GOOGLE_EMPTY {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_GOOGLE_EMPTY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password authentication required.
        /// </summary>
        public static string LOGIN_COMPANY_PASSWORD_AUTHENTICATION_REQUIRED {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_PASSWORD_AUTHENTICATION_REQUIRED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successfully logged in.
        /// </summary>
        public static string LOGIN_COMPANY_SUCCESS {
            get {
                return ResourceManager.GetString("LOGIN_COMPANY_SUCCESS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter the code sent to your email.
        /// </summary>
        public static string LOGIN_CONFIRM_CODE {
            get {
                return ResourceManager.GetString("LOGIN_CONFIRM_CODE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Reset Password.
        /// </summary>
        public static string LOGIN_CONFIRM_RESET_PASS {
            get {
                return ResourceManager.GetString("LOGIN_CONFIRM_RESET_PASS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Continue with Google.
        /// </summary>
        public static string LOGIN_CONTINUE_WITH_GOOGLE {
            get {
                return ResourceManager.GetString("LOGIN_CONTINUE_WITH_GOOGLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create a new account.
        /// </summary>
        public static string LOGIN_CREATE_A_NEW_ACCOUNT {
            get {
                return ResourceManager.GetString("LOGIN_CREATE_A_NEW_ACCOUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sign Up.
        /// </summary>
        public static string LOGIN_CREATE_ACCOUNT {
            get {
                return ResourceManager.GetString("LOGIN_CREATE_ACCOUNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter your email &amp; password.
        /// </summary>
        public static string LOGIN_DESCRIPTION {
            get {
                return ResourceManager.GetString("LOGIN_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Email or Mobile Number.
        /// </summary>
        public static string LOGIN_EMAIL_HOLDER {
            get {
                return ResourceManager.GetString("LOGIN_EMAIL_HOLDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to End User License Agreement.
        /// </summary>
        public static string LOGIN_END_USER_LICENSE_AGREEMENT {
            get {
                return ResourceManager.GetString("LOGIN_END_USER_LICENSE_AGREEMENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to and.
        /// </summary>
        public static string LOGIN_END_USER_LICENSE_AGREEMENT_AND {
            get {
                return ResourceManager.GetString("LOGIN_END_USER_LICENSE_AGREEMENT_AND", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter your Password.
        /// </summary>
        public static string LOGIN_ENTER_PASSWORD {
            get {
                return ResourceManager.GetString("LOGIN_ENTER_PASSWORD", resourceCulture);
            }
        }
    }
}
