/*
 * Lists DFU error codes in numbered groups.
 */
using System;

namespace com.cyrodor.wallet.authV2.Models.Exception
{
    public enum DFUError
    {
        /// <summary>
        /// Each explicit value starts a group and later members count up from it: None is 0 through
        /// ManualCancelled at 7, FileInvalid is 102, and JumpToBootLoader is 502.
        /// </summary>
        None, RemoteSuccess, RemoteInvalidState, RemoteNotSupported, RemoteDataExceedsLimit, RemoteCrcError, RemoteOperationFailed, ManualCancelled, FileNotSpecified = 101, FileInvalid, ExtendedInitPacketRequired, InitPacketRequired, FailedToConnect = 201, DeviceDisconnected, ServiceDiscoveryFailed = 301, DeviceNotSupported, ReadingVersionFailed, EnablingControlPointFailed, WritingCharacteristicFailed, ReceivingNotificatinoFailed, UnsupportedResponse, BytesLost, ZipNoManifest = 401, ZipInvalidManifest, ZipFileNotFound, ZipTypeNotFound, Timeout = 501, JumpToBootLoader
    }
}
