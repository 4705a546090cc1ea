using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AccessControl;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.BL.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The links the configuration run talks to a reader over: the BLE link of the reader session
    /// (PelririoDeviceCommProvider.Session), the USB reader and the simulator.
    /// </summary>
    public class ReaderConnector
    {
        public static ReaderConnector Instance { get; } = new ReaderConnector();

        public static IotUsbReader IotUsbReader { get; } = new IotUsbReader();

        public static IReaderSimulator Simulator { get; } = new SimulatorManager();

        public PelririoConfigExchanger PelririoConfigExchanger { get; } = new PelririoConfigExchanger();

        /// <summary>
        /// Drops the BLE link of the reader session.
        /// </summary>
        public Task DisconnectAsync()
        {
            return PelririoDeviceCommProvider.Session.Connection.DisconnectAsync();
        }

        /// <summary>
        /// Lets discovery find any peripheral again: the pinned beacon peripheral is released.
        /// </summary>
        public void UnforceDiscovery()
        {
            ConnectionManager.ForceBeaconI = null;
        }
    }

    /// <summary>
    /// The configuration services of the reader session's BLE link: found once the link is
    /// connected, and read feature by feature.
    /// </summary>
    public class PelririoConfigExchanger
    {
        /// <summary>
        /// The services a reader offers its configuration under.
        /// </summary>
        public string[] ServiceSet { get; } = { STICKER.BLE_ADVERTISEMENT_SERVICE_UUID, STICKER.BLE_ADVERTISEMENT_SERVICE_UUID_NEW };

        /// <summary>
        /// Milliseconds between two discovery attempts, multiplied by the attempt number.
        /// </summary>
        public int RetryInterval { get; set; } = 500;

        /// <summary>
        /// Bytes written over the link in this configuration.
        /// </summary>
        public long BytesWritten { get; private set; }

        private global::App.Readers.ICharacteristicSession Connection => PelririoDeviceCommProvider.Session.Connection;

        public bool CanWrite => Connection?.ActiveCharacteristic?.CanWrite ?? false;

        /// <summary>
        /// The link found a configuration service: one of ServiceSet, or the service the session
        /// took its command characteristic from.
        /// </summary>
        public Task<bool> DiscoverConfigServices()
        {
            var service = Connection?.Service;
            if (service == null)
            {
                return Task.FromResult(false);
            }
            return Task.FromResult(ServiceSet.Any(s => Guid.Parse(s) == service.Id) || Connection.ActiveCharacteristic != null);
        }

        public async Task<KeyValuePair<string, byte[]>> ReadFeature(string characteristicUuid)
        {
            var characteristic = await Connection.Service.GetCharacteristicAsync(Guid.Parse(characteristicUuid));
            var value = await Connection.ReadAsync(characteristic);
            return new KeyValuePair<string, byte[]>(characteristicUuid, value);
        }

        /// <summary>
        /// Writes bytes on the command characteristic of the link and counts them.
        /// </summary>
        public async Task<bool> WriteAsync(byte[] data)
        {
            var written = await Connection.WriteAsync(data);
            if (written)
            {
                BytesWritten += data.Length;
            }
            return written;
        }
    }

    /// <summary>
    /// The reader's peripheral a configuration run pins and writes through: WriteReaderData hands
    /// each step to ReaderManager.writeSecure (the secure configuration pipeline).
    /// </summary>
    public class ConnectionManager
    {
        public static ConnectionManager Instance { get; } = new ConnectionManager();

        /// <summary>
        /// The beacon peripheral the link must use while set (null: any).
        /// </summary>
        public static Guid? ForceBeaconI { get; set; }

        /// <summary>
        /// The output of the step written last, which the next step's run condition reads.
        /// </summary>
        private com.cyrodor.Access.Models.BLE.BLEOutputParams previousOutput = new com.cyrodor.Access.Models.BLE.BLEOutputParams();

        /// <summary>
        /// Writes a step: a step whose run condition refuses it (after the step before, with its
        /// data) is skipped and the previous output stands; after the write the step's after-write
        /// action gets the output. The first step of a run follows a plain success.
        /// </summary>
        public async Task<com.cyrodor.Access.Models.BLE.BLEOutputParams> WriteReaderData<T>(SensorConfiguration.ReaderConfigStep step, Reader reader, PasswordParams passwordParams, Action<PelririoConfigContext> handleState)
        {
            var stepData = step?.data;
            if (stepData?.Index == 1)
            {
                previousOutput = new com.cyrodor.Access.Models.BLE.BLEOutputParams();
            }
            if (step != null && !step.CanRun(previousOutput, stepData?.Data))
            {
                return previousOutput;
            }
            var output = await write(step, reader, passwordParams, handleState);
            step?.DoAfterWrite?.Invoke(reader, output);
            previousOutput = output;
            return output;
        }

        private async Task<com.cyrodor.Access.Models.BLE.BLEOutputParams> write(SensorConfiguration.ReaderConfigStep step, Reader reader, PasswordParams passwordParams, Action<PelririoConfigContext> handleState)
        {
            var payload = HexConverter.ToHex(passwordParams.Data);
            var stepData = step?.data;
            var type = stepData?.Type ?? (SensorConfiguration.ReaderConfigType)reader.configType;
            var commandStep = step ?? new SensorConfiguration.ReaderConfigStep(ConfigState.UNING_CONFIG.ToString(), ConfigState.UNING_CONFIG, payload, buildDataFunc: null);
            // The server's extension steps for the payload, when it gave any, are written in its
            // place; each goes after the step's command.
            var payloads = stepData?.ExtensionData ?? new List<string> { payload };
            var commands = payloads.Select(p => new SensorConfiguration.ReaderConfigStepData(commandStep, stepData?.Index ?? 0, type, (step?.Names ?? string.Empty) + p)).ToList();
            Cyteno.Core.Services.Log.Debug(nameof(ConnectionManager), "WriteReaderData " + (passwordParams.IsPassword ? "(password)" : payload));
            return await Platform.ManagerRegistry.Readers.writeSecure(reader, null, commands, type, handleState);
        }
    }

    /// <summary>
    /// The peripherals the scanner (SessionState's BleScanningService) has found, which the
    /// configuration may hold a short link to.
    /// </summary>
    public class ReaderTempConnect
    {
        public static ReaderTempConnect Instance { get; } = new ReaderTempConnect();

        public IList<ReaderPeripheral> Peripherals
        {
            get
            {
                return AccessUtilities.SessionState.GetInstance().GetPelririoEngine().GetDevices().Select(d => new ReaderPeripheral(d)).ToList();
            }
        }
    }

    /// <summary>
    /// A scanned peripheral: its id, name and advertisement (its label).
    /// </summary>
    public class ReaderPeripheral
    {
        public ReaderPeripheral(global::Platform.BluetoothPeripheralEntry entry)
        {
            Id = entry.Identifier;
            Name = entry.Name;
            Advertisement = new PeripheralAdvertisement(entry.Label);
        }

        public Guid Id { get; }

        public string Name { get; }

        public PeripheralAdvertisement Advertisement { get; }
    }

    /// <summary>
    /// What a peripheral advertised, compared with the advertisement a reader keeps.
    /// </summary>
    public class PeripheralAdvertisement
    {
        private readonly string advertisement;

        public PeripheralAdvertisement(string advertisement)
        {
            this.advertisement = advertisement;
        }

        public bool Matches(string readerAdvertisement)
        {
            return !string.IsNullOrEmpty(advertisement) && string.Equals(advertisement, readerAdvertisement, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Counts the steps of a configuration run for the connection-status alert, and ends it when
    /// the run is cancelled.
    /// </summary>
    public class DeviceConnectStatusAlertManagement
    {
        public static DeviceConnectStatusAlertManagement Instance { get; } = new DeviceConnectStatusAlertManagement();

        public SensorConfiguration.ReaderConfigType Type { get; private set; }

        public int StepCount { get; private set; }

        public bool IsUsb { get; private set; }

        public bool IsActive { get; private set; }

        public void Setup(SensorConfiguration.ReaderConfigType type, int stepCount, bool isUsb)
        {
            Type = type;
            StepCount = stepCount;
            IsUsb = isUsb;
            IsActive = true;
        }

        public void Cancel()
        {
            IsActive = false;
        }
    }

    /// <summary>
    /// The management service's exchanger (CardReaderManager) when it runs a safe configuration:
    /// a one-command build through it leaves its link to be dropped on failure.
    /// </summary>
    public class SafeConfigExchanger : global::AuthV2Bridge.CardReaderManager
    {
    }
}
