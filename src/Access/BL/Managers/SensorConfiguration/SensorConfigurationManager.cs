using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Platform;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// The reader configurations ReaderManager starts: each is a short list of steps, written
    /// through a secure configuration pipeline (ReaderManager.writeSecure, or the caller's
    /// management context), whose outcome is given as a transport context.
    /// </summary>
    public static class SensorConfigurationManager
    {
        /// <summary>
        /// Puts the reader back into stock mode.
        /// </summary>
        public static async Task<PelririoTransportContext<ConfigResultCode>> FactoryReset(Reader reader)
        {
            var steps = new List<ReaderConfigStepData> { stepData(ConfigState.ResetStock, ReaderConfigType.ResetStock, STICKER.BLE_RESET_STOCK) };
            var output = await ManagerRegistry.Readers.writeSecure(reader, null, steps, ReaderConfigType.ResetStock, defaultError: ConfigResultCode.ResetError);
            return toTransportContext(reader, output.Result);
        }

        /// <summary>
        /// Loads the reader's transport key of its card system over the caller's management
        /// context; the reader's answer stays on the context as its active key response.
        /// </summary>
        public static async Task<PelririoTransportContext<ConfigResultCode>> FacInit(Reader reader, ManagementContextV2 managementContextV2)
        {
            var key = await ReaderManagerHelper.GetTransportKeyWithoutLength(reader);
            var steps = new List<ReaderConfigStepData> { stepData(ConfigState.TRANSPORT_KEY, ReaderConfigType.Configure, transportKeyCommand(key)) };
            return await runOnContext(reader, managementContextV2, steps);
        }

        /// <summary>
        /// Writes the default transport key (STICKER.DEFAULT_KEY) and reboots the reader; a
        /// universal reader is told to the caller once the write has ended.
        /// </summary>
        public static async Task<PelririoTransportContext<ConfigResultCode>> ConfigureDefault(Reader reader, Action onConfigUniversal = null, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var steps = new List<ReaderConfigStepData>
            {
                stepData(ConfigState.WriteTransportKey, ReaderConfigType.Configure, transportKeyCommand(STICKER.DEFAULT_KEY)),
                stepData(ConfigState.Reboot, ReaderConfigType.Configure, STICKER.BLE_REBOOT)
            };
            var output = await ManagerRegistry.Readers.writeSecure(reader, null, steps, ReaderConfigType.Configure);
            if (reader.IsUniversalSensor)
            {
                onConfigUniversal?.Invoke();
            }
            return toTransportContext(reader, output.Result);
        }

        /// <summary>
        /// Writes the reader's base values, its transport key of its card system, over the
        /// caller's management context; a universal reader is told to the caller once the write
        /// has ended.
        /// </summary>
        public static async Task<PelririoTransportContext<ConfigResultCode>> ConfigureBaseValue(Reader reader, ManagementContextV2 contextV2, Action onConfigUniversal = null, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var key = await ReaderManagerHelper.GetTransportKeyWithoutLength(reader);
            var steps = new List<ReaderConfigStepData> { stepData(ConfigState.WriteTransportKey, ReaderConfigType.Configure, transportKeyCommand(key)) };
            var result = await runOnContext(reader, contextV2, steps);
            if (reader.IsUniversalSensor)
            {
                onConfigUniversal?.Invoke();
            }
            return result;
        }

        /// <summary>
        /// Writes the presence sensor configuration of the profile (the reader's default when the
        /// profile has none) as one command.
        /// </summary>
        public static async Task<PelririoTransportContext<Nothing>> WritePresenceSensorConfig(Reader reader, SensorProfile sensorProfile)
        {
            var presentConfig = ManagerRegistry.Readers.checkAndGetPresentConfigDefaultVal(sensorProfile?.OneConfigData?.presentSensorConfig);
            var config = new Cyrodor.ZalleRix.CardSimLib.Proto.Configuration { presentSensorConfig = presentConfig };
            var steps = new List<ReaderConfigStepData> { stepData(ConfigState.WriteOneCommand, ReaderConfigType.Configure, ReaderManagerHelper.BuildProtoBufData(ApduCmd.SET_CMD, config)) };
            var output = await ManagerRegistry.Readers.writeSecure(reader, null, steps, ReaderConfigType.Configure);
            if (output.Result == ConfigResultCode.Success)
            {
                reader.OneConfigData = reader.OneConfigData ?? new Cyrodor.ZalleRix.CardSimLib.Proto.Configuration();
                reader.OneConfigData.presentSensorConfig = presentConfig;
            }
            return new PelririoTransportContext<Nothing>(output.Result == ConfigResultCode.Success, reader.isConfiguringOverDesfire());
        }

        /// <summary>
        /// The transport key command: BLE_TRANSPORT_KEY, the key's length, the key.
        /// </summary>
        private static string transportKeyCommand(string key)
        {
            return STICKER.BLE_TRANSPORT_KEY + HexConverter.ToHex((ushort)key.Length) + key;
        }

        private static ReaderConfigStepData stepData(ConfigState state, ReaderConfigType type, string command)
        {
            var step = new ReaderConfigStep(state.ToString(), state, command, buildDataFunc: null);
            return new ReaderConfigStepData(step, 1, type, command);
        }

        private static async Task<PelririoTransportContext<ConfigResultCode>> runOnContext(Reader reader, ManagementContextV2 managementContextV2, IList<ReaderConfigStepData> steps)
        {
            managementContextV2.SetReader(reader);
            managementContextV2.SetWriteConfigData(steps);
            await ConfigSecureHelper.ConfigurePipeline(managementContextV2, null, ManagementPipeline.SecureConfigHandlerPipeline(managementContextV2));
            return toTransportContext(reader, managementContextV2.Result());
        }

        /// <summary>
        /// Success only for a Success code; the configured reader is handed back as the transport
        /// configuration to store.
        /// </summary>
        private static PelririoTransportContext<ConfigResultCode> toTransportContext(Reader reader, ConfigResultCode code)
        {
            return new PelririoTransportContext<ConfigResultCode>(code == ConfigResultCode.Success, code)
            {
                isOverDesfire = reader.isConfiguringOverDesfire(),
                transportConfigs = reader
            };
        }
    }
}
