/*
 * Result of a device authentication, naming the device, reader and credential. New instances start
 * with IsHelper and isOverDESFire false, accessEvent 3, deviceConnectionState 2 and authTime 0.
 */
using Cyteno.Core.Extensions;

namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class DeviceAuthenticationResult
    {
        public string DeviceName { get; set; }
        public string Result { get; set; }
        public string CredentialId { get; set; }
        public string ReaderSerial { get; set; }
        public bool IsHelper { get; set; } = false;
        public int accessEvent { get; set; } = 3;
        public int deviceConnectionState { get; set; } = 2;
        public string BleGuid { get; set; }
        public bool isOverDESFire { get; set; } = false;
        public long authTime { get; set; }

    }
}
