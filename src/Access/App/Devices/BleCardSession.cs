/*
 * Uploads a firmware file to a card device over BLE, wrapping each step as an APDU built by
 * ApduHelper and exchanged through ApduChannel. An upload sends the file name, then the data in
 * offset-tagged chunks, then an end marker, all as EspFlashOp commands whose first payload byte
 * picks the sub-operation (1 name, 2 chunk, 3 end, 0 flash size). The three request helpers share
 * one retry loop of MaxRetries attempts that swallows per-attempt exceptions but honours
 * Cancellation. BLE callbacks forward to ApduChannel, so it must be assigned before any traffic,
 * and TotalBytes must be set nonzero before streaming because progress divides by it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.EventArgs;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using App.Ble;
using Firmware;
using Resources;

namespace App.Devices
{
    public abstract class BleCardSession : BleConnectionBase
    {
        /// <summary>
        /// Capacity reported when the device's answer is missing, malformed or below the supported
        /// maximum.
        /// </summary>
        protected readonly int DefaultCapacity = 512;
        protected readonly int MaxRetries = 5;
        protected BleTransport Transport;
        protected IBleService BleService;
        protected BleApduChannel ApduChannel;
        /// <summary>
        /// When null, no cancellation checks are made anywhere in the send loops.
        /// </summary>
        protected CancellationToken? Cancellation = null;
        protected long TotalBytes;
        protected long BytesSent;
        protected BleCardSession() { }

        public override void onBleConnectionStateChanged(Guid identifier, bool isConnected, string error,
            DeviceConnectionStatus connStatus)
        {
            // Connection changes go straight to the APDU channel, which owns request and response
            // matching.
            this.ApduChannel.OnConnectionStateChanged(identifier, isConnected, error, connStatus);
        }

        public override void onBleDataReceived(byte[] data)
        {
            this.ApduChannel.onServiceDataReceived(data);
        }

        /// <summary>
        /// The device sees the name, data and end marker strictly in this order, with a one-second
        /// pause between each stage.
        /// </summary>
        protected async Task UploadFileAsync(string fileName, Stream stream, long length, int chunkSize)
        {
            try
            {
                await this.SendFileNameAsync(fileName);

                await Task.Delay(1000);

                await this.SendStreamAsync(stream, length, chunkSize);

                await Task.Delay(1000);

                await this.FlashEndAsync();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected async Task SendFlashSizeAsync(uint flashSize)
        {
            byte[] sizeBytes = BitConverter.GetBytes(flashSize);
            // A fresh one-byte array is zero, so the sub-op byte is 0; the four size bytes follow
            // in BitConverter's machine byte order, e.g. 0x10000 on a little-endian host gives 00
            // 00 00 01 00.
            byte[] payload = new byte[1];

            payload = payload.Concat(sizeBytes).ToArray();

            byte[] command = global::Firmware.ApduHelper.makeBleApduCommand(ApduCmd.EspFlashOp, payload);

            if (!await this.sendDataAndCheckResponse(command))
                throw new Exception(StringTable.GetString175());
        }

        protected async Task EnterBootloaderAsync()
        {
            byte[] command = global::Firmware.ApduHelper.makeBleApduCommand(ApduCmd.PropEnterBootloader);

            // Only an Unknown result after all retries fails; any parsed result counts as entering
            // the bootloader.
            if (await this.sendDataAndGetResponse(command) == ApduResult.Unknown)
                throw new Exception(StringTable.GetString213());
        }

        protected async Task<int> ReadComCapacityAsync()
        {
            var command = global::Firmware.ApduHelper.makeBleApduCommand(ApduCmd.CheckPelririoComCapacity);

            var response = await this.sendDataAndGetResponseData(command);

            if (response?.Length == 2)
            {
                // The two bytes are read big-endian, e.g. 0x27 0xB0 gives 10160; values of 10160
                // or more are clamped to 10160, while anything lower falls back to DefaultCapacity
                // rather than the reported value.
                var capacity = (ushort)(response[0] << 8 | response[1]);
                if (capacity >= 10160)
                    return 10160;
            }

            return DefaultCapacity;
        }

        private async Task FlashEndAsync()
        {
            // Sub-op 3 marks the end of the flash transfer.
            byte[] payload = new byte[] { 3 };

            byte[] command = global::Firmware.ApduHelper.makeBleApduCommand(ApduCmd.EspFlashOp, payload);

            if (!await this.sendDataAndCheckResponse(command))
                throw new Exception(StringTable.GetString176());
        }

        protected enum ResponseKind
        {
            None,
            Success,
            Failed,
            Timeout
        }

        private async Task SendStreamAsync(Stream stream, long length, int chunkSize)
        {
            if (stream == null)
                throw new Exception(StringTable.GetString177());

            var remaining = length;
            var offset = 0L;

            while (remaining > 0L)
            {
                // A new buffer is allocated for every chunk, and only the first read bytes are
                // sent.
                byte[] buffer = new byte[chunkSize];

                var read = await stream.ReadAsync(buffer, 0, chunkSize);

                // A stream that ends before length bytes have been read fails the upload.
                if (read == 0)
                {
                    if (remaining != 0)
                        throw new Exception(StringTable.GetString178());

                    break;
                }

                byte[] chunk = buffer;
                int chunkLength = read;
                // A chunk that fails all retries stops the upload; offset only advances after the
                // device accepts a chunk.
                if (await this.SendChunkAsync(chunk, chunkLength, offset))
                {
                    remaining -= chunkLength;
                    offset += chunkLength;
                }
                else
                    throw new Exception(StringTable.GetString178());

                this.BytesSent += chunkLength;
                // Percent is cumulative over BytesSent, so several streams can share one progress
                // bar if TotalBytes covers them all.
                var percent = (int)(this.BytesSent * 100 / this.TotalBytes);
                // The second argument is the configured chunk size, not the bytes actually read.
                base.Connection?.Invoke(percent, chunkSize);
            }

            // The stream is disposed here on success; the exception paths above leave it to the
            // caller.
            stream.Dispose();

            if (remaining != 0)
                throw new Exception(StringTable.GetString178());
        }

        protected enum ProgressState
        {
            Idle,
            Active,
            Done
        }

        private async Task<bool> SendChunkAsync(byte[] data, int length, long offset)
        {
            // Layout is [2][offset, 4 bytes][data], e.g. 100 data bytes at offset 512 make a
            // 105-byte payload.
            byte[] payload = new byte[5 + length];
            payload[0] = 2;

            // The offset is cast to uint, so it is sent as four bytes in host byte order.
            Array.Copy(BitConverter.GetBytes((uint)offset), 0, payload, 1, 4);
            Array.Copy(data, 0, payload, 5, length);

            byte[] command = global::Firmware.ApduHelper.makeBleApduCommand(ApduCmd.EspFlashOp, payload);

            return await this.sendDataAndCheckResponse(command);
        }

        private async Task SendFileNameAsync(string fileName)
        {
            byte[] payload = new byte[] { 1 };

            // The name is sent as ASCII bytes directly after the sub-op byte 1, with no length
            // prefix or terminator.
            payload = payload.Concat(Encoding.ASCII.GetBytes(fileName)).ToArray();

            byte[] command = global::Firmware.ApduHelper.makeBleApduCommand(ApduCmd.EspFlashOp, payload);

            if (!await this.sendDataAndCheckResponse(command))
                throw new Exception(StringTable.GetString179());
        }

        /// <summary>
        /// Returns true on the first response ApduHelper accepts, or false after MaxRetries failed
        /// attempts.
        /// </summary>
        public async Task<bool> sendDataAndCheckResponse(byte[] data, int timeout = 10)
        {
            for (int attempt = 0; attempt < this.MaxRetries; attempt++)
            {
                // Checked outside the try, so cancellation here reaches the caller; a cancellation
                // raised after the send is caught below and surfaces at this check on the next
                // pass.
                this.Cancellation?.ThrowIfCancellationRequested();

                try
                {
                    await this.ApduChannel.sendResponseApdu(data, timeout);

                    this.Cancellation?.ThrowIfCancellationRequested();

                    byte[] response = await this.ApduChannel.readCommandApdu(timeout);

                    if (global::Firmware.ApduHelper.checkResponse(response))
                        return true;
                }
                catch (Exception)
                {
                }
            }

            return false;
        }

        public async Task<ApduResult> sendDataAndGetResponse(byte[] data, int timeout = 10)
        {
            for (int attempt = 0; attempt < this.MaxRetries; attempt++)
            {
                this.Cancellation?.ThrowIfCancellationRequested();

                try
                {
                    await this.ApduChannel.sendResponseApdu(data, timeout);

                    this.Cancellation?.ThrowIfCancellationRequested();

                    byte[] response = await this.ApduChannel.readCommandApdu(timeout);

                    var result = global::Firmware.ApduHelper.parseResponse(response);

                    // Only an Unknown parse triggers another attempt.
                    if (result != ApduResult.Unknown)
                        return result;
                }
                catch (Exception)
                {
                }
            }

            return ApduResult.Unknown;
        }

        public async Task<byte[]> sendDataAndGetResponseData(byte[] data, int timeout = 10)
        {
            for (int attempt = 0; attempt < this.MaxRetries; attempt++)
            {
                this.Cancellation?.ThrowIfCancellationRequested();

                try
                {
                    await this.ApduChannel.sendResponseApdu(data, timeout);

                    this.Cancellation?.ThrowIfCancellationRequested();

                    byte[] response = await this.ApduChannel.readCommandApdu(timeout);

                    var result = global::Firmware.ApduHelper.parseResponse(response);

                    // An explicit error returns null at once without retrying, as do all attempts
                    // failing.
                    if (result == ApduResult.Error)
                        return null;

                    if (result == ApduResult.Success)
                    {
                        // The last two response bytes are treated as the status word and stripped,
                        // leaving only the data.
                        byte[] payload = new byte[response.Length - 2];
                        Array.Copy(response, 0, payload, 0, response.Length - 2);

                        return payload;
                    }
                }
                catch (Exception)
                {
                }
            }

            return null;
        }

        public async Task sendData(byte[] data)
        {
            // Fire-and-forget send with a long timeout; no response is read.
            await this.ApduChannel.sendResponseApdu(data, 1000);
        }

        public async override Task abort()
        {
            // Aborting stops the whole BLE service rather than only the current transfer.
            await this.BleService.stopBleService();
        }
    }
}
