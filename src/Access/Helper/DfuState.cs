namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The states and errors of a firmware update over BLE (DFU) as the firmware page follows
    /// them: the progress states, the page's own outcomes (Abort, OutOfRange, CheckingHardware,
    /// HardWareUncompatible, Failed) and the errors the DFU run or the firmware archive report.
    /// </summary>
    public enum DfuState
    {
        CONNECTING,
        STARTING,
        ENABLING_DFU_MODE,
        UPLOADING,
        VALIDATING,
        DISCONNECTING,
        COMPLETED,
        ABORTED,
        Abort,
        OutOfRange,
        CheckingHardware,
        HardWareUncompatible,
        Failed,
        ERROR_RESET,
        ERROR_PREPARE_DATA_TIMEOUT_EXCEEDED,
        ERROR_REMOTE,
        ERROR_REMOTE_CRC,
        ERROR_FILE,
        ERROR_FILE_NOT_FOUND,
        ERROR_DEVICE_DISCONNECTED,
        ERROR_INVALID_PARAM,
        ERROR_FILE_TYPE_UNSUPPORTED,
        ERROR_FILE_SIZE_INVALID,
        ERROR_FILE_CRC_ERROR,
        ERROR_HARDWARE,
        ERROR_MEMORY,
        ERROR_CCCD,
        ERROR_ZIP_NO_MANIFEST,
        ERROR_INVALID_MANIFEST,
        ERROR_UNSPORT_ZIP_TYPE,
        ERROR_ZIP_TYPE_NOT_FOUND,
        DOWNLOAD_BINARY_TIMEOUT
    }
}
