/*
 * Outcomes of a door-open attempt, grouped in numbered blocks: general results from 0, connect at
 * 100, service at 110, characteristic at 120, read at 200, write at 300, disconnect at 400,
 * failures at 500 and geofencing at 600. Within a block, each later name is one more than the one
 * before it.
 */
namespace com.cyrodor.Access.Models
{
    public enum OpenResult
    {
        /// <summary>
        /// The only negative value; -1 marks an unknown result.
        /// </summary>
        Unknow = -1,

        Success = 0,
        Ignore,
        Busy,
        License,
        BAExpiry,
        CredentialNotEffect,
        NeedBluetooth,
        NoSensorFound,

        Connect = 100,
        ConnectTimeout,

        ConnectService = 110,
        ConnectServiceTimeOut,

        ConnectCharacteristic = 120,
        ConnectCharacteristicTimeOut,

        Read = 200,
        ReadTimeOut,

        Write = 300,
        WriteTimeout,

        Disconnect = 400,
        StartUpdate,
        StopUpdate,

        Fail = 500,
        ResponseFailed,

        Geofencing = 600,
        GeofencingLocation,
        GeofencingLocationFake,

        /// <summary>
        /// Continues on from GeofencingLocationFake (602), so Passcode is 603 and every later name
        /// counts up from there; inserting a name above here shifts all the values below it.
        /// </summary>
        Passcode,
        LicenseAgreement,
        Timeout,
        WrongKey,
        InvalidData,
        InvalidCredential,
        Bio,
        InvalidBleService,
        LeashingV3Failed,
        DeviceLocking,
        PIVConnected,
        PIVDisconnected,
        NfcSuccess,
        NfcFailed,
        NfcFailedNoCred,
        NfcFailedNoAid,
        NfcAuthFailed,
        PushToOpenOff,
        ACCESS_DENIED,
        HCE_CANCELLED,
        Fallback,
        AdminUnlock,
        FAILED_UPDATING,
        // The reader's answers UIService.ShowOpenDoorResult shows.
        ZERO_KEY,
        EXIT_KEY_ERROR,
        ACCESS_WARNING,
        BLE_ERROR,
        USER_CONFIG_NOT_FOUND,
        SYSTEM_CONFIG_NOT_FOUND,
        READER_NOT_CONFIGURED,
        ZKey_DOOR_PIN_ERROR_101,
        ZKey_DOOR_PIN_ERROR_102,
        ZKey_DOOR_PIN_ERROR_103,
        ZKey_DOOR_PIN_ERROR_104,
        ZKEY_AUTHENTICATE_FAIL,
        BLE_MANAGER_NULL
    }

}
