using Plugin.BLE;
using Plugin.BLE.Abstractions;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Checks before a reader scan.
    /// </summary>
    public static class NetworkConnections
    {
        /// <summary>
        /// True when the scan cannot run because Bluetooth is not on.
        /// </summary>
        public static bool CheckBluetoothAndLocation()
        {
            return CrossBluetoothLE.Current.State != BluetoothState.On;
        }
    }
}
