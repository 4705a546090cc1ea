/*
 * An immutable snapshot of a device connection: its state plus an error code and error detail, all
 * set once by the constructor because the setters are private.
 */
using System;
using com.cyrodor.wallet.authV2;
namespace com.cyrodor.wallet.authV2.EventArgs
{
    public class DeviceConnectionStatus
    {
        public DeviceConnectionState State { get; private set; }

        public int ErrorCode { get; private set; }

        public string ErrorDetail { get; private set; }

        public DeviceConnectionStatus(DeviceConnectionState state, int errorCode, string errorDetail)
        {
            State = state;
            ErrorCode = errorCode;
            ErrorDetail = errorDetail;
        }
    }
}
