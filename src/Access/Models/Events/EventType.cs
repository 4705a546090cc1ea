using System;
namespace com.cyrodor.Access.Models.Events
{
    public enum EventType
    {
        /// <summary>
        /// Unknown event from wallet side
        /// </summary>
        WALLET_UNKNOWN = 0,
        /// <summary>
        /// Event occured on BLE transportation
        /// </summary>
        WALLET_BLE = 1,
        /// <summary>
        /// Event occured on API call
        /// </summary>
        WALLET_API = 2,
        /// <summary>
        /// Exception
        /// </summary>
        WALLET_EXCEPTION = 3,
        /// <summary>
        /// Values from 4 onward are explicit; new members should take numbers after 16.
        /// </summary>
        WALLET_CONFIG_REQUESTED = 4,
        WALLET_CONFIG_COMPLETED = 5,
        WALLET_SERVICE_REQUESTED = 6,
        WALLET_SERVICE_REBOOTED = 7,
        WALLET_SERVICE_COMPLETED = 8,
        WALLET_FIRMWARE_UPDATE_REQUESTED = 9,
        WALLET_FIRMWARE_UPDATE_COMPLETED = 10,
        WALLET_FILE_DOWNLOAD = 11,
        WALLET_STARTUP = 12,
        WALLET_RETRY_CONFIG_COMPLETED = 13,
        WALLET_RETRY_SERVICE_REQUESTED = 14,
        WALLET_RETRY_CONFIG_REQUESTED = 15,
        WALLET_RETRY_FIRMWARE_UPDATE_REQUESTED = 16,
        EVENT_ERROR = 17,
        EVENT_HTTP = 18,
        EVENT_READ_ONLY = 19,
        EVENT_WRITE_ONLY = 20,
        EVENT_READ_WRITE = 21,
        EVENT_CONFIGURE_DEVICE = 22,
        EVENT_READ_ONLY_TO_APP = 23,
        EVENT_WRITE_ONLY_TO_APP = 24,
        EVENT_READ_WRITE_TO_APP = 25,
        EVENT_CONFIGURE_DEVICE_TO_APP = 26,
        /// <summary>
        /// A reader read and synced from the reader service (SYNC_SENSOR) or directly by an
        /// admin (SYNC_SENSOR_DIRECT), ReaderInformationsPage.
        /// </summary>
        SYNC_SENSOR = 27,
        SYNC_SENSOR_DIRECT = 28,
        /// <summary>
        /// A reader's version read before its service page opens (readVersion) and its hardware
        /// read before a firmware update or configuration (readHardwareId), AdminInstallerPage.
        /// </summary>
        readVersion = 29,
        readHardwareId = 30,
    }
}
