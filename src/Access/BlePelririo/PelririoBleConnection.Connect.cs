/*
 * Manages one BLE link to a reader over the shared Plugin.BLE adapter. It connects, finds the
 * service and its three characteristics, reads, writes, switches notifications on and off, and
 * disconnects. A TaskCompletionSource in _waitDisconnect tracks each connection: a connect
 * installs a fresh source, and the adapter's disconnect or connection-lost handlers complete it
 * after freeing the shared device communication, so a later connect can wait for the earlier link
 * to end. ConnectToKnownDeviceAsync fills in the default characteristics that WriteAsync,
 * StartUpdateAsync and StopUpdateAsync use when given null. When a device is set, reads, writes
 * and notification calls check the adapter's connected list first, add timings to Stats when it is
 * set, and turn failures into ResultException or CharacteristicException.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using App.Bluetooth;
using App.Readers;
using Messages;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Plugin.BLE;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.BLE;

namespace BlePelririo
{
    /// <summary>
    /// Cette partie concerne la reconnexion
    /// </summary>
    public partial class PelririoBleConnection : ICharacteristicSession, IBleAdapterService, IBluetoothDevice
    {
        /// <summary>
        /// Pending while a connection made by this object is considered open. Disconnect completes
        /// it, and ConnectAsync and ConnectToKnownDeviceAsync replace it. Null before the first
        /// connect.
        /// </summary>
        TaskCompletionSource<bool> _waitDisconnect = null;
        /// <summary>
        /// Backing field of the Device property; the setter stores null when the value given is not
        /// a PluginDevice, and the connection checks below are skipped while it is null.
        /// </summary>
        PluginDevice _device;

        /// <summary>
        /// Both handlers are attached to the process-wide adapter, so they stay attached for the
        /// life of this object; a second instance adds a second pair of handlers.
        /// </summary>
        public PelririoBleConnection()
        {
            Adapter = CrossBluetoothLE.Current.Adapter;
            Adapter.DeviceDisconnected += Adapter_DeviceDisconnected;
            Adapter.DeviceConnectionLost += Adapter_DeviceConnectionLost;
        }

        /// <summary>
        /// Only completes the current source and never replaces it; TrySetResult makes repeated
        /// calls harmless once the source has completed.
        /// </summary>
        private void Disconnect()
        {
            this.Trace(LogMessages.eU());
            if (_waitDisconnect != null)
            {
                this.Trace(LogMessages.eu());
                _waitDisconnect.TrySetResult(true);
            }
        }

        /// <summary>
        /// The shared device communication is freed before waiters are released, so code resumed by
        /// the completed source does not find the old communication still held.
        /// </summary>
        private void ReleaseDevice()
        {
            this.Trace(LogMessages.eV());
            PelririoDeviceCommProvider.FreePelririoDeviceComm();
            Disconnect();
        }

        /// <summary>
        /// Acts on every disconnection the adapter reports, including one requested through
        /// DisconnectAsync; e.Device is not examined.
        /// </summary>
        private void Adapter_DeviceDisconnected(object sender, DeviceEventArgs e)
        {
            this.Trace(LogMessages.eY());
            if (_myDisconnected != null)
            {
                this.Trace(LogMessages.ey());
                _myDisconnected(sender, EventArgs.Empty);
            }

            ReleaseDevice();
        }

        /// <summary>
        /// Subscribers here are the ones added through the public OperationCompleted event, and
        /// they receive the adapter's error text as the message.
        /// </summary>
        private void Adapter_DeviceConnectionLost(object sender, DeviceErrorEventArgs e)
        {
            this.Trace(LogMessages.eZ());
            if (_myConnectionLost != null)
            {
                this.Trace(LogMessages.ez());
                var args = new MessageEventArgs();
                args.SetMessage(e.ErrorMessage);
                _myConnectionLost(sender, args);
            }

            ReleaseDevice();
        }

        /// <summary>
        /// Connects to _device without discovering services. When the current source is still
        /// pending, the connect is put off on the thread pool until that source completes;
        /// otherwise it starts at once. Example: called while linked, the returned task finishes
        /// only after the disconnect event completes the old source and the new connect ends.
        /// </summary>
        public Task ConnectAsync()
        {
            Task taskConnect = null;
            if (_waitDisconnect != null && !_waitDisconnect.Task.IsCompleted)
            {
                var pDisconnect = _waitDisconnect.Task;
                // The new source is created only once the old one completes, so that the
                // disconnect event completes the source this connect is waiting on.
                taskConnect = Task.Run(async () =>
                {
                    await pDisconnect;
                    _waitDisconnect = new TaskCompletionSource<bool>();
                    // Throws NullReferenceException inside the returned task if _device is still
                    // null.
                    await Adapter.ConnectToDeviceAsync(_device.Device);

                });
            }
            else
            {
                _waitDisconnect = new TaskCompletionSource<bool>();
                taskConnect = Adapter.ConnectToDeviceAsync(_device.Device);
            }

            return taskConnect;
        }

        #region Restart, off, on Bluetooth

        /// <summary>
        /// Connects and prepares the service for the device already set in Device. If a link is
        /// open, it is closed first and the method waits up to 8000 ms for the disconnect event
        /// before reconnecting.
        /// </summary>
        public async Task ConnectToKnownDeviceAsync(BLEParams bleParams)
        {
            this.Trace(LogMessages.Fl());
            // Clearing these first means a failed preparation leaves no references from the
            // previous session for the default-characteristic fallbacks to use.
            Service = null;
            Characteristic = null;
            PendingCharacteristic = null;
            ActiveCharacteristic = null;

            try
            {
                if (_waitDisconnect != null && !_waitDisconnect.Task.IsCompleted)
                {
                    var task = _waitDisconnect.Task;
                    if (task != null)
                    {
                        this.Trace("BLE is already connected, DisconnectingAsync...");
                        await DisconnectAsync();
                        // On timeout the returned task is cancelled, so this await throws and the
                        // catch below reports DeviceNotFound rather than reconnecting over a link
                        // that may still be open.
                        await WaitForTaskWithTimeoutAsync(task, 8000);
                        this.Trace("Disconnected");
                    }
                    // The new source is made only after the old one is observed complete, so the
                    // disconnect event of the old link cannot complete the new one.
                    _waitDisconnect = new TaskCompletionSource<bool>();
                    await PrepareBleConnectionAsync(bleParams);
                    this.Trace("BLE Reconnected");
                }
                else
                {
                    _waitDisconnect = new TaskCompletionSource<bool>();
                    this.Trace(LogMessages.Fn());
                    await PrepareBleConnectionAsync(bleParams);
                    this.Trace("BLE Connected");
                }
            }
            catch (Exception ex)
            {
                // Completing the new source releases any ConnectAsync call that is waiting on it.
                Disconnect();

                this.Trace("COnnectionManager.ConnectToKnownPelririoAsync" + ex);
                // ResultException instances, such as the service-not-found error, pass through
                // unchanged; any other failure, including timeouts and malformed UUIDs, becomes
                // DeviceNotFound.
                throw (ex is ResultException) ? ex : new ResultException(ReaderEventCode.DeviceNotFound, ex.ToString());
            }
        }

        /// <summary>
        /// Connects to the known device within ConnectTimeout, then takes the service named by
        /// bleParams and its write (command), notify and read characteristics.
        /// </summary>
        private async Task PrepareBleConnectionAsync(BLEParams bleParams)
        {
            if (_device == null)
            {
                throw new ResultException(ReaderEventCode.DeviceNotFound, "No known device to connect");
            }

            // The caller has already made the new disconnect source, so the adapter connects
            // directly rather than through ConnectAsync, which would wait on that source.
            await WaitForTaskWithTimeoutAsync(Adapter.ConnectToDeviceAsync(_device.Device), ConnectTimeout);

            // Guid.Parse throws FormatException on a malformed UUID string in bleParams.
            Service = await _device.Device.GetServiceAsync(Guid.Parse(bleParams.ServiceUUID));
            if (Service == null)
            {
                throw new ResultException(ReaderEventCode.DeviceNotFound, "Service " + bleParams.ServiceUUID + " not found");
            }

            // Write goes to ActiveCharacteristic, notify to Characteristic and read to
            // PendingCharacteristic; the public WriteAsync and the update methods fall back on the
            // first two.
            ActiveCharacteristic = await Service.GetCharacteristicAsync(Guid.Parse(bleParams.WriteCharacteristicUUID));
            Characteristic = await Service.GetCharacteristicAsync(Guid.Parse(bleParams.NotifyCharacteristicUUID));
            PendingCharacteristic = await Service.GetCharacteristicAsync(Guid.Parse(bleParams.ReadCharacteristicUUID));
        }

        #endregion Restart, off, on Bluetooth
        #region Disconnect

        /// <summary>
        /// Asks the adapter to drop the link only when it still lists the device as connected.
        /// Errors are logged and never rethrown, so callers in catch blocks can await it and still
        /// throw their own error.
        /// </summary>
        public async Task DisconnectAsync()
        {
            try
            {
                if (_device != null &&
                    ExistingConnectedDevice(_device.Id))
                {
                    Log.Info(ClassName, "--- DisconnectAsync");

                    var stopwatch = new System.Diagnostics.Stopwatch();
                    stopwatch.Start();
                    // Plugin.BLE reports a requested disconnection through DeviceDisconnected,
                    // whose handler frees the device communication and completes _waitDisconnect.
                    await Adapter.DisconnectDeviceAsync(_device.Device).ConfigureAwait(false);
                    stopwatch.Stop();
                    Console.WriteLine("[DisconnectAsync] took " + stopwatch.ElapsedMilliseconds);

                    Log.Info(ClassName, "--- DisconnectAsync Done");
                }
                else
                {
                    Log.Info(ClassName, "--- DisconnectAsync skipped, maybe disconnected");
                }
            }
            catch (Exception e)
            {
                Log.Exception(ClassName, "--- DisconnectAsync() error", e);
            }
        }

        /// <summary>
        /// Same steps as DisconnectAsync; only the level of the first log entry differs.
        /// </summary>
        public async Task DisconnectLostAsync()
        {
            try
            {
                if (_device != null &&
                    ExistingConnectedDevice(_device.Id))
                {
                    Log.Debug(ClassName, "--- DisconnectAsync");

                    var stopwatch = new System.Diagnostics.Stopwatch();
                    stopwatch.Start();
                    await Adapter.DisconnectDeviceAsync(_device.Device).ConfigureAwait(false);
                    stopwatch.Stop();
                    Console.WriteLine("[DisconnectAsync] took " + stopwatch.ElapsedMilliseconds);

                    Log.Info(ClassName, "--- DisconnectAsync Done");
                }
                else
                {
                    Log.Info(ClassName, "--- DisconnectAsync skipped, maybe disconnected");
                }
            }
            catch (Exception e)
            {
                Log.Exception(ClassName, "--- DisconnectAsync() error", e);
            }
        }

        /// <param name="pId"></param>
        /// <returns></returns>
        private bool ExistingConnectedDevice(Guid pId)
        {
            // object.Equals on the boxed Guids compares their values; an empty connected list
            // yields false.
            return Adapter.ConnectedDevices.Any((d => object.Equals(pId, d.Id)));
        }
        #endregion Disconnect

        /// <inheritdoc/>
        /// <summary>
        /// Lit ou recupère une réponse de la characteristic
        /// </summary>
        /// <returns></returns>
        public async Task<byte[]> ReadAsync(ICharacteristic charac)
        {
            CancellationTokenSource cts = null;
            var stopwatchTimeRead = new System.Diagnostics.Stopwatch();
            if (Stats != null)
            {
                stopwatchTimeRead.Start();
            }

            try
            {
                byte[] data = null;

                // we try 3 times to read the value
                var indexRead = 0;
                Exception e;
                if (charac != null)
                {
                    while (indexRead < 3)
                    {
                        // A lost link ends the retries at once; the outer catch then disconnects
                        // and reports ReadFailed.
                        if (_device != null && !(ExistingConnectedDevice(_device.Id)))
                        {
                            indexRead = 3;
                            throw new Exception("BleConnectionManager is not connected. Nothing to read");
                        }

                        try
                        {
                            this.Trace($"[ReadAsync] blabla2");
                            cts = new CancellationTokenSource(2000);
                            // Exemple [https://github.com/xabre/xamarin-bluetooth-le/blob/master/Sample/BluetoothLEExample/ViewModels/CharacteristicDetailPageViewModel.cs]
                            data = await charac.ReadAsync(cts.Token);
                            this.Trace($"[ReadAsync] blabla3");
                            // Leaves the loop on the first successful read; the finally below
                            // still disposes the token source.
                            break;
                        }
                        catch (Exception exception)
                        {
                            e = exception;
                            this.Trace(LogMessages.FU() + exception);
                        }
                        finally
                        {
                            if (cts != null)
                            {
                                cts.Dispose();
                                cts = null;
                            }
                        }

                        // Only the last attempt's exception escapes; earlier ones are logged and
                        // dropped.
                        if (indexRead >= 2)
                        {
                            throw e;
                        }
                        else
                        {
                            await Task.Delay(50);
                        }

                        indexRead++;
                    }
                }

                return data;
            }
            catch (Exception ex)
            {
                this.Trace(string.Format(LogMessages.Fu(), ex));
                // Whatever the cause, the link is closed before ReadFailed is thrown, so the
                // caller must reconnect before reading again.
                await DisconnectAsync();
                throw new ResultException(ReaderEventCode.ReadFailed, ex.ToString());
            }
            finally
            {
                stopwatchTimeRead.Stop();
                if (Stats != null)
                {
                    // Added rather than assigned, so Stats.TimeRead totals every read, failed ones
                    // included.
                    Stats.TimeRead += stopwatchTimeRead.ElapsedMilliseconds;
                }
            }
        }

        /// <summary>
        /// Active les notifications BLE de la characteristic, exemple
        /// [https://github.com/xabre/xamarin-bluetooth-le/blob/master/Sample/BluetoothLEExample/ViewModels/CharacteristicDetailPageViewModel.cs]
        /// </summary>
        /// <returns></returns>
        public async Task StartUpdateAsync(ICharacteristic charac)
        {
            this.Trace(LogMessages.FV());

            // This check is outside the try, so a missing link throws a plain Exception without
            // the disconnect and wrapping done below.
            if (_device != null && !(ExistingConnectedDevice(_device.Id)))
            {
                throw new Exception("BleConnectionManager is not connected. StartUpdateAsync fails");
            }

            var stopwatchStartUpdate = new System.Diagnostics.Stopwatch();

            if (Stats != null)
            {
                stopwatchStartUpdate.Start();
            }

            try
            {
                if (charac == null)
                {
                    charac = Characteristic;
                }

                // When both charac and Characteristic are null, nothing is enabled and no error is
                // raised.
                if (charac != null)
                {
                    var task = charac.StartUpdatesAsync();
                    await WaitForTaskWithTimeoutAsync(task, 5000);
                }
            }
            catch (Exception e)
            {
                this.Trace($"Start Update Notify {e}");
                await DisconnectAsync();
                throw new ResultException(ReaderEventCode.StartUpdateFailed, e.ToString());
            }
            finally
            {
                if (Stats != null)
                {
                    // Elapsed time is read before Stop; assigned, not added, so only the latest
                    // call is kept.
                    Stats.TimeStartUpdate = stopwatchStartUpdate.ElapsedMilliseconds;
                    stopwatchStartUpdate.Stop();
                }
            }
        }

        /// <summary>
        /// Si les notificatiosn sont activéés, les désactiver
        /// Fonctionne avec la méthode StartUpdateAsync
        /// </summary>
        /// <param name="charac"></param>
        /// <returns></returns>
        public async Task StopUpdateAsync(ICharacteristic charac)
        {
            this.Trace(LogMessages.Fw());

            if (_device != null && !(ExistingConnectedDevice(_device.Id)))
            {
                this.Trace("StopUpdateAsync fails, Start Update Notify");
                // Completes the current source before throwing, so a waiting ConnectAsync can
                // proceed even though no disconnect event arrived.
                Disconnect();
                throw new Exception("BleConnectionManager is not connected. StartUpdateAsync fails");
            }

            var stopwatchTimeStopUpdate = new System.Diagnostics.Stopwatch();

            if (Stats != null)
            {
                stopwatchTimeStopUpdate.Start();
            }

            try
            {
                if (charac == null)
                {
                    charac = Characteristic;
                }

                if (charac != null)
                {
                    var task = charac.StopUpdatesAsync();
                    await WaitForTaskWithTimeoutAsync(task, 5000);
                }
            }
            catch (Exception e)
            {
                this.Trace($"Stop Update Notify {e}");
                throw new ResultException(ReaderEventCode.UpdateNotifyFailed, e.ToString());
            }
            finally
            {
                if (Stats != null)
                {
                    Stats.TimeStopUpdate = stopwatchTimeStopUpdate != null ? stopwatchTimeStopUpdate.ElapsedMilliseconds : -1;
                    stopwatchTimeStopUpdate.Stop();
                }
            }
        }

        /// <summary>
        /// Méthode WriteAsync qui prend en charge à la fois un arry de data et une charactéristique
        /// en plus d'un champ type de write [commande CHARACTERISTIC_WRITE_TYPE]
        /// </summary>
        /// <param name="data"></param>
        /// <param name="charac"></param>
        /// <param name="writeType"></param>
        /// <returns></returns>
        private async Task<bool> WriteAsync(
            ICharacteristic charac,
            byte[] data,
            CharacteristicWriteType writeType)
        {
            CancellationTokenSource cts = null;
            var stopwatchTimeWrite = new System.Diagnostics.Stopwatch();
            if (Stats != null)
            {
                stopwatchTimeWrite.Start();
            }

            this.Trace($"[WriteAsync] -> array: {HexConverter.ToHex(data)}");
            try
            {
                var result = false;

                if (charac != null)
                {
                    // The write type is stored on the characteristic object, so it stays in force
                    // for later writes that do not set it.
                    charac.WriteType = writeType;
                    // we try ten times to write the value
                    var indexRead = 0;
                    Exception e;
                    while (indexRead < 10)
                    {
                        // A lost link stops the attempts at once and goes to the outer catch,
                        // which disconnects and throws CharacteristicException.
                        if (_device != null && !(ExistingConnectedDevice(_device.Id)))
                        {
                            indexRead = 10;
                            throw new Exception("BleConnectionManager is not connected. Nothing to Write");
                        }

                        try
                        {
                            cts = new CancellationTokenSource(1000);

                            this.Trace("[WriteAsync] -> " + indexRead);
                            result = await charac.WriteAsync(data, cts.Token);

                            break;
                        }
                        catch (Exception ex)
                        {
                            e = ex;
                            this.Trace($"[WriteAsync] [{indexRead}] Exception thrown: {e}");
                        }
                        finally
                        {
                            this.Trace("[WriteAsync] Disposing cts for writing operation");
                            if (cts != null)
                            {
                                cts.Dispose();
                                cts = null;
                            }
                        }

                        if (indexRead >= 10)
                        {
                            throw e;
                        }
                        else
                        {
                            await Task.Delay(50);
                        }

                        indexRead++;
                    }
                }

                // result stays false when charac is null or when every attempt threw.
                return result;
            }
            catch (Exception ex)
            {
                this.Trace($"[WriteAsync] Exception thrown: {ex}");
                await DisconnectAsync();
                // charac is non-null here, because nothing inside the try can throw unless charac
                // was set.
                throw new CharacteristicException("CHARACTERISTIC_WRITE_ERROR", charac.Uuid, ex.StackTrace);
            }
            finally
            {
                if (Stats != null)
                {
                    // Added rather than assigned, so Stats.TimeWrite totals every write.
                    Stats.TimeWrite += stopwatchTimeWrite != null ? stopwatchTimeWrite.ElapsedMilliseconds : -1;
                    stopwatchTimeWrite.Stop();
                }
            }
        }

        #region Wrappers of WriteAsync interface
        /// <summary>
        /// Les commandes sont en write de type write request
        /// </summary>
        /// <param name="data"></param>
        /// <param name="charac"></param>
        /// <returns></returns>
        public Task<bool> WriteAsync(byte[] data, ICharacteristic charac)
        {
            this.Trace(LogMessages.ew());

            if (charac == null)
            {
                charac = ActiveCharacteristic;
            }

            return WriteAsync(charac, data, CharacteristicWriteType.WithResponse);
        }

        /// <inheritdoc/>
        public Task<bool> WriteWithouResponeAsync(byte[] data, ICharacteristic charac)
        {
            try
            {
                this.Trace(LogMessages.eX());

                if (charac == null)
                {
                    charac = ActiveCharacteristic;
                }

                return WriteAsync(charac, data, CharacteristicWriteType.WithoutResponse);
            }
            catch (Exception ex)
            {
                Log.Exception(ClassName, "Characteristic Write Response failed", ex);
            }

            return Task.FromResult(false);
        }
        #endregion Wrappers of WriteAsync interface

        #region Wrappers for Task
        /// <summary>
        /// This method permit to wait for a timeout between Task is completed or not
        /// if timeout is reached, the returned task is cancelled
        /// </summary>
        /// <param name="task">Task on which wait its completion</param>
        /// <param name="timeout">the timeout in ms before raise task exceded timeout</param>
        /// <returns>an asynchrous task for Task</returns>
        private Task WaitForTaskWithTimeoutAsync(Task task, int timeout)
        {
            this.Trace(LogMessages.eW());
            var ts = new TaskCompletionSource<bool>();

            var cts = new CancellationTokenSource(timeout);
            {
                // The registration runs on the timer thread when the token expires; disposing cts
                // after task completes keeps it from firing later.
                cts.Token.Register(() =>
                {
                    this.Trace("Disconnected Task Timeout");
                    ts.TrySetCanceled();
                });

                Task.Run(async () =>
                {
                    this.Trace(LogMessages.fb());
                    // If task faults, this await throws inside the lambda, ts is not completed
                    // here, and the returned task is only cancelled when the timeout fires; the
                    // original exception is not carried to it.
                    await task;
                    this.Trace("[WaitForTaskWithTimeoutAsync] Registering callback on CancellationTokenSource");

                    try
                    {
                        this.Trace(LogMessages.fc());
                        cts.Dispose();
                    }
                    catch (Exception exception)
                    {
                        this.Trace("[WaitForTaskWithTimeoutAsync] Failed to dispose cts " + exception);
                    }

                    this.Trace("[WaitForTaskWithTimeoutAsync] Setting result for TCS");

                    ts.TrySetResult(true);
                    this.Trace(LogMessages.fE());
                }).Forget();
                return ts.Task;
            }


        }
        #endregion Wrappers for Task
    }
}
