/*
 * Manages one Bluetooth LE connection to a device in bootloader mode and sends firmware-update
 * traffic through a DFU client that matches the device's service. startBleService wires up the
 * adapter's disconnect events, then reuses or opens the connection, negotiates MTU and picks the
 * client. It must run before any write or query. Calls go through RunWithTimeoutAsync, which races
 * each operation against a time limit and against DisconnectSource, the shared task that
 * disconnect events complete. Version and type queries write a request, then wait on a completion
 * source that HandleNotification fills from the matching reply. Notifications that are not replies
 * go to the data subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Ble;
using Firmware;
using App.Devices;
using App.Bluetooth;
using Resources;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using Plugin.BLE.Abstractions.EventArgs;
using System.Threading;
using Polly;
using Polly.Timeout;
using FirmwareVersion = App.Ble.FirmwareVersion;

namespace App.Card
{
    public class BootloaderConnection : IBleService
    {
        private const string VersionRequestHex = "1200";

        private const string TypeRequestHex = "1300";

        protected const int ConnectTimeoutMs = 40000;

        protected const int PessimisticStrategy = 1;

        protected const int DisconnectTimeoutMs = 12000;

        protected const int ServiceDiscoveryTimeoutMs = 5500;

        protected const int CharacteristicTimeoutMs = 7000;

        protected const int DefaultTimeoutMs = 2000;

        protected const int DefaultPacketSize = 17;

        protected const int RequestedMtu = 517;

        /// <summary>
        /// Holds 17 bytes until startBleService replaces it with the negotiated MTU minus 5.
        /// </summary>
        private int packetSize = DefaultPacketSize;

        protected IAdapter Adapter = CrossBluetoothLE.Current.Adapter;

        private IDevice connectedDevice;

        /// <summary>
        /// Completed with false by a normal disconnect and with true by a lost connection.
        /// startBleService makes a new one each time. dispose awaits it and RunWithTimeoutAsync
        /// races against it.
        /// </summary>
        protected TaskCompletionSource<bool> DisconnectSource = new TaskCompletionSource<bool>();

        private Guid deviceId;

        private ConnectionStatusHandler connectionStatusHandler;

        protected EventHandler<DeviceEventArgs> DisconnectedHandler;

        protected EventHandler<DeviceErrorEventArgs> ConnectionLostHandler;

        private DataReceivedHandler dataReceivedHandler;

        private DfuClientBase dfuClient;

        /// <summary>
        /// Set fresh before each version request and completed by HandleNotification when the reply
        /// arrives.
        /// </summary>
        private TaskCompletionSource<FirmwareVersion> versionSource;

        private TaskCompletionSource<PairingMode> typeSource;

        protected IDevice ConnectedDevice
        {
            get => this.connectedDevice;
            set => this.connectedDevice = value;
        }

        public Guid DeviceId
        {
            get => this.deviceId;
            set => this.deviceId = value;
        }

        /// <summary>
        /// Lock-free add: if another thread changes the field between the read and CompareExchange,
        /// the loop retries with the newer value, so a concurrent subscription is not lost. The
        /// three methods below work the same way.
        /// </summary>
        public void SubscribeConnectionStatus(ConnectionStatusHandler value)
        {
            ConnectionStatusHandler current = this.connectionStatusHandler;
            ConnectionStatusHandler previous;
            do
            {
                previous = current;
                ConnectionStatusHandler combined = (ConnectionStatusHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<ConnectionStatusHandler>(ref this.connectionStatusHandler, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public void UnsubscribeConnectionStatus(ConnectionStatusHandler value)
        {
            ConnectionStatusHandler current = this.connectionStatusHandler;
            ConnectionStatusHandler previous;
            do
            {
                previous = current;
                ConnectionStatusHandler combined = (ConnectionStatusHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<ConnectionStatusHandler>(ref this.connectionStatusHandler, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public void SubscribeDataReceived(DataReceivedHandler value)
        {
            DataReceivedHandler current = this.dataReceivedHandler;
            DataReceivedHandler previous;
            do
            {
                previous = current;
                DataReceivedHandler combined = (DataReceivedHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<DataReceivedHandler>(ref this.dataReceivedHandler, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public void UnsubscribeDataReceived(DataReceivedHandler value)
        {
            DataReceivedHandler current = this.dataReceivedHandler;
            DataReceivedHandler previous;
            do
            {
                previous = current;
                DataReceivedHandler combined = (DataReceivedHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<DataReceivedHandler>(ref this.dataReceivedHandler, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public int PacketSize
        {
            get => this.packetSize;
            set => this.packetSize = value;
        }

        public BootloaderConnection(Guid device)
        {
            this.DeviceId = device;
        }

        public async Task startBleService()
        {
            // Resets per-session state and hooks the disconnect events before connecting, so a
            // drop during connection or discovery still completes DisconnectSource.
            this.ConnectedDevice = null;
            this.Adapter = CrossBluetoothLE.Current.Adapter;
            this.DisconnectSource = new TaskCompletionSource<bool>();
            this.DisconnectedHandler = new EventHandler<DeviceEventArgs>(this.OnDeviceDisconnected);
            this.ConnectionLostHandler = new EventHandler<DeviceErrorEventArgs>(this.OnDeviceConnectionLost);
            Adapter.DeviceDisconnected += DisconnectedHandler;
            Adapter.DeviceConnectionLost += ConnectionLostHandler;
            LogMessage(StringTable.GetString268());
            ConnectedDevice = FindConnectedDevice(DeviceId);
            if (ConnectedDevice == null)
                ConnectedDevice = await ConnectToDeviceAsync(DeviceId);
            if (ConnectedDevice != null)
            {
                // The packet size is the negotiated MTU minus 5. For example, a granted 517 gives
                // 512, and a granted 247 gives 242.
                int i1 = await ConnectedDevice.RequestMtuAsync(RequestedMtu);
                PacketSize = i1;
                PacketSize = PacketSize - 5;
                await InitializeServicesAsync(ConnectedDevice);
            }
            if (dfuClient != null)
            {
                // An equal delegate (same target and method) is removed before adding, so a
                // repeated start does not register HandleNotification twice.
                dfuClient.RemoveValueChangedHandler(new DataReceivedHandler(HandleNotification));
                dfuClient.AddValueChangedHandler(new DataReceivedHandler(HandleNotification));
                await dfuClient.discoverCharacteristic();
            }
        }

        public async Task<FirmwareVersion> getBootloaderVersion(int timeout = 5)
        {
            FirmwareVersion response;
            try
            {
                // The source is created before the request is written, so a reply that arrives at
                // once still has a place to land.
                versionSource = new TaskCompletionSource<FirmwareVersion>();
                await WriteControlPointCharacteristicAsync(ByteEncoder.decode(StringTable.GetString269()));
                // The timeout is in seconds; the default of 5 becomes 5000 ms. Result is read only
                // after this await, so it does not block.
                await RunWithTimeoutAsync(timeout * 1000, versionSource.Task, StringTable.GetString270());
                response = versionSource.Task.Result;
            }
            catch (Exception ex)
            {
                // An exception whose InnerException is a TimeoutRejectedException gives version
                // 0.0.0; any other exception is rethrown.
                if (ex.InnerException is TimeoutRejectedException)
                    response = new FirmwareVersion(0, 0, 0);
                else
                    throw ex;
            }

            return response;
        }

        public async Task<PairingMode> getBootloaderType(int timeout = 5)
        {
            PairingMode response;
            try
            {
                typeSource = new TaskCompletionSource<PairingMode>();
                await WriteControlPointCharacteristicAsync(ByteEncoder.decode(StringTable.GetString271()));
                await RunWithTimeoutAsync(timeout * 1000, typeSource.Task, StringTable.GetString272());
                response = typeSource.Task.Result;
            }
            catch (Exception ex)
            {
                // As with the version query, a wrapped TimeoutRejectedException gives
                // PairingMode.None, and other failures propagate.
                if (ex.InnerException is TimeoutRejectedException)
                    response = PairingMode.None;
                else
                    throw ex;
            }

            return response;
        }

        public async Task stopBleService()
        {
            LogMessage(StringTable.GetString273());
            await dispose();
        }

        public async Task dispose()
        {
            LogMessage(StringTable.GetString274());
            try
            {
                if (ConnectedDevice != null)
                {
                    await Adapter.DisconnectDeviceAsync(ConnectedDevice);
                }

                if (ConnectedDevice != null)
                {
                    LogMessage(StringTable.GetString275());
                    // Waits up to 12 s for a disconnect event to complete DisconnectSource. The
                    // pessimistic strategy returns on time even if that task never completes.
                    await Policy.TimeoutAsync(TimeSpan.FromMilliseconds(DisconnectTimeoutMs), TimeoutStrategy.Pessimistic).ExecuteAsync(
                         () => GetDisconnectTask()
                     );
                }
            }
            finally
            {
                // Runs even if disconnecting throws or times out, so the handlers are detached and
                // the client is cleaned up in every case.
                if (DisconnectedHandler != null)
                    Adapter.DeviceDisconnected -= DisconnectedHandler;
                if (ConnectionLostHandler != null)
                    Adapter.DeviceConnectionLost -= ConnectionLostHandler;
                cleanUp();
            }
        }


        protected IDevice FindConnectedDevice(Guid id)
        {
            // Iterates over a copy, so changes to the adapter's list during the loop do not affect
            // it. Returns the first device with a matching id, or null.
            IList<IDevice> list = new List<IDevice>(Adapter.ConnectedDevices);
            if (list != null && list.Count != 0)
            {
                foreach (IDevice item in list)
                {
                    if (item.Id == id)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        protected async Task InitializeServicesAsync(IDevice device)
        {
            ((ICollection<IDevice>)Adapter.DiscoveredDevices).Remove(device);
            int num = 0;
            TimeoutRejectedException into = null;
            try
            {
                // The first service whose id matches either GUID from the string table decides the
                // client type. If neither matches, dfuClient keeps its previous value.
                IList<IService> services = await RunWithTimeoutAsync(ServiceDiscoveryTimeoutMs, device.GetServicesAsync(), StringTable.GetString276());
                if (services != null && services.Count > 0)
                {
                    foreach (IService item in services)
                    {
                        if (item.Id == Guid.Parse(StringTable.GetString200()))
                        {
                            dfuClient = new ControlPointClient(device, item);
                            break;
                        }
                        if (item.Id == Guid.Parse(StringTable.GetString202()))
                        {
                            dfuClient = new NordicDfuClient(device, item);
                            break;
                        }
                    }
                }
            }
            catch (TimeoutRejectedException inTo)
            {
                into = inTo;
                num = 1;
            }

            // A TimeoutRejectedException caught above is held and rethrown after a 3 second pause.
            if (num == 1)
            {
                await Task.Delay(3000);
                throw into;
            }
        }

        protected async Task<IDevice> ConnectToDeviceAsync(Guid id)
        {
            IDevice knownDevice = null;

            int i = 0;
            // Up to four attempts, each cancelled after 40 s. A DeviceConnectionException whose
            // message contains the table string is retried after 1 s on attempts 1 to 3 and thrown
            // on the fourth. Other messages are thrown at once. A cancellation is retried twice
            // and thrown on the third.
            while (i < 4)
            {
                using (var src = new CancellationTokenSource(ConnectTimeoutMs))
                {
                    try
                    {
                        knownDevice = await Adapter.ConnectToKnownDeviceAsync(id, new ConnectParameters(), src.Token);
                        return knownDevice;
                    }
                    catch (DeviceConnectionException e)
                    {
                        if (e.Message.Contains(StringTable.GetString137()) && i < 3)
                        {
                            await Task.Delay(1000);
                        }
                        else
                            throw e;
                    }
                    catch (TaskCanceledException e)
                    {
                        if (i >= 2)
                            throw e;
                    }

                }

                i++;
            }

            return knownDevice;
        }

        public void IsForceRefreshCache(bool value)
        {
            this.Adapter.IsForceRefreshCache = value;
        }

        private void OnDeviceDisconnected(object sender, DeviceEventArgs e)
        {
            // The adapter raises these events for every device, so only this device's id is
            // handled. TrySetResult tolerates repeated events.
            if (e.Device.Id.Equals(this.DeviceId))
            {
                LogMessage(StringTable.GetString114());
                connectionStatusHandler?.Invoke(e.Device.Id, false, StringTable.GetString198(), e.DeviceConnStatus);
                DisconnectSource.TrySetResult(false);
            }
        }

        private void OnDeviceConnectionLost(object sender, DeviceErrorEventArgs e)
        {
            if (e.Device.Id.Equals(this.DeviceId))
            {
                LogMessage(StringTable.GetString199());
                connectionStatusHandler?.Invoke(e.Device.Id, false, StringTable.GetString141(), e.DeviceConnStatus);
                DisconnectSource.TrySetResult(true);
            }
        }

        private Task<bool> GetDisconnectTask()
        {
            return DisconnectSource.Task;
        }

        protected void LogMessage(string message)
        {
            Console.WriteLine(DateTime.Now.ToString(StringTable.GetString196()) + StringTable.GetString197() + message);
        }

        protected async Task<T0> RunWithTimeoutAsync<T0>(int timeout, Task<T0> task, string deviceName)
        {
            try
            {
                AsyncTimeoutPolicy timeoutPolicy = Policy.TimeoutAsync(TimeSpan.FromMilliseconds(timeout), TimeoutStrategy.Pessimistic);
                Task<T0> policyResultTask = timeoutPolicy.ExecuteAsync(() => task);
                // If DisconnectSource finishes first, the service is stopped and an
                // ArchiveException reports deviceName. A DisconnectSource already completed before
                // the call takes this path at once.
                if ((await Task.WhenAny(DisconnectSource.Task, policyResultTask)).Equals(DisconnectSource.Task))
                {
                    await stopBleService();

                    throw new ArchiveException { Detail = deviceName };
                }
                // If the policy task faulted, reading Result throws an AggregateException whose
                // InnerException is the original error. That is the shape getBootloaderVersion and
                // getBootloaderType test for.
                return policyResultTask.Result;
            }
            catch (TimeoutRejectedException ex)
            {
                // A TimeoutRejectedException that reaches this catch also stops the service before
                // it is rethrown.
                await stopBleService();
                throw ex;
            }
        }

        protected virtual void HandleNotification(byte[] data)
        {
            // Six bytes starting 16, 18 are a version reply, and bytes 2 to 5 are parsed. Three
            // bytes starting 16, 19 are a type reply, and byte 2 becomes the PairingMode. Anything
            // else, including null, goes to the data subscribers.
            if (data != null && data.Length == 6 && data[0] == 16 && data[1] == 18)
            {
                byte[] array = new byte[4]
                {
                    data[2],
                    data[3],
                    data[4],
                    data[5]
                };
                FirmwareVersion version = FirmwareVersion.parseVersion(array);
                versionSource.TrySetResult(version);
            }
            else if (data != null && data.Length == 3 && data[0] == 16 && data[1] == 19)
            {
                PairingMode result = (PairingMode)data[2];
                typeSource.TrySetResult(result);
            }
            else
            {
                dataReceivedHandler?.Invoke(data);
            }
        }

        public async Task<WriteResult> writeValueNoResponseAsync(byte[] data, int timeouts = 1000)
        {
            // timeouts is in seconds, so the default of 1000 becomes 1,000,000 ms, about 16.7
            // minutes.
            return await RunWithTimeoutAsync(timeouts * 1000, dfuClient.writeValueNoResponseAsync(data), StringTable.GetString277());
        }

        public async Task<bool> WriteControlPointCharacteristicAsync(byte[] data, int timeouts = 10)
        {
            // The default of 10 seconds becomes a 10000 ms limit. A disconnect during the write
            // still ends the wait early.
            return await RunWithTimeoutAsync(timeouts * 1000, dfuClient.WriteControlPointCharacteristicAsync(data), StringTable.GetString277());
        }

        public async Task<bool> WritePacketCharacteristicWithouResponeAsync(byte[] data)
        {
            // Awaits the client directly, with no time limit and no race against DisconnectSource.
            return await dfuClient.WritePacketCharacteristicWithouResponeAsync(data);
        }

        public void cleanUp()
        {
            dfuClient?.cleanUp();
        }

        public async Task<bool> discoverCharacteristic()
        {
            try
            {
                // Allows 7000 ms. Any failure, whether timeout, disconnect or client error,
                // disposes the connection before the exception is rethrown.
                return await RunWithTimeoutAsync(CharacteristicTimeoutMs, dfuClient.discoverCharacteristic(), StringTable.GetString0());
            }
            catch (Exception ex)
            {
                await dispose();
                throw ex;
            }
        }
    }
}
