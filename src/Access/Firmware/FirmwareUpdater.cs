/*
 * Runs a firmware update over an APDU transport. startDfu first checks that the zip package
 * matches the chosen target, then picks one of two sequences. Each sequence erases flash, then for
 * every image sends a flash name, streams the image in fixed-size chunks tagged with byte offsets,
 * and commits. Last, it sends a command that has the device apply the update. Every flash
 * operation uses the EspFlashOp command, and the first payload byte selects the sub-operation: 0
 * erase, 1 name, 2 chunk, 3 commit. totalBytes and writtenBytes are shared across files so that
 * progress is reported as one percentage.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Cyrodor.ZalleRix.CardSimLib;
using App.Ble;

namespace Firmware
{
    public class FirmwareUpdater {

        /// <summary>
        /// Progress delegate, invoked with a percentage and the chunk size; it may be null because
        /// every call uses ?.Invoke.
        /// </summary>
        public GattSession GetProgress() {
            return this.progressCallback;
        }
        public void SetProgress(GattSession value) {
            this.progressCallback = value;
        }

        private GattSession progressCallback;

        /// <summary>
        /// Status delegate; it receives both step messages and the messages of caught exceptions.
        /// </summary>
        public StatusCallback GetStatusMessage() {
            return this.statusCallback;
        }
        public void SetStatusMessage(StatusCallback value) {
            this.statusCallback = value;
        }

        private StatusCallback statusCallback;
        private ZipFile zipFile;
        private IApduTransport transport;

        /// <summary>
        /// These four names are sent to the device through SetFlashName, while espImageFileName is
        /// the name of an entry inside the zip.
        /// </summary>
        private readonly string mainAppDatName = Resources.StringTable.GetString109();
        private readonly string mainAppBinName = Resources.StringTable.GetString110();
        private readonly string espImageFileName = Resources.StringTable.GetString111();
        private readonly string espAppFlashName = Resources.StringTable.GetString112();
        private readonly string espBootloaderFlashName = Resources.StringTable.GetString113();
        /// <summary>
        /// Bytes read per chunk, so a full flash-write payload is 5 + 512 = 517 bytes.
        /// </summary>
        private readonly int chunkSize = 512;

        /// <summary>
        /// Number of send-and-read attempts sendDataAndGetReponse makes per command.
        /// </summary>
        private readonly int retryCount = 5; // retry 5 times

        public enum UpdateTarget {
            EspApp = 0,
            EspBootloader,
            MainApp,
        }

        private readonly UpdateTarget updateTarget;

        /// <summary>
        /// Only stores its arguments; nothing is sent until startDfu.
        /// </summary>
        public FirmwareUpdater(ZipFile zipfile, UpdateTarget dfuType, IApduTransport dataExchanger) {
            this.zipFile = zipfile;
            this.transport = dataExchanger;
            this.updateTarget = dfuType;
        }

        /// <summary>
        /// Reset at the start of each sequence. Every chunk adds to writtenBytes, so the percentage
        /// runs across all files of the sequence.
        /// </summary>
        private long totalBytes;
        private long writtenBytes;


        /// <summary>
        /// Returns false without contacting the device when the target and the package kind do not
        /// match. Both ESP targets take the ProgramAppData path.
        /// </summary>
        public async Task<bool> startDfu() {
            if ((this.updateTarget == UpdateTarget.EspApp || this.updateTarget == UpdateTarget.EspBootloader) && FirmwarePackageReader.isEspApllication(this.zipFile))
                return await this.ProgramAppData();
            else if (this.updateTarget == UpdateTarget.MainApp && FirmwarePackageReader.isMainApllication(this.zipFile))
                return await this.RunFlashSequence();
            else
                return false;
        }

        private enum BootSlot {Primary = 0, Secondary, Tertiary, Quaternary, };

        /// <summary>
        /// Main-app path: erase, then the dat file and the bin file, each sent through
        /// SendNamedFile, then a final command.
        /// </summary>
        private async Task<bool> RunFlashSequence() {
            try {
                this.GetStatusMessage()?.Invoke(Resources.StringTable.GetString172());

                await this.EraseFlash();

                await Task.Delay(1000);

                this.GetStatusMessage()?.Invoke(Resources.StringTable.GetString173());

                string datFilename = FirmwarePackageReader.getMainAppDatFileName(this.zipFile);
                string binFilename = FirmwarePackageReader.getMainAppBinFileName(this.zipFile);

                // Both sizes are summed so progress spans both files. For example, a 1000-byte dat
                // and a 99000-byte bin reach 1% once the dat is done.
                totalBytes = FirmwarePackageReader.getFileSize(this.zipFile, datFilename) + FirmwarePackageReader.getFileSize(this.zipFile, binFilename);
                writtenBytes = 0;
                this.GetProgress()?.Invoke(0, 0);

                // SendStreamChunks disposes this stream once it has been sent.
                await this.SendNamedFile(mainAppDatName, FirmwarePackageReader.getFileStream(this.zipFile, datFilename).BaseStream, FirmwarePackageReader.getFileSize(this.zipFile, datFilename), this.chunkSize);
                await Task.Delay(1000);
                this.GetStatusMessage()?.Invoke(Resources.StringTable.GetString174());
                await this.SendNamedFile(mainAppBinName, FirmwarePackageReader.getFileStream(this.zipFile, binFilename).BaseStream, FirmwarePackageReader.getFileSize(this.zipFile, binFilename), this.chunkSize);

                await Task.Delay(1000);

                // Sent without reading a reply, so true is returned as soon as the send completes.
                var cmd = ApduHelper.makeBleApduCommand(Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd.EspReaderDfu, null, APDU_CMD_TYPE.DEFAULT);
                await this.sendData(cmd);

                return true;

            } catch (Exception ex) {
                // Any step that throws skips every later step. The message goes to the status
                // delegate, and the result is false.
                this.GetStatusMessage()?.Invoke(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// ESP path: a single image, whose flash name depends on whether the target is the app or
        /// the bootloader.
        /// </summary>
        private async Task<bool> ProgramAppData() {
            try {
                this.GetStatusMessage()?.Invoke(Resources.StringTable.GetString172());
                await this.EraseFlash();

                await Task.Delay(1000);
                this.GetStatusMessage()?.Invoke(Resources.StringTable.GetString174());

                var uuid = (this.updateTarget == UpdateTarget.EspApp) ? espAppFlashName : espBootloaderFlashName;

                totalBytes = FirmwarePackageReader.getFileSize(this.zipFile, this.espImageFileName); 
                writtenBytes = 0;
                this.GetProgress()?.Invoke(0, 0);
                await this.SendNamedFile(uuid, FirmwarePackageReader.getFileStream(this.zipFile, this.espImageFileName).BaseStream, FirmwarePackageReader.getFileSize(this.zipFile, this.espImageFileName), this.chunkSize);

                await Task.Delay(1000);

                // The final command depends on the target. Unlike the main-app path, its reply is
                // awaited and becomes the result.
                var cmd = ApduHelper.makeBleApduCommand((this.updateTarget == UpdateTarget.EspApp) ? Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd.EspDfu : Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd.EspResetAndSwapApp, null, APDU_CMD_TYPE.DEFAULT);
                var ret = await this.sendDataAndGetReponse(cmd);

                return ret;
            }
            catch (Exception ex) {
                this.GetStatusMessage()?.Invoke(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Order: name, pause, chunks, pause, commit. Any failure propagates to the sequence's
        /// catch.
        /// </summary>
        private async Task SendNamedFile(string fileName, Stream stream, long length, int size) {
          try {
            await this.SetFlashName(fileName);
            await Task.Delay(1000);
            await SendStreamChunks(stream, length, size);
            await Task.Delay(1000);
            await CommitFlash();

            }
            catch (Exception ex) {
                throw ex;
            }

        }

        /// <summary>
        /// The one-byte zeroed payload is sub-operation 0. Throws if every retry fails.
        /// </summary>
        private async Task EraseFlash() {
            byte[] payload = new byte[1];
            var command = ApduHelper.makeBleApduCommand(Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd.EspFlashOp, payload, APDU_CMD_TYPE.DEFAULT);
            if (!await this.sendDataAndGetReponse(command))
                throw new Exception(Resources.StringTable.GetString175());
        }

        /// <summary>
        /// Sub-operation 3 ends the named file's transfer.
        /// </summary>
        private async Task CommitFlash() {
            byte[] payload = { 3 };
            var command = ApduHelper.makeBleApduCommand(Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd.EspFlashOp, payload, APDU_CMD_TYPE.DEFAULT);
            if (!await this.sendDataAndGetReponse(command))
                throw new Exception(Resources.StringTable.GetString176());
        }

        /// <summary>
        /// Sends up to size bytes per read, addressed by running offset, which advances only after
        /// the device accepts the chunk. The stream must hold exactly length bytes: a shorter one
        /// throws when a read returns 0. A longer one pushes remainBytes below zero, which ends the
        /// loop and throws at the final check. Example: length 1200 with size 512 sends chunks at
        /// offsets 0, 512 and 1024, of 512, 512 and 176 bytes.
        /// </summary>
        private async Task SendStreamChunks(Stream stream, long length, int size) {

            if(stream == null)
                throw new Exception(Resources.StringTable.GetString177());

            var remainBytes = length;
            long offset = 0;
            byte[] buffer = null;

            while (remainBytes > 0) {

                // A fresh buffer is made each pass, and only the first read bytes are copied into
                // the payload.
                buffer = new Byte[size];

                int read = await stream.ReadAsync(buffer, 0, size);
 
                if(read == 0) {
                    if (remainBytes != 0)
                        throw new Exception(Resources.StringTable.GetString178());
                    else
                        break;
                }

                if (await this.SendFlashChunk(buffer, read, offset)) {
                    remainBytes -= read;
                    offset += read;
                }
                else {
                    throw new Exception(Resources.StringTable.GetString178());
                }

                writtenBytes += read;
                // Integer percentage of all bytes in the sequence. For example, 512 written of
                // 100000 gives 0. The second argument is the configured size, not the bytes
                // actually read.
                var wrtPos = (int)(writtenBytes * 100 / totalBytes);
                this.GetProgress()?.Invoke(wrtPos, size);
            }

            buffer = null;
            stream.Dispose();

            if (remainBytes != 0)
                throw new Exception(Resources.StringTable.GetString178());
            else
                return;

        }

        /// <summary>
        /// Payload layout: byte 0 is 2, bytes 1-4 hold the address as a UInt32 in host byte order,
        /// then the data follows. On a little-endian host, address 512 becomes 00 02 00 00.
        /// </summary>
        private async Task<bool> SendFlashChunk(byte[] data, int dataLength, long address) {

            byte[] payload = new byte[5 + dataLength];
            payload[0] = 2;
            System.Array.Copy(BitConverter.GetBytes((UInt32)address), 0, payload, 1, 4);
            System.Array.Copy(data, 0, payload, 5, dataLength);

            var command = ApduHelper.makeBleApduCommand(Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd.EspFlashOp, payload, APDU_CMD_TYPE.DEFAULT);
            var response = await this.sendDataAndGetReponse(command);

            return response;

        }

        /// <summary>
        /// Sub-operation 1 followed by the ASCII bytes of the name; Encoding.ASCII turns non-ASCII
        /// characters into '?'.
        /// </summary>
        private async Task SetFlashName(string fileName) {
            byte[] payload = new byte[]{1};
            payload = payload.Concat(System.Text.Encoding.ASCII.GetBytes(fileName)).ToArray();
            var command = ApduHelper.makeBleApduCommand(Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd.EspFlashOp, payload, APDU_CMD_TYPE.DEFAULT);

            if (!await this.sendDataAndGetReponse(command))
                throw new Exception(Resources.StringTable.GetString179());
        }


        /// <summary>
        /// Each attempt sends the command and reads one reply, each with a 1000 ms timeout. It
        /// returns true on the first reply that passes checkResponse, or false after retryCount
        /// failures. Exceptions from the transport are not caught here.
        /// </summary>
        public async Task<bool> sendDataAndGetReponse(byte[] data) {

            for(int i = 0; i < this.retryCount; i++) {
                await this.transport.sendResponseApdu(data, 1000);

                var ret = await this.transport.readCommandApdu(1000);
                if (ApduHelper.checkResponse(ret)) {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// One send with no reply read and no retry.
        /// </summary>
        public async Task sendData(byte[] data) {
            await this.transport.sendResponseApdu(data, 1000);
        }

    }
}
