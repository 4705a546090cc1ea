using System;
using System.IO;
using System.Threading.Tasks;
using App.Card;
using App.Devices;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;
using ICSharpCode.SharpZipLib.Zip;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// Starts the firmware update of a reader over BLE (DFU). The package (the zip, a stream of
    /// it, or the downloaded media file) is sent to the reader's bootloader by
    /// App.Card.FirmwareUpdater over a BootloaderConnection to the reader's address; its stages,
    /// upload progress and outcome go to the DfuManagerBinding given to Init.
    /// </summary>
    public class CyrodorDfuServiceInitiator
    {
        private const string TAG = nameof(CyrodorDfuServiceInitiator);
        // The whole transfer must end within this time (FirmwareUpdater.start's timeout).
        private const int TIMEOUT_SECONDS = 300;

        private readonly MediaFile iFile;
        private readonly ZipFile iZipFile;
        private readonly Stream iStream;
        private readonly object iRepo;
        private bool iForegroundService;
        private string iDeviceName;
        private string iDeviceAddress;
        private bool iPacketsReceiptNotificationsEnabled;
        private DfuManagerBinding iBinding;
        private FilesHash_MD5 iHash;

        public CyrodorDfuServiceInitiator(MediaFile file, ZipFile zFile, Stream stfStream, object repo)
        {
            iFile = file;
            iZipFile = zFile;
            iStream = stfStream;
            iRepo = repo;
        }

        public CyrodorDfuServiceInitiator setForegroundService(bool foregroundService)
        {
            iForegroundService = foregroundService;
            return this;
        }

        public CyrodorDfuServiceInitiator setDeviceName(string deviceName)
        {
            iDeviceName = deviceName;
            return this;
        }

        public CyrodorDfuServiceInitiator setDeviceAddress(string deviceAddress)
        {
            iDeviceAddress = deviceAddress;
            return this;
        }

        public CyrodorDfuServiceInitiator setPacketsReceiptNotificationsEnabled(bool enabled)
        {
            iPacketsReceiptNotificationsEnabled = enabled;
            return this;
        }

        public void Init(DfuManagerBinding binding, FilesHash_MD5 hash)
        {
            iBinding = binding;
            iHash = hash;
        }

        /// <summary>
        /// Opens the package and starts the transfer in the background. A package that cannot be
        /// opened or a device address that is not a BLE id throws here.
        /// </summary>
        public void Start()
        {
            if (iBinding == null)
            {
                throw new InvalidOperationException("Init must be called before Start");
            }
            var deviceId = Guid.Parse(iDeviceAddress);
            var package = openPackage();
            Log.Info(TAG, $"DFU start {iDeviceName} ({iDeviceAddress}), package {package.Item2}");
            _ = Task.Run(() => runAsync(deviceId, package.Item1));
        }

        private Tuple<ZipFile, string> openPackage()
        {
            if (iZipFile != null)
            {
                return Tuple.Create(iZipFile, iZipFile.Name);
            }
            Stream stream = iStream;
            if (stream == null && iFile != null)
            {
                stream = iFile.BytesData != null ? new MemoryStream(iFile.BytesData) : (Stream)File.OpenRead(iFile.getFile());
            }
            if (stream == null)
            {
                throw new FileNotFoundException("No firmware package to send");
            }
            var md5 = iHash?.Compute(stream);
            return Tuple.Create(new ZipFile(stream), md5);
        }

        private async Task runAsync(Guid deviceId, ZipFile package)
        {
            var run = iBinding.GetController().Controller;
            var connection = new BootloaderConnection(deviceId);
            try
            {
                iBinding.NotifyState(DfuState.CONNECTING);
                await connection.startBleService();

                var updater = new FirmwareUpdater(connection, new FirmwareFileManager(package));
                ((global::Firmware.BleConnectionBase)updater).Connection = (percent, dataLength) => iBinding.NotifyProgress(percent, dataLength);
                ((global::Firmware.BleConnectionBase)updater).Callback = stage => iBinding.NotifyState(toState(stage));
                run.Attach(updater);

                iBinding.NotifyState(DfuState.STARTING);
                await updater.start(null, TIMEOUT_SECONDS);

                if (run.IsAborted)
                {
                    iBinding.NotifyState(DfuState.ABORTED);
                    return;
                }
                iBinding.NotifyState(DfuState.COMPLETED);
                iBinding.NotifyDone(true);
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "DFU failed", e);
                if (run.IsAborted)
                {
                    iBinding.NotifyState(DfuState.ABORTED);
                    return;
                }
                iBinding.NotifyState(e is ArchiveException || e is ParseException ? DfuState.ERROR_FILE : DfuState.Failed);
                iBinding.NotifyDone(false);
            }
            finally
            {
                try
                {
                    await connection.stopBleService();
                }
                catch (Exception e)
                {
                    Log.Exception(TAG, "DFU disconnect", e);
                }
            }
        }

        private static DfuState toState(ProgressStage stage)
        {
            switch (stage)
            {
                case ProgressStage.Handshaking:
                    return DfuState.CONNECTING;
                case ProgressStage.Initializing:
                case ProgressStage.Initialized:
                    return DfuState.STARTING;
                case ProgressStage.Authenticating:
                case ProgressStage.Authenticated:
                    return DfuState.ENABLING_DFU_MODE;
                case ProgressStage.Transmitting:
                    return DfuState.UPLOADING;
                case ProgressStage.Verifying:
                    return DfuState.VALIDATING;
                default:
                    return DfuState.DISCONNECTING;
            }
        }
    }
}
