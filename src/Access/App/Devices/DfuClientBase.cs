using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Ble;
using Resources;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace App.Devices {

    /// <summary>
    /// Shared write, retry and notification plumbing for DFU clients. Subclasses supply the
    /// characteristics and set device so the connection check can run.
    /// </summary>
    public abstract class DfuClientBase {
        protected const  int         WriteTimeoutMs = 1000;
        protected        IDevice     device         = null;
        protected        IAdapter    adapter        = CrossBluetoothLE.Current.Adapter;


        //EVENTS

        private DataReceivedHandler dataReceived;

        public void AddValueChangedHandler(DataReceivedHandler value) {
            dataReceived += value;
        }

        public void RemoveValueChangedHandler(DataReceivedHandler value) {
            dataReceived -= value;
        }


        // To make sure the CardSimBleService can be mocked.
        // abstract function's accessibility level  is chosen public
        public abstract Task<WriteResult> writeValueNoResponseAsync(byte[] data);

        public abstract Task<bool> WriteControlPointCharacteristicAsync(byte[] data);

        public abstract Task<bool> WritePacketCharacteristicWithouResponeAsync(byte[] data);

        public abstract void cleanUp();

        public abstract Task<bool> discoverCharacteristic();


        //LOGIC

        /// <summary>
        ///     if a device that has a specific id is connected then true
        /// </summary>
        /// <param name="id">device id</param>
        /// <returns></returns>
        protected bool IsDeviceConnected(Guid id) {
            // Matches by device Id, so an IDevice instance from another scan still counts as
            // connected.
            return adapter.ConnectedDevices.Any(o => Equals(id, o.Id));
        }


        /// <summary>
        ///     Write data array in characteristics, retrying when the write fails
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="data"></param>
        /// <param name="writeType"></param>
        /// <returns>true if the write was successful, false otherwise</returns>
        protected async Task<bool> WriteWithRetryAsync(ICharacteristic ch, byte[] data, CharacteristicWriteType writeType) {
            // Any failure inside, including a lost connection or the final retry, is rethrown as
            // one generic exception, so callers never see the original type.
            try {
                var tryCount = 0;
                var success  = false;
                // A missing characteristic returns false without throwing and without trying to
                // write.
                if (ch == null) return success;
                // WriteType stays set on the characteristic after this call, so later writes
                // through it use the same mode.
                ch.WriteType = writeType;
                // we need to try to write on the characteristics x times
                while (tryCount < 10)
                    try {
                        // With no device set, the connection check is skipped and only the write
                        // itself can fail.
                        if (device != null && !IsDeviceConnected(device.Id)) {
                            // Forcing the count to the limit makes the catch rethrow at once
                            // instead of retrying against a gone device.
                            tryCount = 10;
                            throw new Exception(Resources.StringTable.GetString206());
                        }

                        // Each attempt is capped at WriteTimeoutMs. Worst case is about 10 × (1000
                        // + 50) ms, roughly 10.5 s.
                        using (var tokenSource = new CancellationTokenSource(WriteTimeoutMs)) {
                            success = await ch.WriteAsync(data, tokenSource.Token);
                        }

                        // A write that completes but reports false is returned as is and is not
                        // retried.
                        return success;
                    }
                    catch (Exception ex) {
                        if (tryCount >= 10) throw;

                        await Task.Delay(50);
                    }
                    finally {
                        // Runs on return too, but it only matters for the retry paths.
                        tryCount++;
                    }

                return success;
            }
            catch (Exception) {
                throw new Exception(Resources.StringTable.GetString207());
            }
        }

        //HANDLER

        /// <summary>
        ///     Handle data changed of a characteristic
        /// </summary>
        /// <param name="sender"> characteristic sender </param>
        /// <param name="e"> characteristic args </param>
        public virtual void onCharacteristicDataChanged(object sender, CharacteristicUpdatedEventArgs e) {
            // Listeners get the characteristic's raw value bytes.
            dataReceived?.Invoke(e.Characteristic.Value);
        }
    }
}
