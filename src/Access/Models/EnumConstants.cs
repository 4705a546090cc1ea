/*
 * Named value sets for the access models: building access and card technologies, invitation and
 * configuration results, app actions, auto-authentication modes, wallet statuses, configuration
 * tags and access events. Several enums give a second name to a value that another member already
 * has, so the two names compare equal. Where that happens, Enum.ToString on such a value may print
 * either name.
 */
using System;
namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Values are explicit, so None is also the default of an unset field.
    /// </summary>
    public enum BuildingMapAccessibility
    {
        None = 0,
        Half = 1,
        Full = 2
    }

    /// <summary>
    /// Members have implicit values counting up from None at 0, so NFC_ONSITE is 9; inserting a
    /// member shifts every later value.
    /// </summary>
    public enum BuildingAccessType
    {
        None,
        HID,
        PKI,
        Farpointe,
        Indala,
        PIV,
        CYVEVEX,
        MULTI_GYM,
        GARBEZA_GYM,
        NFC_ONSITE
    }

    public enum ActivationMethod
    {
        NONE,
        PASSCODE,
        BIOMETRIC,
        PASSCODE_OR_BIOMETRIC
    }

    /// <summary>
    /// HID_Global_Prox starts at 0 and the rest count up to XceedID_40bit_RS2 at 9; Unknown is
    /// pinned at 100, apart from that run.
    /// </summary>
    public enum CardTypes
    {
        HID_Global_Prox = 0,
        HID_Global_Motorola_Indala,
        Casi_Rusco,
        AWID,
        Farpointe,
        Mifare_Classic,
        NXP_DESFire_EV1_EV2_EV3,
        PKI,
        LF_Custom,
        XceedID_40bit_RS2,
        Unknown = 100
    }

    public enum CardDesfireType
    {
        NONE,
        EXTERNAL_APPLICATION,
        ACCESS_CONTROL
    }

    public enum AcceptanceStatus
    {
        NONE,
        PENDING_ACCEPTANCE,
        ACCEPTED,
        NON_ACCEPTED,
        /// <summary>
        /// REJECTED is set to 3, the value NON_ACCEPTED already has, so the two are equal and
        /// ALREADY_LINKED continues from it as 4.
        /// </summary>
        REJECTED = 3,
        ALREADY_LINKED,
        // The names the sign-in page uses: an invitation not answered yet is PENDING_ACCEPTANCE,
        // a status the server did not give is NONE.
        INVITED = PENDING_ACCEPTANCE,
        UNKNOWN = NONE
    }

    public enum AppAction
    {
        NONE,
        LOGOUT_USER,
        LOGOUT_ACCOUNT,
        RESTART_APP,
        RESET_APP,
        SHOW_ALERT
    }


    /// <summary>
    /// Unknown is 0, so a default-initialised status reads as Unknown rather than On or Off.
    /// </summary>
    public enum AutoAuthenticateStatus
    {
        Unknown = 0,
        On = 1,
        Off = 2
    }

    public enum AppleWalletStatus
    {
        WALLET_SETTING_NOT_ENABLE,
        CREDENTIAL_VAS_INVALID,
        CREDENTIAL_APPLE_ACCESS_INVALID,
        NOT_SUPPORT_APPLE_VAS,
        VISUAL_TEMPLATE_NOT_EXISTED,
        NOT_SUPPORT_APPLE_ACCESS,
        ALREADY_USED,
        DISABLE_AFTER_EXPORTING,
        LICENSE_APPLE_ACCESS_INVALID,
        LICENSE_VAS_INVALID,
        OVER_LIMIT_DEVICE,
        APPLE_ACCESS_LICENSE_AGREEMENT_INVALID
    }

    /// <summary>
    /// Success is 0 and the error codes start at 101 and count up: InternetLost is 102, NotSupport
    /// 103, Timeout 110 and PresentedUnknownCard 119.
    /// </summary>
    public enum ConfigResultCode
    {
        Success = 0,
        Error = 101,
        InternetLost,
        NotSupport,
        SavingError,
        SavingCompanyPendingError,
        ServerNotSupport,
        DataInvalid,
        ResetError,
        SetDataFail,
        Timeout,
        WrongDataLength,
        FallbackToNormal,
        NotSupportGlobalKey,
        WrongKeyError,
        ErrorFromServer,
        Cancel,
        BuildDataFailed,
        ReadInforFailed,
        PresentedUnknownCard,
        /// <summary>
        /// A completed configuration, as the sensor parameter pages (BaseParamsPage) name the
        /// Success a configuration run ends with; the members after it keep their values.
        /// </summary>
        C_COMPLETED = Success,
        /// <summary>
        /// Pinned at PresentedUnknownCard + 2, that is 121, so 120 has no name; the members below
        /// continue as 122 to 126.
        /// </summary>
        MIFARE_SECTOR_NOT_LOGIN = PresentedUnknownCard + 2,
        NFC_BADGES_FORCE_ERASE,
        NFC_READER_FAIL,
        RESULT_CODE_INT_ERROR,
        RESULT_CODE_NOT_ACTION,
        RESULT_USER_CANCELED,
        /// <summary>
        /// Upper-case aliases: SUCCESS is 0, NOT_SUPPORT is 103 and TIMEOUT_ERROR is 110, equal to
        /// the members they name.
        /// </summary>
        SUCCESS = Success,
        NOT_SUPPORT = NotSupport,
        TIMEOUT_ERROR = Timeout
    }

    public enum AppleAccessDeviceType
    {
        Unknow = 0,
        Main = 1,
        Remote = 2,
    }

    public enum AutoAuthMode
    {
        Leashing,
        Scanning,
        LeashingAndScanning,
        Off,
        /// <summary>
        /// The names the settings page uses for the same modes (same values).
        /// </summary>
        LEASHING = Leashing,
        SCANNING = Scanning,
        LEASHING_SCANNING = LeashingAndScanning,
        OFF = Off,
        /// <summary>
        /// The names the wallet settings observer (c/w.cs) uses for the two single modes.
        /// </summary>
        Proximity = Leashing,
        Shake = Scanning
    }

    public enum CHECK_CONFIG_WARNING
    {
        WARNING_WRITE_DESFIRE_CONFIG_IS_REQUIRED,
        WARNING_WRITE_VAS_CONFIG_IS_REQUIRED,
        WARNING_VAS_CONFIG_INVALID
    }

    public enum CONFIG_TAG
    {
        TAG_EXTENDER_READER_MAC,
        TAG_EXTENDER_READER_KEY,
        TAG_RELAY_KEYPAD_FORMAT,
        TAG_RELAY_KEYPAD_MAX_DAYS_STORE,
        TAG_RELAY_OPEN_DOOR_DATA,
        TAG_RELAY_PIN_INFO
    }

    public enum AccessFeedbackType
    {
        Silent,
        Vibrate,
        Buzzer
    }

    public enum AccessEvent
    {
        LongPress,
        TapOut,
        Shake,
        Other,
        HandleLogin,
        CONFIRM,
        Close
    }
}
