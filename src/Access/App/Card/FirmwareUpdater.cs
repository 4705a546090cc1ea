/*
 * Drives a multi-part firmware transfer to a BLE bootloader as an event-driven state machine:
 * start writes the first control command, then waits on a TaskCompletionSource that the
 * notification and connection callbacks complete. Each device response of the form 16, opcode,
 * status picks the next step: the init packet, packet bursts, opcode 4, then opcode 5. Receipts of
 * the form 17 that carry the current offset release the next 20-byte burst. After opcode 5, the
 * disconnect that follows moves on to the next part or ends the transfer. The shared state is
 * offset, the handledSteps once-only guards, the two timeout sources and the completion source;
 * handledSteps is cleared whenever a new part begins so every step can run again.
 */
using App.Devices;
using Firmware;
using Resources;
using Plugin.BLE.Abstractions.EventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Firmware.ByteHelpers;

namespace App.Card
{
    /// <summary>
    /// Its lifecycle is driven from outside through start, abort and the two BLE callbacks from
    /// BleConnectionBase. Progress goes out through base Callback (stages) and base Connection
    /// (percentage and chunk length).
    /// </summary>
    public class FirmwareUpdater : BleConnectionBase
    {
        private static readonly string logTag = typeof(FirmwareUpdater).FullName;
        /// <summary>
        /// Set by ActivateAndReset before it writes opcode 5, so the disconnect that follows goes
        /// to AdvancePartAsync instead of ending the transfer; that disconnect clears it again.
        /// </summary>
        private bool resetPending;
        /// <summary>
        /// Byte position in the current part's payload of the next chunk to send. It is reset to 0
        /// per part, moved by opcode 7 resume responses, and compared with the offset in 17
        /// receipts.
        /// </summary>
        private int offset;
        /// <summary>
        /// Overall timer armed by start; DisposeTimeout clears it on the exit paths.
        /// </summary>
        private CancellationTokenSource timeoutCts;
        /// <summary>
        /// Armed for 60 seconds after each burst. It is disposed on the matching receipt, an opcode
        /// 3 response, an unexpected disconnect or a stop; if it elapses first, OnPacketTimeout
        /// aborts.
        /// </summary>
        private CancellationTokenSource packetTimeoutCts;
        private bool restartPending;
        private IDictionary<string, bool> handledSteps;
        private bool ignoreDisconnect;
        /// <summary>
        /// Created anew by each start. Every writer checks IsCompleted first, so the first result
        /// wins and later ones are dropped.
        /// </summary>
        private TaskCompletionSource<TransferStatus> completion;
        /// <summary>
        /// Set by either timeout handler; FinishUpdateAsync maps it to TransferCompleted only when
        /// no cancellation or connection state takes precedence.
        /// </summary>
        private bool timedOut;
        /// <summary>
        /// The caller's token from start, reused for the restarts and part switches that happen
        /// inside the BLE callbacks.
        /// </summary>
        private CancellationToken? activeCancelToken;
        /// <summary>
        /// Stored from the constructor and read only by IsLinkLossAllowed.
        /// </summary>
        private bool allowLinkLoss;
        public bool IsLinkLossAllowed()
        {
            return this.allowLinkLoss;
        }

        private void SetAllowLinkLoss(bool value)
        {
            this.allowLinkLoss = value;
        }

        private IMultiPartMessage firmware;
        public IMultiPartMessage GetFirmware()
        {
            return this.firmware;
        }

        private void SetFirmware(IMultiPartMessage value)
        {
            this.firmware = value;
        }

        private BootloaderConnection bootloader;
        private bool isRunning;
        /// <summary>
        /// The handled-step map starts empty, so the first call of every step runs.
        /// </summary>
        public FirmwareUpdater(BootloaderConnection dataService, IMultiPartMessage firmware, bool allowLinkLoss = false)
        {
            bootloader = dataService;
            this.SetFirmware(firmware);
            this.SetAllowLinkLoss(allowLinkLoss);
            this.handledSteps = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Disposes the overall timer first, then writes opcode 6 through StopSessionAsync, which
        /// also settles completion.
        /// </summary>
        public override Task abort()
        {
            this.Log(StringTable.GetString187());
            this.DisposeTimeout();
            return this.StopSessionAsync();
        }

        /// <summary>
        /// Registered on packetTimeoutCts when a burst ends without a matching receipt. The abort
        /// task is not awaited, so its outcome reaches the caller only through completion.
        /// </summary>
        private void OnPacketTimeout()
        {
            this.Log(StringTable.GetString194());
            this.timedOut = true;
            this.abort();
        }

        /// <summary>
        /// Registered on the overall timer by start; it takes the same path as the packet timeout,
        /// including the unawaited abort.
        /// </summary>
        private void OnTimeout()
        {
            this.Log(StringTable.GetString195());
            this.timedOut = true;
            this.abort();
        }

        /// <summary>
        /// Starts or restarts the current part by writing the start command and header. Idle means
        /// the writes went out and the caller should wait for the device's response. A
        /// TimeoutException is reported as TransferCompleted; cancellation surfaces as
        /// OperationCanceledException for the caller to handle.
        /// </summary>
        private async Task<TransferStatus> RunUpdateAsync(CancellationToken? cancelToken, bool isStart = false)
        {
            this.Log(StringTable.GetString237());
            TransferStatus result = TransferStatus.Idle;
            try
            {
                if (cancelToken != null) cancelToken.Value.ThrowIfCancellationRequested();
                if (cancelToken != null) cancelToken.Value.ThrowIfCancellationRequested();

                result = await SendControlAsync(this.GetFirmware().Flags(), this.GetFirmware().PartHeader());

                if (cancelToken != null) cancelToken.Value.ThrowIfCancellationRequested();
            }
            catch (TimeoutException ex)
            {
                this.Log(StringTable.GetString238() + ex.Message);

                result = TransferStatus.TransferCompleted;
            }
            this.Log(StringTable.GetString239() + result);
            return result;
        }

        /// <summary>
        /// Dispatches each notification to the next protocol step, and any non-Idle result ends the
        /// transfer through Complete. Example: bytes 16, 2, 1 mean opcode 2 succeeded, so
        /// BeginSessionAsync sends the first burst. Bytes 17 followed by the current offset in four
        /// bytes release the next burst.
        /// </summary>
        public override async void onBleDataReceived(byte[] data)
        {
            // Once the caller cancels, the registration made in start settles completion, so late
            // notifications are ignored.
            if (this.activeCancelToken.HasValue && this.activeCancelToken.Value.IsCancellationRequested)
            {
                return;
            }
            TransferStatus result = TransferStatus.Idle;
            if (data != null && data.Length != 0)
            {
                this.Log(GetLogBytes(data, StringTable.GetString240()));
                // Byte 0 is 16 for responses, byte 1 is the opcode being answered and byte 2 is
                // the status; the length check keeps byte 2 in range.
                if (data.Length > 2 && data[0] == 16)
                {
                    if (data[2] == 1)
                    {
                        switch (data[1])
                        {
                            case 1:
                                // Opcode 1 accepted: the init packet, taken from Checksum, goes
                                // next.
                                result = await this.SendFirmwareAsync(this.GetFirmware().Checksum());
                                break;
                            case 2:
                                result = await this.BeginSessionAsync();
                                break;
                            case 3:
                                // After opcode 3 is answered, the packet timer is dropped before
                                // opcode 4 is written.
                                if (this.packetTimeoutCts != null)
                                {
                                    this.packetTimeoutCts.Dispose();
                                    this.packetTimeoutCts = null;
                                }
                                result = await this.SendCancelAsync();
                                break;
                            case 4:
                                // Not awaited and returns no status, so the result stays Idle and
                                // the transfer continues on the disconnect that follows.
                                this.ActivateAndReset();
                                break;
                            case 7:
                                {
                                    // The resume offset is a 4-byte int at bytes 3 to 6 in host
                                    // byte order, and shorter messages count as 0. Example: with a
                                    // 1000-byte payload, 400 resumes the burst at byte 400, while
                                    // 0 or 1200 fall back to SendControlAsync. That call writes
                                    // nothing if its once-only guard already fired for this part.
                                    int resumeOffset = data.Length >= 7 ? BitConverter.ToInt32(data, 3) : 0;
                                    this.Log(StringTable.GetString241() + resumeOffset.ToString());
                                    if (resumeOffset > 0 && resumeOffset <= this.GetFirmware().Payload().Length)
                                    {
                                        this.offset = resumeOffset;
                                        await this.SendChunksAsync(12);
                                    }
                                    else
                                    {
                                        result = await this.SendControlAsync(this.GetFirmware().Flags(), this.GetFirmware().PartHeader());
                                    }
                                    break;
                                }
                        }
                    }
                    else if (data[2] == 5)
                    {
                        // Status 5 for any opcode ends the transfer with Sent.
                        result = TransferStatus.Sent;
                    }
                    else if (data[1] == 7)
                    {
                        // A non-success status for opcode 7 also goes back to SendControlAsync.
                        result = await this.SendControlAsync(this.GetFirmware().Flags(), this.GetFirmware().PartHeader());
                    }
                    else
                    {
                        // Any other non-success status ends the transfer as Receiving.
                        result = TransferStatus.Receiving;
                    }
                }
                else if (data[0] == 17 && data.Length >= 5 && BitConverter.ToInt32(data, 1) == this.offset)
                {
                    if (this.packetTimeoutCts != null)
                    {
                        this.packetTimeoutCts.Dispose();
                        this.packetTimeoutCts = null;
                    }
                    // This burst size is the same count of 12 that SendOffsetAsync writes in
                    // BeginSessionAsync.
                    await this.SendChunksAsync(12);
                }
            }
            // Idle means the transfer is still in progress, so completion is left open.
            if (result != TransferStatus.Idle)
            {
                this.Complete(result);
            }
        }

        /// <summary>
        /// Only disconnects are handled. A pending reset turns the disconnect into the next step.
        /// Otherwise, while the transfer is running and disconnects are not ignored, it ends the
        /// transfer with a stage and status chosen by FinishUpdateAsync.
        /// </summary>
        public override async void onBleConnectionStateChanged(Guid identifier, bool isConnected, string error, DeviceConnectionStatus connStatus)
        {
            if (isConnected)
            {
                return;
            }
            this.Log(string.Format(StringTable.GetString242(), new object[]
            {
                this.restartPending,
                this.resetPending,
                this.ignoreDisconnect,
                this.isRunning
            }));
            if (this.restartPending)
            {
                this.bootloader.IsForceRefreshCache(true);
                this.restartPending = false;
                try
                {
                    // The cache flag is raised on the bootloader before the start command is
                    // written again for the current part.
                    TransferStatus status = await this.RunUpdateAsync(this.activeCancelToken, false);
                    if (status != TransferStatus.Idle)
                    {
                        this.Complete(status);
                    }
                }
                catch (OperationCanceledException)
                {
                    // A cancelled restart still settles completion; FinishUpdateAsync maps the
                    // cancelled token to Received.
                    await this.FinishUpdateAsync(ProgressStage.Initializing, connStatus);
                }
            }
            else if (this.resetPending)
            {
                this.resetPending = false;
                try
                {
                    // Reached after ActivateAndReset, where the dropped link marks the end of a
                    // part.
                    await this.AdvancePartAsync();
                }
                catch (OperationCanceledException)
                {
                    await this.FinishUpdateAsync(ProgressStage.Initializing, connStatus);
                }
            }
            else if (!this.ignoreDisconnect && this.isRunning)
            {
                if (this.packetTimeoutCts != null)
                {
                    this.packetTimeoutCts.Dispose();
                    this.packetTimeoutCts = null;
                }
                this.isRunning = false;
                // Example: connStatus Disconnected with no cancellation gives status PacketSent
                // and Callback(Initializing).
                await this.FinishUpdateAsync(ProgressStage.Initializing, connStatus);
            }
        }

        /// <summary>
        /// Frames the init packet between control writes 2,0 and 2,1, with the bytes in between
        /// sent as 20-byte packet writes. Idle means all writes succeeded and the caller waits for
        /// the opcode 2 response. A false write or any exception gives ChunkSkipped.
        /// </summary>
        private async Task<TransferStatus> SendFirmwareAsync(byte[] initPacket)
        {
            this.Log(GetLogBytes(initPacket, StringTable.GetString243()));
            TransferStatus result = TransferStatus.Idle;
            if (this.AlreadyHandled(StringTable.GetString244()))
            {
                return result;
            }

            try
            {
                this.Log(StringTable.GetString245());
                byte[] writeData = new byte[]
                {
                    2,
                    0
                };
                bool written = await this.bootloader.WriteControlPointCharacteristicAsync(writeData, 10);
                // If 2,0 fails, neither the data nor 2,1 is written.
                if (written)
                {
                    await this.WriteChunksAsync(initPacket);
                    this.Log(StringTable.GetString246());
                    writeData = new byte[]
                    {
                        2,
                        1
                    };
                    written = await this.bootloader.WriteControlPointCharacteristicAsync(writeData, 10);
                }
                if (!written)
                {
                    result = TransferStatus.ChunkSkipped;
                }
            }
            catch (Exception ex)
            {
                this.Log(StringTable.GetString247() + ex.Message + StringTable.GetString248() + ex.StackTrace);

                result = TransferStatus.ChunkSkipped;
            }

            return result;
        }

        /// <summary>
        /// Writes the receipt count 12, then opcode 3, then the first burst. If the count write
        /// throws, nothing else is written and ChunkSkipped ends the transfer. The burst is still
        /// sent when opcode 3 fails, but that failure is returned. A failure inside the burst
        /// completes through Complete in SendChunksAsync.
        /// </summary>
        private async Task<TransferStatus> BeginSessionAsync()
        {
            TransferStatus result = TransferStatus.Idle;
            if (this.AlreadyHandled(StringTable.GetString249()))
            {
                result = TransferStatus.Idle;
            }
            else
            {
                base.Callback?.Invoke(ProgressStage.Authenticating);
                result = await this.SendOffsetAsync(12);
                if (result == TransferStatus.Idle)
                {
                    result = await this.SendSuspendAsync();
                    await this.SendChunksAsync(12);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes opcode 4 once per part and reports Authenticated. The write's boolean result is
        /// ignored; only an exception gives ChunkSkipped.
        /// </summary>
        private async Task<TransferStatus> SendCancelAsync()
        {
            TransferStatus result = TransferStatus.Idle;
            if (this.AlreadyHandled(StringTable.GetString250()))
            {
                result = TransferStatus.Idle;
            }
            else
            {
                base.Callback?.Invoke(ProgressStage.Authenticated);
                try
                {
                    this.Log(StringTable.GetString251());
                    byte[] writeData = new byte[]
                    {
                        4
                    };
                    await this.bootloader.WriteControlPointCharacteristicAsync(writeData, 10);
                }
                catch (Exception ex)
                {
                    this.Log(StringTable.GetString247() + ex.Message);
                    result = TransferStatus.ChunkSkipped;
                }
            }

            return result;
        }

        /// <summary>
        /// resetPending is set before the opcode 5 write, so the next disconnect advances the part.
        /// The write is not awaited, so the catch sees only exceptions thrown before its task is
        /// returned.
        /// </summary>
        private void ActivateAndReset()
        {
            if (this.AlreadyHandled(StringTable.GetString188()))
            {
                return;
            }
            this.resetPending = true;
            base.Callback?.Invoke(ProgressStage.Transmitting);
            try
            {
                this.bootloader.IsForceRefreshCache(true);
                this.Log(StringTable.GetString189());
                byte[] writeData = new byte[]
                {
                    5
                };
                this.bootloader.WriteControlPointCharacteristicAsync(writeData, 10);
            }
            catch (Exception)
            {
                this.Log(StringTable.GetString190());
            }
        }

        /// <summary>
        /// Sends up to maxChunks 20-byte packets starting at offset, then arms a 60 second packet
        /// timeout that is cancelled when the device acknowledges the burst. With maxChunks 0 the
        /// bound is the total chunk count, and the loop still stops only when chunksToSend reaches zero.
        /// </summary>
        private async Task SendChunksAsync(int maxChunks)
        {
            // The guard stays true for the whole burst, so a receipt arriving mid-burst cannot
            // start a second loop over the same offset. It is reset to false at the end or on a
            // write failure.
            if (!this.AlreadyHandled(StringTable.GetString252()))
            {
                var length = this.GetFirmware().Payload().Length;
                // Ceiling division by the 20-byte packet size. Example: a length of 45 gives 3
                // chunks and an offset of 40 gives 2 already sent, so 1 remains. A 12-chunk burst
                // then sends one 5-byte chunk and offset becomes 45.
                var totalChunks = (length + 20 - 1) / 20;
                var sentChunks = (this.offset + 20 - 1) / 20;
                var remainingChunks = totalChunks - sentChunks;

                var chunksToSend = 0;
                if (maxChunks == 0)
                {
                    chunksToSend = totalChunks;
                }
                else
                {
                    // The remaining chunk count caps the burst so the loop never reads past the
                    // payload. When offset equals the length, remainingChunks is 0 and nothing is written.
                    chunksToSend = Math.Min(maxChunks, remainingChunks);
                }

                while (chunksToSend > 0)
                {
                    var remaining = length - this.offset;
                    var chunkLength = Math.Min(remaining, 20);

                    var chunk = new byte[chunkLength];
                    Array.Copy(this.GetFirmware().Payload(), this.offset, chunk, 0, chunkLength);

                    try
                    {
                        await this.bootloader.WritePacketCharacteristicWithouResponeAsync(chunk);
                    }
                    catch (Exception ex)
                    {
                        this.Log(StringTable.GetString247() + ex.Message);
                        this.handledSteps[StringTable.GetString252()] = false;
                        this.Complete(TransferStatus.ChunkSkipped);
                        return;
                    }

                    this.offset += chunkLength;

                    chunksToSend--;

                    // Integer percentage of the current part: offset 45 of 45 gives 100, and
                    // offset 20 of 45 gives 44.
                    var percentage = this.offset * 100 / length;
                    base.Connection?.Invoke(percentage, chunkLength);
                }

                // Armed only after the whole burst is written; the matching 17 receipt disposes
                // it.
                this.packetTimeoutCts = new CancellationTokenSource(60000);
                this.packetTimeoutCts.Token.Register(OnPacketTimeout);

                this.handledSteps[StringTable.GetString252()] = false;
                this.Log(StringTable.GetString253() + this.offset);
            }
        }

        /// <summary>
        /// Writes 1 plus the part flags, then the version header on the packet characteristic. It
        /// runs once per part through its guard, and a repeated call returns Idle without writing.
        /// A false write or an exception gives ChunkSkipped and skips the header.
        /// </summary>
        private async Task<TransferStatus> SendControlAsync(PartFlags command, FirmwareVersion header)
        {
            this.Log(StringTable.GetString254());
            TransferStatus result = TransferStatus.Idle;
            TransferStatus result2;
            if (this.AlreadyHandled(StringTable.GetString255()))
            {
                result2 = TransferStatus.Idle;
            }
            else
            {
                bool written = false;
                try
                {
                    byte[] writeData = new byte[]
                    {
                        1,
                        (byte)command
                    };
                    this.Log(StringTable.GetString256() + command.ToString() + StringTable.GetString257());
                    written = await this.bootloader.WriteControlPointCharacteristicAsync(writeData, 10);
                }
                catch (Exception ex)
                {
                    this.Log(StringTable.GetString247() + ex.Message + StringTable.GetString248() + ex.StackTrace);
                    result = TransferStatus.ChunkSkipped;
                }

                if (written)
                {
                    await this.SendHeaderAsync(header);
                }
                else
                {
                    result = TransferStatus.ChunkSkipped;
                }

                this.Log(StringTable.GetString258());

                result2 = result;
            }

            return result2;
        }

        /// <summary>
        /// Splits data into 20-byte packet writes: 45 bytes go as 20, 20 and 5, and an empty array
        /// writes nothing. Exceptions reach the caller.
        /// </summary>
        private async Task WriteChunksAsync(byte[] data)
        {
            int position = 0;
            int remaining = data.Length;
            while (remaining > 0)
            {
                int chunkLength = Math.Min(remaining, 20);
                byte[] chunk = new byte[chunkLength];
                Array.Copy(data, position, chunk, 0, chunkLength);
                await this.bootloader.WritePacketCharacteristicWithouResponeAsync(chunk);
                position += chunkLength;
                remaining -= chunkLength;
            }
        }

        /// <summary>
        /// The header is the four version values as BitConverter bytes, in soft device, bootloader,
        /// application, then second application order. It is sent as one write without any 20-byte
        /// split.
        /// </summary>
        private async Task SendHeaderAsync(FirmwareVersion version)
        {
            byte[] applicationBytes = BitConverter.GetBytes(version.GetApplication());
            byte[] bootloaderBytes = BitConverter.GetBytes(version.GetBootloader());
            byte[] softDeviceBytes = BitConverter.GetBytes(version.GetSoftDevice());
            byte[] stmApplicationBytes = BitConverter.GetBytes(version.GetStmApplication());

            byte[] writeData = softDeviceBytes.Concat(bootloaderBytes).Concat(applicationBytes).Concat(stmApplicationBytes).ToArray();

            this.Log(StringTable.GetString259() + GetLogBytes(writeData, StringTable.GetString260()));
            await this.bootloader.WritePacketCharacteristicWithouResponeAsync(writeData);
        }

        /// <summary>
        /// Writes opcode 3. Only an exception turns the result into ChunkSkipped; a false write
        /// still returns Idle.
        /// </summary>
        private async Task<TransferStatus> SendSuspendAsync()
        {
            TransferStatus result = TransferStatus.Idle;

            try
            {
                this.Log(StringTable.GetString261());
                byte[] writeData = new byte[]
                {
                    3
                };
                await this.bootloader.WriteControlPointCharacteristicAsync(writeData, 10);
            }
            catch (Exception ex)
            {
                this.Log(StringTable.GetString247() + ex.Message + StringTable.GetString248() + ex.StackTrace);
                result = TransferStatus.ChunkSkipped;
            }

            return result;
        }

        /// <summary>
        /// Writes 8 followed by count as a 2-byte short in host byte order, so 12 becomes 8, 12, 0
        /// on a little-endian host.
        /// </summary>
        private async Task<TransferStatus> SendOffsetAsync(int count)
        {
            TransferStatus result = TransferStatus.Idle;
            try
            {
                this.Log(StringTable.GetString262() + count);
                var countBytes = BitConverter.GetBytes((short)count);
                byte[] writeData = new byte[3];
                writeData[0] = 8;
                Array.Copy(countBytes, 0, writeData, 1, 2);
                await this.bootloader.WriteControlPointCharacteristicAsync(writeData, 10);
            }
            catch (Exception ex)
            {
                this.Log(StringTable.GetString247() + ex.Message + StringTable.GetString248() + ex.StackTrace);
                result = TransferStatus.ChunkSkipped;
            }

            return result;
        }

        /// <summary>
        /// With another part, resetting offset and clearing every guard lets all steps run again,
        /// and the start command is rewritten. Otherwise the bootloader is cleaned up, Transmitted
        /// is reported and completion gets Idle, which ends the wait in start.
        /// </summary>
        private async Task AdvancePartAsync()
        {
            if (this.GetFirmware().HasNextPart())
            {
                this.GetFirmware().SwitchToNextPart();
                this.offset = 0;
                this.handledSteps.Clear();
                TransferStatus status = await this.RunUpdateAsync(this.activeCancelToken, false);
                if (status != TransferStatus.Idle)
                {
                    this.Complete(status);
                }
            }
            else
            {
                this.bootloader.cleanUp();
                base.Callback?.Invoke(ProgressStage.Transmitted);
                this.DisposeTimeout();
                if (this.completion != null && !this.completion.Task.IsCompleted)
                {
                    this.completion.SetResult(TransferStatus.Idle);
                }
            }
        }

        /// <summary>
        /// After the first call the field is null, so repeated calls only log.
        /// </summary>
        private void DisposeTimeout()
        {
            this.Log(StringTable.GetString191());
            if (this.timeoutCts != null)
            {
                this.timeoutCts.Dispose();
                this.timeoutCts = null;
            }
        }

        /// <summary>
        /// Keeps only the first result; later calls are dropped.
        /// </summary>
        private void Complete(TransferStatus status)
        {
            this.Log(StringTable.GetString192() + status.ToString());
            if (this.completion != null && !this.completion.Task.IsCompleted)
            {
                this.completion.SetResult(status);
            }
        }

        /// <summary>
        /// Picks the final status in order of precedence: cancellation or Verifying gives Received,
        /// a Connecting or Disconnected state gives PacketSent, a timeout gives TransferCompleted,
        /// and anything else gives Idle. The stage, switched to Verifying on cancellation, is
        /// reported before completion is settled.
        /// </summary>
        private async Task FinishUpdateAsync(ProgressStage stage, DeviceConnectionStatus connStatus)
        {
            this.Log(StringTable.GetString263());
            TransferStatus status = TransferStatus.Idle;
            if (this.activeCancelToken.HasValue)
            {
                CancellationToken? cancelToken = this.activeCancelToken;
                bool? isCancelled = (cancelToken.HasValue) ? new bool?(cancelToken.GetValueOrDefault().IsCancellationRequested) : null;
                if (isCancelled == true)
                {
                    status = TransferStatus.Received;
                    stage = ProgressStage.Verifying;
                }
            }
            if (stage == ProgressStage.Verifying)
            {
                status = TransferStatus.Received;
            }
            else if (connStatus != null && connStatus.State == DeviceConnectionState.Connecting)
            {
                status = TransferStatus.PacketSent;
            }
            else if (connStatus != null && connStatus.State == DeviceConnectionState.Disconnected)
            {
                status = TransferStatus.PacketSent;
            }
            else if (this.timedOut)
            {
                status = TransferStatus.TransferCompleted;
            }
            base.Callback?.Invoke(stage);
            this.DisposeTimeout();
            if (this.completion != null && !this.completion.Task.IsCompleted)
            {
                this.completion.TrySetResult(status);
            }
        }

        /// <summary>
        /// Either writes the stop command or runs next; the choice is logged first.
        /// </summary>
        private Task StopOrContinue(bool stop, Func<Task> next)
        {
            this.Log(StringTable.GetString193() + stop.ToString());
            if (stop)
            {
                return this.StopSessionAsync();
            }
            return next();
        }

        /// <summary>
        /// Drops the packet timer, writes opcode 6, then settles completion with Idle on success or
        /// ChunkSkipped on an exception.
        /// </summary>
        private async Task<TransferStatus> StopSessionAsync()
        {
            TransferStatus result = TransferStatus.Idle;
            if (this.packetTimeoutCts != null)
            {
                this.packetTimeoutCts.Dispose();
                this.packetTimeoutCts = null;
            }
            try
            {
                this.Log(StringTable.GetString264());
                byte[] writeData = new byte[]
                {
                    6
                };
                await this.bootloader.WriteControlPointCharacteristicAsync(writeData, 10);
            }
            catch (Exception ex)
            {
                this.Log(StringTable.GetString265() + ex.Message);
                result = TransferStatus.ChunkSkipped;
            }
            if (this.completion != null && !this.completion.Task.IsCompleted)
            {
                this.completion.TrySetResult(result);
            }

            return result;
        }

        /// <summary>
        /// Test-and-set for once-only steps. The first call for a key records true and returns
        /// false, and a key reset to false runs once more; while the key is true, every call
        /// returns true. Example: SendControlAsync runs on its first call and is skipped afterwards
        /// until AdvancePartAsync clears the map.
        /// </summary>
        private bool AlreadyHandled(string key)
        {
            bool handled;
            if (this.handledSteps.TryGetValue(key, out handled))
            {
                if (!handled)
                {
                    this.handledSteps[key] = true;
                }
            }
            else
            {
                handled = false;
                this.handledSteps.Add(key, true);
            }
            return handled;
        }

        /// <summary>
        /// The body is empty, so messages built at call sites are discarded.
        /// </summary>
        private void Log(string message)
        {
        }

        /// <summary>
        /// Sets up per-run state and writes the start command, then waits on completion unless the
        /// first writes already gave a final status. The result is only logged, so callers see the
        /// outcome through Callback and Connection. A token cancelled before or after the first
        /// writes throws OperationCanceledException, and the overall timer is still disposed.
        /// </summary>
        public override async Task start(CancellationToken? cancelToken, int timeoutSeconds)
        {
            this.Log(StringTable.GetString266());
            this.activeCancelToken = cancelToken;
            this.completion = new TaskCompletionSource<TransferStatus>();
            // timeoutSeconds is converted to milliseconds; when it elapses, OnTimeout aborts.
            this.timeoutCts = new CancellationTokenSource(timeoutSeconds * 1000);
            this.timeoutCts.Token.Register(new Action(this.OnTimeout));
            this.isRunning = true;
            TransferStatus status = TransferStatus.Idle;
            try
            {
                if (cancelToken != null)
                {
                    cancelToken.Value.ThrowIfCancellationRequested();
                }
                status = await this.RunUpdateAsync(this.activeCancelToken, false);
                if (cancelToken != null)
                {
                    cancelToken.Value.ThrowIfCancellationRequested();
                }
                if (status == TransferStatus.Idle)
                {
                    // Notifications are dropped once the caller cancels, so the cancel itself
                    // ends the wait.
                    using (cancelToken?.Register(() => this.FinishUpdateAsync(ProgressStage.Verifying, null)))
                    {
                        status = await this.completion.Task;
                    }
                    // isRunning is cleared only after the wait ends, so a disconnect before that
                    // still reaches FinishUpdateAsync.
                    this.isRunning = false;
                }
            }
            finally
            {
                // Runs on success, on cancellation and on any exception.
                this.DisposeTimeout();
            }
            this.Log(StringTable.GetString267() + status.ToString());
        }
    }
}
