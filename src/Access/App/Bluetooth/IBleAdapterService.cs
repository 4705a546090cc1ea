/*
 * Bluetooth device service backed by a Plugin.BLE IAdapter, which can also connect to a known
 * device described by BLEParams.
 */
using System.Threading.Tasks;
using AccessControl;
using Plugin.BLE.Abstractions.Contracts;
namespace App.Bluetooth
{
    public interface IBleAdapterService : IBluetoothDevice
    {
        IAdapter Adapter { get; set; }

        Task ConnectToKnownDeviceAsync(com.cyrodor.Access.Models.BLE.BLEParams bleParams);
    }
}
