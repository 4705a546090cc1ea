// Part of the Plugin.BLE stand-in (the package is not served here, and the reader is a device):
// a plain simulated Bluetooth LE radio, adapter and peripheral. Any device id the app connects to
// is a peripheral in range; a service or characteristic the app looks up is one the peripheral
// has. Writes are kept as the characteristic's value and reported to Written; the peripheral
// answers only through Notify, which whoever plays the device calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Simulation
{
    public class SimulatedBluetoothLE : IBluetoothLE
    {
        private readonly SimulatedAdapter adapter = new SimulatedAdapter();

        public event EventHandler<BluetoothStateChangedArgs> StateChanged;

        public BluetoothState State { get; private set; } = BluetoothState.On;

        public IAdapter Adapter => adapter;

        /// <summary>Switches the radio, as the user does in the system settings.</summary>
        public void SetState(BluetoothState state)
        {
            BluetoothState old = State;
            State = state;
            if (old != state)
            {
                StateChanged?.Invoke(this, new BluetoothStateChangedArgs(old, state));
            }
        }
    }

    public class SimulatedAdapter : IAdapter
    {
        private readonly object gate = new object();
        private readonly List<IDevice> discovered = new List<IDevice>();
        private readonly List<IDevice> connected = new List<IDevice>();
        private readonly Dictionary<Guid, SimulatedPeripheral> inRange = new Dictionary<Guid, SimulatedPeripheral>();

        public event EventHandler<DeviceEventArgs> DeviceDisconnected;

        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;

        /// <summary>The list itself, so that a caller may drop a device from it.</summary>
        public IReadOnlyList<IDevice> DiscoveredDevices => discovered;

        public IReadOnlyList<IDevice> ConnectedDevices
        {
            get
            {
                lock (gate)
                {
                    return connected.ToList();
                }
            }
        }

        public bool IsForceRefreshCache { get; set; }

        /// <summary>Puts a peripheral in range, or gives the one already there under that id.</summary>
        public SimulatedPeripheral AddPeripheral(Guid id, string name = null)
        {
            lock (gate)
            {
                if (!inRange.TryGetValue(id, out SimulatedPeripheral peripheral))
                {
                    peripheral = new SimulatedPeripheral(this, id, name);
                    inRange.Add(id, peripheral);
                }
                if (!discovered.Contains(peripheral))
                {
                    discovered.Add(peripheral);
                }
                return peripheral;
            }
        }

        public Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken))
        {
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }
            cancellationToken.ThrowIfCancellationRequested();
            lock (gate)
            {
                if (!connected.Any(d => d.Id == device.Id))
                {
                    connected.Add(device);
                }
            }
            return Task.CompletedTask;
        }

        public async Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, ConnectParameters connectParameters = default(ConnectParameters), CancellationToken cancellationToken = default(CancellationToken))
        {
            SimulatedPeripheral peripheral = AddPeripheral(deviceGuid);
            await ConnectToDeviceAsync(peripheral, connectParameters, cancellationToken);
            return peripheral;
        }

        public Task DisconnectDeviceAsync(IDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }
            if (Remove(device))
            {
                DeviceDisconnected?.Invoke(this, new DeviceEventArgs
                {
                    Device = device,
                    DeviceConnStatus = new DeviceConnectionStatus(DeviceConnectionState.Disconnected)
                });
            }
            return Task.CompletedTask;
        }

        /// <summary>The link to a connected peripheral breaks, as when it goes out of range.</summary>
        public void LoseConnection(IDevice device, string errorMessage)
        {
            if (Remove(device))
            {
                DeviceConnectionLost?.Invoke(this, new DeviceErrorEventArgs
                {
                    Device = device,
                    ErrorMessage = errorMessage,
                    DeviceConnStatus = new DeviceConnectionStatus(DeviceConnectionState.Lost)
                });
            }
        }

        internal bool IsConnected(IDevice device)
        {
            lock (gate)
            {
                return connected.Any(d => d.Id == device.Id);
            }
        }

        private bool Remove(IDevice device)
        {
            lock (gate)
            {
                return connected.RemoveAll(d => d.Id == device.Id) > 0;
            }
        }
    }

    public class SimulatedPeripheral : IDevice
    {
        private readonly SimulatedAdapter adapter;
        private readonly List<IService> services = new List<IService>();

        public SimulatedPeripheral(SimulatedAdapter adapter, Guid id, string name)
        {
            this.adapter = adapter;
            Id = id;
            Name = name;
        }

        public Guid Id { get; }

        public string Name { get; }

        public int Rssi { get; private set; } = -60;

        /// <summary>The largest ATT MTU the peripheral grants.</summary>
        public int MaxMtu { get; set; } = 247;

        public Task<bool> UpdateRssiAsync()
        {
            return Task.FromResult(adapter.IsConnected(this));
        }

        public Task<int> RequestMtuAsync(int requestValue)
        {
            return Task.FromResult(Math.Min(requestValue, MaxMtu));
        }

        /// <summary>The service under that id, which the peripheral offers from then on.</summary>
        public SimulatedService AddService(Guid id)
        {
            lock (services)
            {
                SimulatedService service = services.OfType<SimulatedService>().FirstOrDefault(s => s.Id == id);
                if (service == null)
                {
                    service = new SimulatedService(this, id);
                    services.Add(service);
                }
                return service;
            }
        }

        public Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult<IService>(AddService(id));
        }

        public Task<IList<IService>> GetServicesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            lock (services)
            {
                return Task.FromResult<IList<IService>>(services.ToList());
            }
        }
    }

    public class SimulatedService : IService
    {
        private readonly List<SimulatedCharacteristic> characteristics = new List<SimulatedCharacteristic>();

        public SimulatedService(IDevice device, Guid id)
        {
            Device = device;
            Id = id;
        }

        public Guid Id { get; }

        public IDevice Device { get; }

        /// <summary>The characteristic under that id, which the service offers from then on.</summary>
        public SimulatedCharacteristic AddCharacteristic(Guid id)
        {
            lock (characteristics)
            {
                SimulatedCharacteristic characteristic = characteristics.FirstOrDefault(c => c.Id == id);
                if (characteristic == null)
                {
                    characteristic = new SimulatedCharacteristic(this, id);
                    characteristics.Add(characteristic);
                }
                return characteristic;
            }
        }

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id)
        {
            return Task.FromResult<ICharacteristic>(AddCharacteristic(id));
        }
    }

    public class SimulatedCharacteristic : ICharacteristic
    {
        private byte[] value = new byte[0];

        public SimulatedCharacteristic(IService service, Guid id)
        {
            Service = service;
            Id = id;
        }

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        /// <summary>Each write the app makes, with the write type it used.</summary>
        public event Action<SimulatedCharacteristic, byte[], CharacteristicWriteType> Written;

        public Guid Id { get; }

        public string Uuid => Id.ToString();

        public byte[] Value => value;

        public bool CanWrite { get; set; } = true;

        public CharacteristicWriteType WriteType { get; set; } = CharacteristicWriteType.Default;

        public IService Service { get; }

        public bool IsUpdating { get; private set; }

        public Task<byte[]> ReadAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(value);
        }

        public Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            cancellationToken.ThrowIfCancellationRequested();
            if (!CanWrite)
            {
                return Task.FromResult(false);
            }
            value = (byte[])data.Clone();
            Written?.Invoke(this, value, WriteType);
            return Task.FromResult(true);
        }

        public Task StartUpdatesAsync()
        {
            IsUpdating = true;
            return Task.CompletedTask;
        }

        public Task StopUpdatesAsync()
        {
            IsUpdating = false;
            return Task.CompletedTask;
        }

        /// <summary>The peripheral sends a value; the app hears it while updates are on.</summary>
        public void Notify(byte[] data)
        {
            value = (byte[])data.Clone();
            if (IsUpdating)
            {
                ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
            }
        }
    }
}
