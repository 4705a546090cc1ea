using System;
using AccessUtilities;
using Plugin.BLE;
using Plugin.BLE.Abstractions;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Hands Bluetooth power changes to the UI (used by the wallet card detail view model).
    /// </summary>
    public static class BluetoothManager
    {
        /// <summary>
        /// The handler gets the Bluetooth state the scanning service reports (on = true).
        /// </summary>
        public static void RegisterStatusHandler(Action<bool> handler)
        {
            BleScanningService.AddBluetoothStateHandler(handler);
        }

        /// <summary>
        /// The handler gets each state change of the device's Bluetooth LE adapter (on = true).
        /// </summary>
        public static void RegisterSensorHandle(Action<bool> handler)
        {
            CrossBluetoothLE.Current.StateChanged += (sender, e) => handler(e.NewState == BluetoothState.On);
        }
    }
}
