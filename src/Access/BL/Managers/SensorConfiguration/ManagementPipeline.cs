using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.BLE;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// One handler of a secure configuration pipeline: it works on the management context from the
    /// reader's last input and gives the output the next handler goes on from.
    /// </summary>
    public delegate Task<BLEOutputParams> ManagementHandler(ManagementContextV2 context, BLEInputParams input);

    /// <summary>
    /// The handlers of a secure configuration run: open the management session, write the
    /// configuration data and, when the context asks for it, reboot the reader.
    /// </summary>
    public static class ManagementPipeline
    {
        public static IList<ManagementHandler> SecureConfigHandlerPipeline(ManagementContextV2 managementContext)
        {
            var pipeline = new List<ManagementHandler> { OpenSession, WriteConfigData };
            if (managementContext.isReboot)
            {
                pipeline.Add(Reboot);
            }
            return pipeline;
        }

        /// <summary>
        /// Opens the session unless one is open; the reader's first answer is the next input. A
        /// session that does not open ends the run with the context's default error.
        /// </summary>
        private static async Task<BLEOutputParams> OpenSession(ManagementContextV2 context, BLEInputParams input)
        {
            if (!context.isInSession)
            {
                await ReaderSessionHelper.BeginManagement(context.reader, context);
            }
            if (!context.isInSession)
            {
                return ConfigSecureHelper.Output(context, context.configDefaultError, ResultAction.PIPELINE_STOP);
            }
            return ConfigSecureHelper.Output(context, ConfigResultCode.Success, ResultAction.PIPELINE_CONTINUE, context.encryptCommand);
        }

        /// <summary>
        /// Writes the data encrypted for the reader (SetConfigDataEncryptorHandler) in the
        /// context's state, or else each step's data (its command when it has none) in the step's
        /// state, each state told to the relation handle first. The answer to the transport key
        /// state is kept as the active key response. A write the reader does not answer ends the
        /// run with the context's default error.
        /// </summary>
        private static async Task<BLEOutputParams> WriteConfigData(ManagementContextV2 context, BLEInputParams input)
        {
            var writes = new List<KeyValuePair<ReaderConfigStepData, string>>();
            if (!string.IsNullOrEmpty(context.dataEncryptor))
            {
                writes.Add(new KeyValuePair<ReaderConfigStepData, string>(null, context.dataEncryptor));
            }
            else if (context.writeConfigData != null)
            {
                foreach (var stepData in context.writeConfigData)
                {
                    writes.Add(new KeyValuePair<ReaderConfigStepData, string>(stepData, stepData.Data ?? stepData.Step.Command));
                }
            }

            context.readerResult = context.readerResult ?? new ManagementReaderResult();
            string answer = context.encryptCommand;
            foreach (var write in writes)
            {
                var type = (ReaderConfigType)context.reader.configType;
                if (write.Key != null)
                {
                    context.SetConfigState(write.Key.State);
                    type = write.Key.Type;
                }
                context.relationHandle?.Invoke(new PelririoConfigContext(context.configState, type, context.enableDesfire));

                answer = await ConfigSecureHelper.WriteEncryptCommand(write.Value, context);
                if (string.IsNullOrEmpty(answer))
                {
                    return ConfigSecureHelper.Output(context, context.configDefaultError, ResultAction.PIPELINE_STOP);
                }
                if (context.configState == ConfigState.TRANSPORT_KEY)
                {
                    context.readerResult.GetActiveKeyResponse = answer;
                }
                context.readerResult.LastResponse = answer;
            }
            return ConfigSecureHelper.Output(context, ConfigResultCode.Success, context.isReboot ? ResultAction.PIPELINE_CONTINUE : ResultAction.PIPELINE_FINISH, answer);
        }

        /// <summary>
        /// Sends the reboot command; the reader restarts and leaves the session without answering.
        /// </summary>
        private static async Task<BLEOutputParams> Reboot(ManagementContextV2 context, BLEInputParams input)
        {
            context.SetConfigState(ConfigState.Reboot);
            context.relationHandle?.Invoke(new PelririoConfigContext(ConfigState.Reboot, (ReaderConfigType)context.reader.configType, context.enableDesfire));
            await ConfigSecureHelper.WriteEncryptCommand(STICKER.BLE_REBOOT, context);
            return ConfigSecureHelper.Output(context, ConfigResultCode.Success, ResultAction.PIPELINE_FINISH);
        }
    }
}
