/*
 * Carries APDU exchanges over a BLE service. Incoming BLE data is gathered into a command buffer,
 * and readCommandApdu waits for that command, a disconnect or a timeout, whichever comes first.
 * OnDataReceived and readCommandApdu share state, commandSource and commandBuffer.
 * sendResponseApdu resets state to AwaitingCommand, so the next data chunk or read starts a fresh
 * buffer. startService must run before data is expected, and a disconnect or timeout stops the
 * service and drops the bleService reference.
 */
using App.Ble;
using Firmware;
using Resources;
using Newtonsoft.Json;
using Polly;
using Polly.Timeout;
using Cyrodor.ZalleRix.CardSimLib;
using System;
using System.IO;
using System.Threading.Tasks;

namespace App.Devices {
    public class BleCardChannel : IApduTransport {

        private IBleService bleService;
        private ExchangeState state;
        private TaskCompletionSource<byte[]> commandSource;

        private MemoryStream commandBuffer;
        /// <summary>
        /// Created once and never replaced, so after the first disconnect every later wait finishes
        /// with it at once.
        /// </summary>
        private TaskCompletionSource<bool> disconnectSource;

        private TimedLogger logger = new TimedLogger(StringTable.GetString129());

        public BleCardChannel(IBleService dataService) {
            this.disconnectSource = new TaskCompletionSource<bool>();
            this.bleService = dataService;
            this.bleService.SubscribeConnectionStatus(new ConnectionStatusHandler(this.OnConnectionStatusChanged));

        }

        private void OnConnectionStatusChanged(Guid deviceId, bool connected, string deviceName, Plugin.BLE.Abstractions.EventArgs.DeviceConnectionStatus status) {
            if (connected) {
                return;
            }
            // TrySetResult keeps repeated disconnect events from throwing on an already completed
            // source.
            this.disconnectSource.TrySetResult(true);
        }

        public async Task startService() {
            if (this.bleService != null) {
                this.bleService.SubscribeDataReceived(new DataReceivedHandler(this.OnDataReceived));
                await this.bleService.startBleService();
            } else {
                throw new ArgumentNullException(StringTable.GetString215());
            }

        }


        /// <summary>
        /// Each chunk is appended and commandSource is completed with the bytes so far; since a
        /// completion source completes only once, a reader gets what had arrived at the first
        /// completion, and later chunks only grow the buffer.
        /// </summary>
        private void OnDataReceived(byte[] data) {
            this.logger.Log($"{StringTable.GetString130()}{ByteEncoder.encode(data)}");
            if (this.state == ExchangeState.Closed) {
                return;
            }

            // Both this handler and readCommandApdu run this check, so whichever comes first after
            // a response creates the buffer and source, and the other reuses them.
            if (this.state == ExchangeState.AwaitingCommand) {
                this.state = ExchangeState.ReceivingCommand;
                this.commandSource = new TaskCompletionSource<byte[]>();
                this.commandBuffer = new MemoryStream();
            }


            this.commandBuffer.Write(data, 0, data.Length);
            this.commandSource.TrySetResult(this.commandBuffer.ToArray());
        }

        public async Task stopService() {
            if (this.bleService != null) {
                this.bleService.UnsubscribeDataReceived(new DataReceivedHandler(this.OnDataReceived));
                await this.bleService.stopBleService();
                // Clearing the reference makes later stopService calls do nothing.
                this.bleService = null;
            }
        }

        public async Task<byte[]> readCommandApdu(int timeouts = 1000) {

            if (this.state == ExchangeState.AwaitingCommand) {
                this.state = ExchangeState.ReceivingCommand;
                this.commandSource = new TaskCompletionSource<byte[]>();
                this.commandBuffer = new MemoryStream();
            }

            // Polly reads this int overload as seconds; the pessimistic strategy stops waiting
            // even though WhenAny takes no cancellation token.
            AsyncTimeoutPolicy policy =
                Policy
                .TimeoutAsync(timeouts, TimeoutStrategy.Pessimistic);


            try {
                // The result is whichever task finished first, told apart from the command by
                // reference equality with the disconnect task.
                Task resultTask = await policy.ExecuteAsync<Task>(this.WaitForCommandOrDisconnect);
                if (resultTask.Equals(this.disconnectSource.Task)) {
                    await this.stopService();
                    CommandException error = new CommandException();
                    error.SetErrorText(StringTable.GetString182());
                    throw error;
                }


            } catch (Polly.Timeout.TimeoutRejectedException) {
                Console.WriteLine(StringTable.GetString216());
                await this.stopService();
                CommandException error = new CommandException();
                error.SetErrorText(StringTable.GetString217());
                throw error;
            }


            // When the command task won, it is already complete, so this returns the buffered
            // bytes at once.
            return await this.commandSource.Task;
        }

        public async Task sendResponseApdu(byte[] reponseApdu, int timeouts = 1000) {
            // Set before writing, so the device's reply to this response opens a new buffer and
            // completion source.
            this.state = ExchangeState.AwaitingCommand;


            WriteResult result = await this.bleService.writeValueNoResponseAsync(reponseApdu, timeouts);
            if (result == WriteResult.Failed) {
                throw new Exception(StringTable.GetString184());
            }


        }

        public async Task sendInitPackage(byte[] initPackage, int timeouts = 1000) {
        }



        /// <summary>
        /// Relies on commandSource having been created by the state check in readCommandApdu or
        /// OnDataReceived.
        /// </summary>
        private Task<Task> WaitForCommandOrDisconnect() {
            return Task.WhenAny(new Task[] { this.disconnectSource.Task, this.commandSource.Task });
        }





    }
}
