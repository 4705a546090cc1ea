/*
 * Declares the callback signatures for Bluetooth characteristic, device, received-data and on/off
 * status notifications that BluetoothEvents raises.
 */
using com.cyrodor.Access.BL.Models;

namespace Platform
{
    public class BluetoothDelegates
    {
        public delegate void CharacteristicFoundHandler(PeripheralCharacteristic characteristic);

        public delegate void DeviceFoundHandler(PeripheralDevice device);

        public delegate void DataReceivedHandler(string data);

        public delegate void StatusChangedHandler(bool isOn);
    }
}
