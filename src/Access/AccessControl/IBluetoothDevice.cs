/*
 * Contract for a Bluetooth device that holds its device info and connects or disconnects
 * asynchronously.
 */
using System.Threading.Tasks;
namespace AccessControl
{
    public interface IBluetoothDevice
    {
        IDeviceInfo Device { get; set; }

        Task ConnectAsync();
        Task DisconnectAsync();
    }
}
