/*
 * Reader event codes in explicit numeric bands: connection below 10, auth, door and config from
 * 100, access results from 200, warnings at 300, errors at 400 and disconnection at 500. Value 2
 * is unassigned.
 */
namespace AccessControl
{
    public enum ReaderEventCode
    {
        Unknown = 0,
        Detected = 1,
        Connecting = 3,
        Connected = 4,
        AuthStarted = 100,
        AuthCompleted = 101,
        DoorOpening = 110,
        DoorOpened = 111,
        ConfigStarted = 120,
        ConfigCompleted = 121,
        AccessGranted = 200,
        AccessDenied = 201,
        Warning = 300,
        WarningCleared = 301,
        Error = 400,
        Timeout = 401,
        Cancelled = 402,
        Disconnected = 500,
        /// <summary>
        /// Members after Disconnected take implicit values, so DeviceNotFound is 501 and Success is
        /// 506.
        /// </summary>
        DeviceNotFound,
        DiscoveryError,
        ReadFailed,
        StartUpdateFailed,
        UpdateNotifyFailed,
        Success
    }
}
