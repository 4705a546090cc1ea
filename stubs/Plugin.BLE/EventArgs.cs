// Stand-in for Plugin.BLE's Plugin.BLE.Abstractions.EventArgs (the package is not served here),
// with the fork's connection state that the adapter's device events carry (DeviceConnStatus).
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE.Abstractions.EventArgs
{
    /// <summary>
    /// The state of a device link. Lost, Disconnected and Unknown come first, in the order of the
    /// wallet SDK's own DeviceConnectionState, so that the models' default of 2 stands for Unknown.
    /// </summary>
    public enum DeviceConnectionState
    {
        Lost,
        Disconnected,
        Unknown,
        Connected,
        Connecting
    }

    /// <summary>A change of a device link: the state it went to.</summary>
    public class DeviceConnectionStatus
    {
        public DeviceConnectionStatus(DeviceConnectionState state)
        {
            State = state;
        }

        public DeviceConnectionState State { get; }
    }

    public class DeviceEventArgs : System.EventArgs
    {
        public IDevice Device { get; set; }

        public DeviceConnectionStatus DeviceConnStatus { get; set; }
    }

    public class DeviceErrorEventArgs : DeviceEventArgs
    {
        public string ErrorMessage { get; set; }
    }

    public class CharacteristicUpdatedEventArgs : System.EventArgs
    {
        public CharacteristicUpdatedEventArgs(ICharacteristic characteristic)
        {
            Characteristic = characteristic;
        }

        public ICharacteristic Characteristic { get; }
    }

    public class BluetoothStateChangedArgs : System.EventArgs
    {
        public BluetoothStateChangedArgs(BluetoothState oldState, BluetoothState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public BluetoothState OldState { get; }

        public BluetoothState NewState { get; }
    }
}
