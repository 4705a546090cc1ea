/*
 * Carries APDUs over a BLE link by splitting them into packets that each begin with one header
 * byte: its low three bits hold a packet number counted modulo 8, bit 0x20 says more packets
 * follow, and either of the top two bits flags an error. sendResponseApdu or sendInitPackage
 * writes a request and switches the shared state to AwaitingResponse. onServiceDataReceived, fed
 * by notifications, rebuilds the reply in readBuffer and completes readCompletion. readCommandApdu
 * waits for that completion, a disconnect or a timeout. syncRoot guards the
 * AwaitingResponse-to-Receiving step, which the notification path and the reader can both take.
 */
using App.Ble;
using Resources;
using System;
using Firmware;
using System.IO;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using System.Threading;
using Polly;

namespace App.Devices
{
    public class BleApduChannel
    {
        #region Variables
        /// <summary>
        /// The low three header bits carry the packet number, so numbering wraps every 8 packets;
        /// the ninth packet is numbered 0 again.
        /// </summary>
        private const byte PACKAGE_LOST_NUM_MASK = 0x07;
        private const byte MORE_TO_COME_MASK = 0x20;
        private const byte MORE_TO_COME_NOT_MASK = 0x00;
        /// <summary>
        /// A header with either top bit set counts as an error frame, whatever its other bits hold.
        /// </summary>
        private const byte ERROR_MASK = 0xC0;

        private static TimedLogger logger = new TimedLogger(StringTable.GetString121());

        /// <summary>
        /// Marked volatile because the notification callback and the awaiting caller both read and
        /// write it; only the AwaitingResponse-to-Receiving step also takes syncRoot.
        /// </summary>
        private volatile ChannelState state;
        private TaskCompletionSource<byte[]> readCompletion;
        private MemoryStream readBuffer;
        /// <summary>
        /// Number the next incoming packet must carry, compared modulo 8 with the header.
        /// </summary>
        private byte packetCounter;
        /// <summary>
        /// Created once in the constructor and never replaced, so after the first disconnect it
        /// stays completed for the life of this channel.
        /// </summary>
        private TaskCompletionSource<bool> disconnectCompletion;
        private readonly object syncRoot = new object();
        private IBleService bleService;
        #endregion

        #region Properties
        /// <summary>
        /// Payload bytes per packet, not counting the header byte; the constructor overwrites this
        /// default.
        /// </summary>
        protected int maxMtu = 19;
        #endregion

        #region Constructors
        public BleApduChannel(IBleService bleDataService, int maxMTU) {
            this.bleService = bleDataService;
            this.maxMtu = maxMTU;
            this.disconnectCompletion = new TaskCompletionSource<bool>();
        }

        #endregion

        #region response event
        public void OnConnectionStateChanged(Guid identifier, bool connect, string error, DeviceConnectionStatus connstatus) {
            if (!connect)
            {
                logger.Debug(StringTable.GetString114());
                // Completing this wakes readCommandApdu, which races the task against the reply.
                disconnectCompletion?.TrySetResult(true);
            }
        }

        public void onServiceDataReceived(byte[] data) {
            logger.Debug(string.Format(StringTable.GetString115(), state, ByteEncoder.encode(data), packetCounter));
            // After a failure, packets are dropped until sendResponseApdu resets the state.
            if (state == ChannelState.Failed) {
                return;
            }

            var currnetNum = (byte)(data[0] & PACKAGE_LOST_NUM_MASK);

            try
            {
                if ((data[0] & ERROR_MASK) != 0)
                {
                    // The catch below receives this, so an error frame faults the pending read
                    // instead of escaping to the BLE callback.
                    throw new TlvFrameException(data);
                }
                else
                {
                    // The first packet of a reply starts a fresh buffer and completion; the lock
                    // stops this from running twice if readCommandApdu makes the same reset at the
                    // same moment.
                    lock (syncRoot) { 
                        if (state == ChannelState.AwaitingResponse)
                        {
                            // Prepare to receive package
                            logger.Debug(string.Format(StringTable.GetString116(), state));
                            packetCounter = 0;
                            state = ChannelState.Receiving;
                            readCompletion = new TaskCompletionSource<byte[]>();
                            readBuffer = new MemoryStream();
                        }
                    }

                    // Example: after two accepted packets packetCounter is 2, so the header's low
                    // bits must be 2; header 0x22 passes, while 0x24 fails and marks the channel
                    // Failed.
                    if (currnetNum != (packetCounter & PACKAGE_LOST_NUM_MASK))
                    {
                        throw new Exception(StringTable.GetString117() + packetCounter);
                    }

                    packetCounter++;

                    if (readBuffer == null)
                    {
                        throw new Exception(StringTable.GetString118());
                    }

                    // Drops the header byte and appends only the payload.
                    readBuffer.Write(data, 1, data.Length - 1);

                    // A clear 0x20 bit ends the reply, and the joined payloads become
                    // readCompletion's result.
                    if ((data[0] & MORE_TO_COME_MASK) == 0)
                    {
                        state = ChannelState.Received;
                        logger.Debug(string.Format(StringTable.GetString119(), state));
                        readCompletion.SetResult(readBuffer.ToArray());
                    }
                }
            } 
            catch (Exception ex)
            {
                // Any failure, including SetResult on a completion that has already finished,
                // leaves state Failed and faults the pending read; TrySetException does nothing if
                // that read already finished.
                try
                {
                    state = ChannelState.Failed;
                    readCompletion?.TrySetException(ex);
                }
                catch (Exception ex2)
                {
                    logger.Debug(string.Format(StringTable.GetString120(), ex2));
                }
            }
        }
        #endregion

        /// <summary>
        /// Waits for the reply to the last request and returns its rebuilt bytes; if no packet has
        /// come yet, it makes the same reset as a first packet so it has a fresh completion to wait
        /// on.
        /// </summary>
        public async Task<byte[]> readCommandApdu(int timeouts = 1000) {
            lock (syncRoot) {
                if (state == ChannelState.AwaitingResponse) {
                    packetCounter = 0;
                    state = ChannelState.Receiving;
                    readCompletion = new TaskCompletionSource<byte[]>();
                    readBuffer = new MemoryStream();
                }
            }

            // Polly's int overload reads this value as seconds; the pessimistic strategy stops
            // waiting even though WhenAny takes no cancellation token.
            var policy = Policy.TimeoutAsync(timeouts, Polly.Timeout.TimeoutStrategy.Pessimistic);

            try {
                // WhenAny returns whichever task finished first; if that is the disconnect task,
                // the read is dropped with an ArchiveException.
                if (((await policy.ExecuteAsync<Task>(this.WaitForResponseOrDisconnect)).Equals(disconnectCompletion.Task))) {
                    logger.Debug(StringTable.GetString181());
                    throw new ArchiveException { Detail = StringTable.GetString182() };
                }
            }
            catch (Polly.Timeout.TimeoutRejectedException) {
                logger.Debug(StringTable.GetString183());
                throw new ArchiveException { Detail = StringTable.GetString182() };
            }

            // Reached once readCompletion has finished; if an error frame or a sequence gap
            // faulted it, Result rethrows that failure wrapped in an AggregateException.
            return readCompletion.Task.Result;
        }

        /// <summary>
        /// Sends one APDU as packets of at most maxMtu payload bytes each; for example, 45 bytes
        /// with maxMtu 19 go out as 19, 19 and 7 bytes under headers 0x20, 0x21 and 0x02.
        /// </summary>
        public async Task sendResponseApdu(byte[] apdu, int timeouts = 1000) {
            // Clears an earlier failure so onServiceDataReceived accepts the next reply.
            if (state == ChannelState.Failed) {
                state = ChannelState.Received;
            }
            var originalDataPos = 0;
            byte packetNumber = 0;

            // An empty apdu sends nothing and leaves the state as it was.
            while (originalDataPos < apdu.Length) {
                var writeLen = Math.Min(maxMtu, apdu.Length - originalDataPos);

                var writeData = new byte[writeLen + 1];
                Array.Copy(apdu, originalDataPos, writeData, 1, writeLen);

                originalDataPos += writeLen;

                // The state and completion are set before the last packet is written, so a reply
                // that arrives right after that write already finds AwaitingResponse.
                if (originalDataPos == apdu.Length) {
                    this.state = ChannelState.AwaitingResponse;
                    this.readCompletion = new TaskCompletionSource<byte[]>();
                    writeData[0] = MORE_TO_COME_NOT_MASK;
                }
                else {
                    writeData[0] = MORE_TO_COME_MASK;
                }

                // The packet number is taken modulo 8 to fit the header's low three bits.
                writeData[0] |= (byte)(packetNumber++ & PACKAGE_LOST_NUM_MASK);

                if ((await this.bleService.writeValueNoResponseAsync(writeData, timeouts)) == WriteResult.Failed) {
                    throw new Exception(StringTable.GetString184());
                }
            }
        }

        /// <summary>
        /// Writes the init package as it is, with no header byte and no splitting, after arming the
        /// channel for the reply the same way the last packet of sendResponseApdu does.
        /// </summary>
        public async Task sendInitPackage(byte[] initPackage, int timeouts = 1000) {
            logger.Debug(StringTable.GetString185() + ByteEncoder.encode(initPackage));

            this.packetCounter = 0;
            this.readCompletion = new TaskCompletionSource<byte[]>();
            this.state = ChannelState.AwaitingResponse;

            if ((await this.bleService.writeValueNoResponseAsync(initPackage, timeouts)) == WriteResult.Failed)
            {
                throw new Exception(StringTable.GetString186() + this.packetCounter);
            }
        }

        /// <summary>
        /// Reads readCompletion at the moment of the call, which is why readCommandApdu makes its
        /// reset first.
        /// </summary>
        private Task<Task> WaitForResponseOrDisconnect() {
            return Task.WhenAny(new Task[] { disconnectCompletion.Task, readCompletion.Task });
        }
    }
}
