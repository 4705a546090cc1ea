/*
 * Connects as a BLE central to one known device and keeps that link for the life of a session.
 * StartCoreAsync connects by device id under a timeout, may request an MTU, finds the service and
 * characteristic, and subscribes to notifications that go to SubscribeDataReceived callers.
 * StopCoreAsync tears this down through ReleaseConnectionAsync. Adapter disconnect and
 * connection-lost events for this device id are passed to status subscribers and complete the
 * shared tcs. Release waits on tcs, and writeValueNoResponseAsync refuses to write once it has
 * completed.
 */
using App.Ble;
using App.Devices;
using Resources;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Polly;
using Polly.Timeout;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace App.Bluetooth
{
    /// <summary>
    /// 封装的ble中心设备
    /// </summary>
    public partial class DeviceConnection : BleServiceBase
    {
        /// <summary>
        /// Default connect timeout in seconds for both constructors, so 40 becomes 40000 ms.
        /// </summary>
        private const int DEBUG_DELAY = 40;
        /// <summary>
        /// Write timeout in seconds, multiplied by 1000 in writeValueNoResponseAsync; release also
        /// uses it for the header frame.
        /// </summary>
        private const int DEFAULT_WRITE_TIMEOUT_S = 1;

        /// <summary>
        /// Shared by all instances: each start takes the current value as its own number and
        /// increments it, and the number appears only in log lines.
        /// </summary>
        private static int instanceCount;
        private int currentServiceCounter;

        private IDevice device = null;
        private IService? service = null;

        /// <summary>
        /// Notifications arrive on characteristics; characteristicsWrite is the same object unless
        /// that one cannot be written.
        /// </summary>
        private ICharacteristic? characteristics = null;
        private ICharacteristic? characteristicsWrite = null;

        /// <summary>
        /// Kept in fields so release detaches exactly the delegates that start attached; release
        /// sets them to null afterwards.
        /// </summary>
        private EventHandler<DeviceEventArgs>? deviceEventHandle;
        private EventHandler<DeviceErrorEventArgs>? deviceErrorEventHandle;

        private readonly Guid deviceGuid;
        private readonly Guid serviceGuid;
        private readonly Guid characteristicGuid;

        /// <summary>
        /// Zero or less means StartCoreAsync requests no MTU.
        /// </summary>
        private int mtu;

        private ConnectionStatusHandler delegateConnectionState;
        private DataReceivedHandler writeDelegate;

        /// <summary>
        /// Read again at every start.
        /// </summary>
        private IAdapter adapter = CrossBluetoothLE.Current.Adapter;

        private SessionOptions centralOption = new SessionOptions();

        /// <summary>
        /// Set to false by a disconnect event and to true by connection loss; a new one is created
        /// at each start.
        /// </summary>
        private TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

        /// <summary>
        /// ble日志输出接口
        /// </summary>
        private TimedLogger xHandler = new TimedLogger(StringTable.GetString209());

        /// <summary>
        /// Milliseconds, set from the constructors' seconds argument.
        /// </summary>
        private int CONN_TIMEOUT_MS = 40000;

        public static int GetInstanceCount()
        {
            return instanceCount;
        }

        public static void SetInstanceCount(int value)
        {
            instanceCount = value;
        }

        public Guid GetDeviceGuid()
        {
            return deviceGuid;
        }

        public Guid GetServiceGuid()
        {
            return serviceGuid;
        }

        public Guid GetCharacteristicGuid()
        {
            return characteristicGuid;
        }

        public int GetMtu()
        {
            return mtu;
        }

        public void SetMtu(int value)
        {
            mtu = value;
        }

        private void Log(string message)
        {
            xHandler.Log(DateTime.Now.ToString(StringTable.GetString196()) + StringTable.GetString197() + message);
        }

        /// <summary>
        ///  Ble Central Constructor
        /// </summary>
        /// <param name="centralOption"> Ble 主机配置接口</param> 
        /// <param name="deviceGuid"> Ble 设备的Guid</param>
        /// <param name="connectTimeoutS"> 超时时间</param>
        public DeviceConnection(SessionOptions centralOption, Guid deviceGuid, int customMtu = 0,  int connectTimeoutS = DEBUG_DELAY)
        {
            this.centralOption = centralOption;
            this.deviceGuid = deviceGuid;
            // Only this constructor takes the service and characteristic ids from the string
            // table.
            this.serviceGuid = Guid.Parse(StringTable.GetString200());
            this.characteristicGuid = new Guid(StringTable.GetString201());
            SetMtu(customMtu);
            // For example, connectTimeoutS = 40 gives 40 * 1000 = 40000 ms.
            CONN_TIMEOUT_MS = connectTimeoutS * 1000;
        }

        /// <summary>
        /// Ble Central Constructor
        /// </summary>
        /// <param name="centralOption"> Ble 主机配置接口</param>
        /// <param name="device">ble 设备的Char串</param>
        /// <param name="service">ble 设备的服务</param>
        /// <param name="characteristic">ble 设备的特征</param>
        /// <param name="connectTimeoutS">超时时间</param>
        public DeviceConnection(SessionOptions centralOption, Guid device, Guid service, Guid characteristic,int customMtu = 0, int connectTimeoutS = DEBUG_DELAY)
        {
            this.centralOption = centralOption;
            this.deviceGuid = device;
            this.serviceGuid = service;
            this.characteristicGuid = characteristic;
            SetMtu(customMtu);
            CONN_TIMEOUT_MS = connectTimeoutS * 1000;
        }

        protected async override Task StartCoreAsync()
        {
            // 开启一个bleService 对记数
            int counter = GetInstanceCount();
            SetInstanceCount(counter + 1);
            currentServiceCounter = counter;
            device = null;
            adapter = CrossBluetoothLE.Current.Adapter;
            // A fresh source keeps a completion from the previous session from failing new writes
            // or ending release's wait at once.
            tcs = new TaskCompletionSource<bool>();
            deviceEventHandle = DeviceDisconnectedEvnet;
            deviceErrorEventHandle = DeviceConnectionLostEvent;
            // The handlers are attached before connecting, so a drop during setup still reaches
            // tcs and the status subscribers.
            adapter.DeviceDisconnected += deviceEventHandle;
            adapter.DeviceConnectionLost += deviceErrorEventHandle;
            try
            {

            Log(string.Format(StringTable.GetString283(), currentServiceCounter, this.GetDeviceGuid().ToString()));

            #region Polly ble Connect 
            // Polly's default optimistic timeout cancels the token passed to
            // ConnectToKnownDeviceAsync after CONN_TIMEOUT_MS and then throws
            // TimeoutRejectedException, which the catch below handles.
            var connectPolly = Policy.TimeoutAsync(TimeSpan.FromMilliseconds(CONN_TIMEOUT_MS)).ExecuteAsync(async (CancellationToken) =>
            {
                return await adapter.ConnectToKnownDeviceAsync(this.GetDeviceGuid(), default(ConnectParameters), CancellationToken);
            }, CancellationToken.None);

            device = await connectPolly;
            #endregion Polly ble Connect 

            Log(string.Format(StringTable.GetString284(), currentServiceCounter));

            if (GetMtu() > 0)
            {
                // The granted size is only logged; the mtu field keeps the requested value.
                int mtu = await device.RequestMtuAsync(GetMtu());
                Log(StringTable.GetString285() + mtu);
            }

            Log(string.Format(StringTable.GetString286(), currentServiceCounter));
            // The lookup must finish within 5500 ms; the characteristic lookup below gets 2000 ms.
            service = await WrapInTimeoutTask(5500, device.GetServiceAsync(this.GetServiceGuid()), StringTable.GetString276());

            // Release runs before the throw and clears deviceEventHandle, so the catch block does
            // not release a second time.
            if (service == null)
            {
                Log(string.Format(StringTable.GetString287(), currentServiceCounter));
                await ReleaseConnectionAsync();
                var serviceException = new CommandException();
                serviceException.SetErrorText(StringTable.GetString288());
                throw serviceException;
            }

            Log(string.Format(StringTable.GetString289(), currentServiceCounter));
            characteristics = await WrapInTimeoutTask(2000, service.GetCharacteristicAsync(this.GetCharacteristicGuid()), StringTable.GetString290());

            // If the characteristic is found but not writable, writes go to a second
            // characteristic in the same service. If it is missing, characteristicsWrite becomes
            // null and the check below fails.
            if (characteristics != null && characteristics.CanWrite == false)
            {
                characteristicsWrite = await service.GetCharacteristicAsync(new Guid(StringTable.GetString291()));
            }
            else
            {
                characteristicsWrite = characteristics;
            }

            if (characteristics == null || characteristicsWrite == null)
            {
                Log(string.Format(StringTable.GetString292(), currentServiceCounter));
                await ReleaseConnectionAsync();
                var characteristicException = new CommandException();
                characteristicException.SetErrorText(StringTable.GetString293());
                throw characteristicException;
            }

            Log(string.Format(StringTable.GetString294(), currentServiceCounter));

            // The handler is attached before StartUpdatesAsync so the first notifications are not
            // missed.
            characteristics.ValueUpdated += DataReceivedHandle;

            await WrapInTimeoutTask(5000, App.Ble.TaskExtensions.VoidToInt(characteristics.StartUpdatesAsync()), StringTable.GetString295());
            }
            catch
            {
                // This is null only when release already ran, as in the two failure branches
                // above.
                if (deviceEventHandle != null)
                {
                    // Errors from this cleanup are swallowed so the original exception is the one
                    // rethrown.
                    try { await ReleaseConnectionAsync(); } catch { }
                }
                throw;
            }
        }

        protected async override Task StopCoreAsync()
        {
            Log(string.Format(StringTable.GetString296(), currentServiceCounter));
            await ReleaseConnectionAsync();
        }

        private async Task ReleaseConnectionAsync()
        {
            Log(string.Format(StringTable.GetString297(), currentServiceCounter));

            try
            {
                // Unsubscribing first means no data reaches subscribers during teardown.
                if (characteristics != null) {
                    characteristics.ValueUpdated -= DataReceivedHandle;
                }

                // With the option set and a write characteristic available, the device is asked to
                // drop the link by sending it a header frame, instead of the adapter disconnecting;
                // neither call is awaited, and the loss is confirmed through tcs.
                if (centralOption != null && centralOption.GetDisconnectFromPelririo() == true && characteristicsWrite != null) {
                    writeValueNoResponseAsync(FrameHeader.Header, DEFAULT_WRITE_TIMEOUT_S);
                } else {
                    if (device != null) {
                        adapter.DisconnectDeviceAsync(device);
                    }
                }

                // The wait runs only when a device was connected. It is pessimistic because
                // tcs.Task ignores cancellation. If no event arrives within 12000 ms,
                // TimeoutRejectedException propagates after the finally block runs.
                if (device != null) {

                    Log(string.Format(StringTable.GetString298(), currentServiceCounter));

                    await (Policy.TimeoutAsync(
                        TimeSpan.FromMilliseconds(12000),
                        TimeoutStrategy.Pessimistic))
                    .ExecuteAsync(() => tcs.Task);
                }
            }
            finally
            {
                // The finally block detaches the handlers and clears the GATT objects even after a
                // timeout; the device field is kept.
                if (deviceEventHandle != null)
                    adapter.DeviceDisconnected -= deviceEventHandle;
                if (deviceErrorEventHandle != null)
                    adapter.DeviceConnectionLost -= deviceErrorEventHandle;
                deviceEventHandle = null;
                deviceErrorEventHandle = null;
                characteristicsWrite = null;
                characteristics = null;
                service = null;
            }
        }

        public override void SubscribeConnectionStatus(ConnectionStatusHandler value)
        {
            delegateConnectionState += value;
        }

        public override void UnsubscribeConnectionStatus(ConnectionStatusHandler value)
        {
            delegateConnectionState -= value;
        }

        public override void SubscribeDataReceived(DataReceivedHandler value)
        {
            writeDelegate += value;
        }

        public override void UnsubscribeDataReceived(DataReceivedHandler value)
        {
            writeDelegate -= value;
        }

        public async override Task<WriteResult> writeValueNoResponseAsync(byte[] data, int timeouts = DEFAULT_WRITE_TIMEOUT_S)
        {
            // Once a disconnect or loss event has completed tcs, writes fail at once. The header
            // frame sent during release still passes, because it is sent before that event.
            if (tcs.Task.IsCompleted == true) {
                return WriteResult.Failed;
            }

            if (characteristicsWrite == null) {
                return WriteResult.Failed;
            }

            // The write type is set on each call, because characteristicsWrite may be the same
            // object as the notify characteristic.
            characteristicsWrite.WriteType = CharacteristicWriteType.WithoutResponse;
            // The timeout argument is given in seconds, as the callers of IBleService pass it.
            bool b = await WrapInTimeoutTask(timeouts * 1000, characteristicsWrite.WriteAsync(data), StringTable.GetString0());
            // For example, the default timeout of 1 becomes a 1000 ms limit, and a false or
            // timed-out result maps to Failed.
            return b == true ? WriteResult.Success: WriteResult.Failed;
        }

        private void DataReceivedHandle(object? sender, CharacteristicUpdatedEventArgs et)
        {
            // The characteristic's current Value is passed as is to every data subscriber.
            var data = et.Characteristic.Value;
            writeDelegate?.Invoke(data);
        }

        #region Ble Event Listener
        public async Task<int> getCurrentDeviceRssi()
        {
            // The result is 0 when no device has been connected.
            int rissi = 0;
            if (device != null) {
                await device.UpdateRssiAsync();
                rissi = device.Rssi;
            }
            return rissi;
        }

        public void IsForceRefreshCache(bool value)
        {
            adapter.IsForceRefreshCache = value;
        }

        /// <summary>
        /// Ble Disconnected Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceDisconnectedEvnet(object? sender, DeviceEventArgs e)
        {
            // The adapter raises events for every device, so only this device id is handled.
            if (e.Device.Id.Equals(this.GetDeviceGuid()))
            {
                Log(string.Format(StringTable.GetString210(), currentServiceCounter));
                delegateConnectionState?.Invoke(e.Device.Id, false, StringTable.GetString198(), e.DeviceConnStatus);
                // TrySetResult allows both events, or repeats of one, to fire; only the first
                // completes tcs.
                tcs.TrySetResult(false);
            }
        }

        //Conn Exception
        private void DeviceConnectionLostEvent(object? sender, DeviceErrorEventArgs e)
        {
            if (e.Device.Id.Equals(this.GetDeviceGuid()))
            {
                Log(string.Format(StringTable.GetString211(), currentServiceCounter));
                delegateConnectionState?.Invoke(e.Device.Id, false, StringTable.GetString141(), e.DeviceConnStatus);
                tcs.TrySetResult(true);
            }
        }
        #endregion Ble Event Listener

        #region Ble Service Entrac

        /// <summary>
        /// Returns true without connecting; the connection is made in StartCoreAsync.
        /// </summary>
        public async Task<bool> startBleConnection()
        {
            return true;
        }

        /// <summary>
        /// Returns true without disconnecting, and the action is never invoked.
        /// </summary>
        public async Task<bool> cancelBleConnection(Action action = null)
        {
                return true;
        }

        #endregion
    }
}
