/*
 * Sends a firmware image to a device over a BLE bootloader connection. The constructor uses that
 * connection both as BleService and beneath a new BleApduChannel sized by its PacketSize. start
 * stores the cancellation token and runs RunUpdateAsync. That method enters the bootloader, reads
 * the packet size, serializes the firmware file into memory with protobuf, announces its size,
 * uploads it under a fixed file name and sends the single-file DFU command. A false response
 * becomes an InvalidOperationException.
 */
using System.Threading;
using System.Threading.Tasks;
using App.Card;
using App.Devices;
using Firmware;
using Resources;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor;
using System;
using System.IO;

namespace App.Bluetooth
{
    public class FirmwareUpdater : BleCardSession
    {
        FirmwareFile firmwareFile;
        private readonly string fileName = StringTable.GetString212();
        public FirmwareUpdater(BootloaderConnection bleDataService, FirmwareFile firmwareFile)
        {
            this.BleService = bleDataService;
            this.firmwareFile = firmwareFile;
            this.ApduChannel = new App.Devices.BleApduChannel(bleDataService, bleDataService.PacketSize);
        }

        public override async Task start(CancellationToken? cancelToken, int timeoutSeconds)
        {
            this.Cancellation = cancelToken;
            if (!await RunUpdateAsync())
                throw new InvalidOperationException("The device did not accept the firmware update command.");
        }

        async Task<bool> RunUpdateAsync()
        {
            try
            {
                this.Transport?.Invoke(StringTable.GetString172());
                Callback?.Invoke(ProgressStage.Authenticating);
                await this.EnterBootloaderAsync();
                // One-second pauses separate the steps, and the packet size is read only after the
                // bootloader has been entered.
                await Task.Delay(1000);
                var packetSize = await this.ReadComCapacityAsync();
                this.Transport?.Invoke(StringTable.GetString299());

                var stream = new MemoryStream();
                ProtoBuf.Serializer.Serialize(stream, firmwareFile);
                // Serialize leaves the stream positioned at its end, so rewinding lets the upload
                // read from the first byte. The serialized length is both the size announced to
                // the device and the byte count uploaded, and BytesSent restarts at 0.
                stream.Position = 0;
                this.TotalBytes = stream.Length;
                this.BytesSent = 0;

                await this.SendFlashSizeAsync((uint)this.TotalBytes);
                await Task.Delay(1000);

                Connection?.Invoke(0, 0);

                await this.UploadFileAsync(fileName, stream, stream.Length, packetSize);
                await Task.Delay(1000);

                var command = ApduHelper.makeBleApduCommand(ApduCmd.PropSingleFileDfu, null, APDU_CMD_TYPE.DEFAULT);
                Callback?.Invoke(ProgressStage.Authenticated);
                // The DFU command carries no payload, and its checked response becomes the
                // method's result.
                var result = await this.sendDataAndCheckResponse(command, 10);
                Callback?.Invoke(ProgressStage.Transmitted);

                return result;
            }
            catch (Exception ex)
            {
                // The message is reported through Transport before the exception is rethrown
                // unchanged to start's caller.
                this.Transport?.Invoke(ex.Message);
                throw;
            }
        }

    }
}
