/*
 * Describes one Bluetooth LE link using Plugin.BLE types. It joins the adapter-service and device
 * contracts and adds two message events, the service and characteristics in play, and read, notify
 * and write calls. Each call takes an optional characteristic that defaults to null, and the write
 * calls return a boolean.
 */
using System;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;

namespace App.Readers
{
    public interface ICharacteristicSession : global::App.Bluetooth.IBleAdapterService, global::AccessControl.IBluetoothDevice
    {
        event EventHandler<global::AccessControl.MessageEventArgs> MessageReceived;
        event EventHandler<global::AccessControl.MessageEventArgs> OperationCompleted;
        ICharacteristic Characteristic { get; set; }
        ICharacteristic PendingCharacteristic { get; set; }
        IService Service { get; set; }
        ICharacteristic ActiveCharacteristic { get; set; }
        Task<byte[]> ReadAsync(ICharacteristic charac = null);
        Task StartUpdateAsync(ICharacteristic charac = null);
        Task StopUpdateAsync(ICharacteristic charac = null);
        Task<bool> WriteAsync(byte[] data, ICharacteristic charac = null);
        Task<bool> WriteWithouResponeAsync(byte[] data, ICharacteristic charac = null);
    }
}
