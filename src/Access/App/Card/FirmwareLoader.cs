/*
 * Runs a firmware update over a bootloader connection by choosing and starting an update engine.
 * Start stores the connection, subscribes this loader's handlers and starts the BLE service, then
 * reads the bootloader version, and for major 3 or above also the bootloader type. From those and
 * the LinkMode it builds an engine over the firmware stream. BLE data and connection events are
 * forwarded to the engine through updateImpl. The engine's progress is relayed to StateChanged and
 * ProgressCallback. Start reports the outcome as a TransferStatus, and Abort delegates to the
 * engine once one exists.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using App.Ble;
using App.Bluetooth;
using App.Devices;
using Firmware;
using Plugin.BLE.Abstractions.EventArgs;
using Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor;
using ICSharpCode.SharpZipLib.Zip;

namespace App.Card
{
    public class FirmwareLoader : IDataTransferSession
    {
        /// <summary>
        /// Receives the stages Start raises itself (Handshaking, then Initialized) and every stage
        /// the engine later reports through its Callback event.
        /// </summary>
        public Action<ProgressStage> StateChanged { get; set; }
        /// <summary>
        /// Receives the (current, total) pairs the engine raises through its Connection event once
        /// Start has wired it up.
        /// </summary>
        public Action<int, int> ProgressCallback { get; set; }

        /// <summary>
        /// Engine picked in Start; while it is null, incoming BLE events are dropped and Abort does
        /// nothing.
        /// </summary>
        private BleConnectionBase updateImpl;
        /// <summary>
        /// Passed unread to whichever engine factory Start chooses, which decides whether it is
        /// read as a zip or as protobuf.
        /// </summary>
        private Stream firmwareStream;
        private LinkMode streamType;
        /// <summary>
        /// Assigned by Start before ValidateFirmware runs, which uses it to subscribe handlers and
        /// start the service.
        /// </summary>
        private BootloaderConnection dataService;

        /// <summary>
        ///     Create Update Engine be passing the zip file that contain the firmware
        /// </summary>
        /// <param name="firmwareStream">Stream</param>
        /// <param name="streamType">Type</param>
        public FirmwareLoader(Stream firmwareStream, LinkMode streamType)
        {
            this.firmwareStream = firmwareStream;
            this.streamType = streamType;
        }

        /// <summary>
        ///     This method registers the connection and data handlers and starts the BLE service.
        ///     Returns false if the service could not be started.
        /// </summary>
        /// <returns>Task(bool)</returns>
        private async Task<bool> ValidateFirmware()
        {
            try
            {
                // Removing each handler before adding it keeps a second run from registering it
                // twice, provided Unsubscribe undoes Subscribe.
                dataService.UnsubscribeConnectionStatus(onBleConnectionStateChanged);
                dataService.SubscribeConnectionStatus(onBleConnectionStateChanged);
                dataService.UnsubscribeDataReceived(onBleDataReceived);
                dataService.SubscribeDataReceived(onBleDataReceived);
                // Any exception here, including from startBleService, becomes false, which Start
                // turns into PacketQueued.
                await dataService.startBleService();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void onBleDataReceived(byte[] byte_)
        {
            // Raw bytes go straight to the engine; before an engine is chosen they are discarded.
            updateImpl?.onBleDataReceived(byte_);
        }

        private void onBleConnectionStateChanged(Guid guid, bool isDeviceConnected, string msg,
            DeviceConnectionStatus deviceConnectionStatus)
        {
            updateImpl?.onBleConnectionStateChanged(guid, isDeviceConnected, msg, deviceConnectionStatus);
        }

        /// <summary>
        ///     Start Update process.
        ///     Updating Firmware, General Display, ... content
        /// </summary>
        /// <returns>TransferStatus</returns>
        public async Task<TransferStatus> Start(BootloaderConnection dataService, int timeoutSeconds = 400)
        {
            // Same as the cancellable overload with a null token.
            return await Start(dataService, null, timeoutSeconds);
        }

        /// <summary>
        /// This method creates the update engine for the given stream type
        /// </summary>
        /// <param name="type">LinkMode</param>
        /// <param name="dataService"> BootloaderConnection </param>
        /// <param name="firmwareFile"> FirmwareFile </param>
        /// <exception cref="ArgumentException">The stream type is not supported</exception>
        private BleConnectionBase CreateUpdateEngine(LinkMode type, BootloaderConnection dataService, Stream firmwareFile)
        {
            // Only Secondary yields an engine: a BleApduChannel over a FirmwareArchive parsed from
            // the zip. Any other mode throws ArgumentException. A parse failure also throws. Start
            // catches both and returns SessionReady.
            if (type == LinkMode.Secondary)
            {
                return new BleApduChannel(dataService, new FirmwareArchive(new ZipFile(firmwareFile)));
            }

            throw new ArgumentException();
        }

        /// <summary>
        /// This method creates the update engine for the given stream type
        /// </summary>
        /// <param name="type">LinkMode</param>
        /// <param name="dataService"> BootloaderConnection </param>
        /// <param name="firmwareFile"> FirmwareFile </param>
        /// <exception cref="ArgumentException">The stream type is not supported</exception>
        private BleConnectionBase CreateUpdateEngine2(LinkMode type, BootloaderConnection dataService, Stream firmwareFile)
        {
            // Secondary gives the EspFirmware updater over the raw zip. Tertiary reads the stream
            // as protobuf instead. Other modes throw ArgumentException.
            if (type == LinkMode.Secondary)
            {
                return new EspFirmware.FirmwareUpdater(dataService, new ZipFile(firmwareFile));
            }

            if (type == LinkMode.Tertiary)
            {
                // The whole remaining stream is deserialized as one protobuf FirmwareFile, not
                // opened as a zip.
                var fileISourceFirmware = ProtoBuf.Serializer.Deserialize<FirmwareFile>(firmwareFile);

                return new App.Bluetooth.FirmwareUpdater(dataService, fileISourceFirmware);
            }

            throw new ArgumentException();
        }

        public async Task<TransferStatus> Start(BootloaderConnection dataService, CancellationToken? cancellationToken,
            int timeoutSeconds = 400)
        {
            // Both early stages are reported before anything is awaited, so listeners see them
            // even if the service then fails to start.
            OnProgressUpdated(ProgressStage.Handshaking);

            this.dataService = dataService;

            OnProgressUpdated(ProgressStage.Initialized);
            var prepare = await ValidateFirmware();

            if (!prepare)
            {
                // Reached only when ValidateFirmware returned false; no version query or engine
                // creation happens.
                return TransferStatus.PacketQueued;
            }

            var bootloaderVersion = await dataService.getBootloaderVersion(5);

            // Major 3 or above selects by bootloader type, OS taking the first factory and Secure
            // the second. For example, version 3.1 with type Secure and mode Secondary yields the
            // EspFirmware updater. Below 3, only Secondary is supported.
            if (bootloaderVersion.GetMajor() >= 3)
            {
                var bootloaderType = await dataService.getBootloaderType(5);

                if (bootloaderType == PairingMode.OS)
                {
                    try
                    {
                        updateImpl = CreateUpdateEngine(streamType, dataService, firmwareStream);
                    }
                    catch (Exception e)
                    {
                        // A failed engine construction ends Start with SessionReady; no engine is
                        // stored and nothing is started.
                        return TransferStatus.SessionReady;
                    }
                }
                else if (bootloaderType == PairingMode.Secure)
                {
                    try
                    {
                        updateImpl = CreateUpdateEngine2(streamType, dataService, firmwareStream);
                    }
                    catch (Exception e)
                    {
                        return TransferStatus.SessionReady;
                    }
                }
                else
                {
                    // For a type that is neither OS nor Secure, minor 0 takes the first engine
                    // family and minor 1 the second. Any other minor is reported as unsupported.
                    if (bootloaderVersion.GetMinor() == 0)
                    {
                        try
                        {
                            updateImpl = CreateUpdateEngine(streamType, dataService, firmwareStream);
                        }
                        catch (Exception e)
                        {
                            return TransferStatus.SessionReady;
                        }
                    }
                    else if (bootloaderVersion.GetMinor() == 1)
                    {
                        try
                        {
                            updateImpl = CreateUpdateEngine2(streamType, dataService, firmwareStream);
                        }
                        catch (Exception e)
                        {
                            return TransferStatus.SessionReady;
                        }
                    }
                    else
                    {
                        return TransferStatus.SessionReady;
                    }
                }
            }
            else
            {
                // For example, version 2.x with mode Tertiary returns SessionReady without
                // creating an engine.
                if (this.streamType == LinkMode.Secondary)
                {
                    // The third argument is passed as false; the zip is wrapped in a
                    // FirmwareFileManager rather than a FirmwareArchive.
                    updateImpl = new FirmwareUpdater(dataService,
                        new FirmwareFileManager(new ZipFile(firmwareStream)), false);
                }
                else
                {
                    return TransferStatus.SessionReady;
                }
            }

            // Handlers are attached after creation and before start, so every progress event the
            // engine raises while running reaches this loader's callbacks.
            updateImpl.Callback += OnProgressUpdated;
            updateImpl.Connection += OnSubProgressUpdated;
            // Idle is returned once start completes. An exception from start is not caught and
            // propagates to the caller instead of becoming a status.
            await updateImpl.start(cancellationToken, timeoutSeconds);
            return TransferStatus.Idle;
        }

        /// <summary>
        ///     Abort flashing process
        /// </summary>
        /// <returns>Task</returns>
        public async Task Abort()
        {
            // Does nothing if Start never got as far as choosing an engine.
            if (updateImpl != null)
            {
                await updateImpl.abort();
            }
        }

        private void OnProgressUpdated(ProgressStage state)
        {
            StateChanged?.Invoke(state);
        }

        private void OnSubProgressUpdated(int current, int total)
        {
            ProgressCallback?.Invoke(current, total);
        }
    }
}
