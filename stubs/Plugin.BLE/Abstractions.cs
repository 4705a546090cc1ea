// Stand-in for Plugin.BLE's Plugin.BLE.Abstractions value types (the package is not served here).
namespace Plugin.BLE.Abstractions
{
    /// <summary>How to connect; the app passes only the defaults.</summary>
    public struct ConnectParameters
    {
    }

    public enum CharacteristicWriteType
    {
        Default,
        WithResponse,
        WithoutResponse
    }

    public enum BluetoothState
    {
        Unknown,
        On,
        Off
    }
}
