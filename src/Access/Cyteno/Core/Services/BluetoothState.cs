/*
 * Bluetooth state; Unknown is zero, so it is the default.
 */
namespace Cyteno.Core.Services
{
    public enum BluetoothState
    {
        Unknown,
        On,
        Off,
        UnSupported
    }
}
