/*
 * Runs a firmware update over the bootloader BLE link: it puts the device into its bootloader,
 * announces the total size, uploads package files from the archive and then sends an APDU command
 * that starts the update. start chooses between the ESP path and the main-application path from
 * the archive contents and throws when neither matches. Both paths report text through Transport
 * and stages through Callback, reset progress through Connection before uploading, and pause one
 * second between steps. Errors are reported through Transport and then rethrown to the caller of
 * start.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using App.Card;
using App.Devices;
using Firmware;
using Resources;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;

namespace EspFirmware {
    public class FirmwareUpdater : BleCardSession {
        /// <summary>
        /// Firmware package supplied by the caller; every file lookup below reads from it.
        /// </summary>
        private ICSharpCode.SharpZipLib.Zip.ZipFile archive;
        /// <summary>
        /// Reuses ProgressState values to mark which flow runs: Idle for the ESP path, Done for the
        /// main application.
        /// </summary>
        private ProgressState updateType;
        /// <summary>
        /// Names under which uploaded files are stored on the device, passed to UploadFileAsync;
        /// espPackageFile instead names the archive entry read on the ESP path.
        /// </summary>
        private readonly string mainDatTarget = StringTable.GetString109();
        private readonly string mainBinTarget = StringTable.GetString110();
        private readonly string espPackageFile = StringTable.GetString111();
        private readonly string espTarget = StringTable.GetString112();
        private readonly string chipTarget = StringTable.GetString113();

        public FirmwareUpdater(BootloaderConnection bleDataService, ICSharpCode.SharpZipLib.Zip.ZipFile dataStream) {
            this.BleService = bleDataService;
            this.archive = dataStream;
            // The channel uses the bootloader's packet size as its payload length per BLE packet.
            this.ApduChannel = new App.Devices.BleApduChannel(bleDataService, bleDataService.PacketSize);
        }

        public override async Task start(CancellationToken? cancelToken, int timeoutSeconds) {
            this.Cancellation = cancelToken;

            // ESP packages are checked first, so an archive that passes both checks takes the ESP
            // path.
            if (FirmwarePackageReader.isEspApllication(this.archive)) {
                this.updateType = ProgressState.Idle;
                await FlashEspApplicationAsync();
                return;
            }

            if (FirmwarePackageReader.isMainApllication(this.archive)) {
                this.updateType = ProgressState.Done;
                await FlashMainApplicationAsync();
            }
            else {
                throw new Exception(StringTable.GetString300());
            }
        }

        private async Task<bool> FlashMainApplicationAsync() {
            try {
                this.Transport?.Invoke(StringTable.GetString172());
                Callback?.Invoke(ProgressStage.Authenticating);

                await this.EnterBootloaderAsync();

                await Task.Delay(1000);

                string filename = FirmwarePackageReader.getMainAppDatFileName(this.archive);
                var binFilename = FirmwarePackageReader.getMainAppBinFileName(this.archive);
                // Progress covers both uploads; for example, a 200-byte dat file and a
                // 100,000-byte bin file give TotalBytes 100200, and that same sum is sent as the
                // flash size.
                this.TotalBytes = FirmwarePackageReader.getFileSize(this.archive, filename) + FirmwarePackageReader.getFileSize(this.archive, binFilename);
                this.BytesSent = 0;
                await this.SendFlashSizeAsync((uint)this.TotalBytes);

                Connection?.Invoke(0, 0);
                this.Transport?.Invoke(StringTable.GetString173());

                // The dat file goes up before the bin file, and each upload reads its archive
                // entry's stream for exactly the recorded size.
                await this.UploadFileAsync(this.mainDatTarget, FirmwarePackageReader.getFileStream(this.archive, filename).BaseStream, FirmwarePackageReader.getFileSize(this.archive, filename),
                    this.DefaultCapacity);

                await Task.Delay(1000);
                this.Transport?.Invoke(StringTable.GetString174());

                await this.UploadFileAsync(this.mainBinTarget, FirmwarePackageReader.getFileStream(this.archive, binFilename).BaseStream,
                        FirmwarePackageReader.getFileSize(this.archive, binFilename), this.DefaultCapacity);

                await Task.Delay(1000);

               var bytes = ApduHelper.makeBleApduCommand(ApduCmd.EspReaderDfu, null, APDU_CMD_TYPE.DEFAULT);

                Callback?.Invoke(ProgressStage.Authenticated);
                // The final command is sent without checking a reply, unlike on the ESP path.
                await this.sendData(bytes);

                Callback?.Invoke(ProgressStage.Transmitted);

                return true;
            }
            catch (Exception e) {
                this.Transport?.Invoke(e.Message);
                throw e;
            }
        }

        private async Task<bool> FlashEspApplicationAsync() {
            try {
                this.Transport?.Invoke(StringTable.GetString172());
                Callback?.Invoke(ProgressStage.Authenticating);

                await this.EnterBootloaderAsync();

                await Task.Delay(1000);

                this.Transport?.Invoke(StringTable.GetString174());

                // With updateType Idle, as start sets it, the package goes to espTarget and
                // EspUpdate is sent; any other value selects chipTarget and ChipUpdate.
                var filename = this.updateType == ProgressState.Idle ? this.espTarget : this.chipTarget;

                // Here TotalBytes is the size of the single package entry.
                this.TotalBytes = FirmwarePackageReader.getFileSize(this.archive, this.espPackageFile);
                this.BytesSent = 0;
                await this.SendFlashSizeAsync((uint)this.TotalBytes);

                Connection?.Invoke(0, 0);

                await this.UploadFileAsync(filename, FirmwarePackageReader.getFileStream(this.archive, this.espPackageFile).BaseStream, FirmwarePackageReader.getFileSize(this.archive, this.espPackageFile),
                    this.DefaultCapacity);

                await Task.Delay(1000);
                
                var bytes = ApduHelper.makeBleApduCommand(this.updateType == ProgressState.Idle ? ApduCmd.EspUpdate : ApduCmd.ChipUpdate, null, APDU_CMD_TYPE.DEFAULT);

                Callback?.Invoke(ProgressStage.Authenticated);
                // Unlike the main path, this checks the device's reply, and its result becomes
                // this method's return value.
                var ret = await this.sendDataAndCheckResponse(bytes, 10);

                Callback?.Invoke(ProgressStage.Transmitted);
                return ret;
            }
            catch (Exception e) {
                this.Transport?.Invoke(e.Message);
                throw e;
            }
        }
    }
}
