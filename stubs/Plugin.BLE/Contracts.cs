// Stand-in for Plugin.BLE's Plugin.BLE.Abstractions.Contracts interfaces (the package is not
// served here): the members the app calls, in the 2.x form (ReadAsync gives the bytes, WriteAsync
// tells whether the write went through), plus the fork's IAdapter.IsForceRefreshCache.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IBluetoothLE
    {
        BluetoothState State { get; }

        IAdapter Adapter { get; }

        event EventHandler<BluetoothStateChangedArgs> StateChanged;
    }

    public interface IAdapter
    {
        event EventHandler<DeviceEventArgs> DeviceDisconnected;

        event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;

        IReadOnlyList<IDevice> DiscoveredDevices { get; }

        IReadOnlyList<IDevice> ConnectedDevices { get; }

        /// <summary>Asks the next service discovery to read the services anew, not from the cache.</summary>
        bool IsForceRefreshCache { get; set; }

        Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken));

        Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken));

        Task DisconnectDeviceAsync(IDevice device);
    }

    public interface IDevice
    {
        Guid Id { get; }

        string Name { get; }

        int Rssi { get; }

        Task<bool> UpdateRssiAsync();

        Task<int> RequestMtuAsync(int requestValue);

        Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken));

        Task<IList<IService>> GetServicesAsync(CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IService
    {
        Guid Id { get; }

        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    public interface ICharacteristic
    {
        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        string Uuid { get; }

        byte[] Value { get; }

        bool CanWrite { get; }

        CharacteristicWriteType WriteType { get; set; }

        Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken));

        Task StartUpdatesAsync();

        Task StopUpdatesAsync();
    }
}
