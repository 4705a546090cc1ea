using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.BLE;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Utils;
using Cyteno.Core.Services;
using Platform;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// Runs a secure configuration pipeline over a reader's management session and writes the
    /// commands, already encrypted for the reader, through the management service
    /// (IAuthV2Management) that the session was opened on.
    /// </summary>
    public static class ConfigSecureHelper
    {
        private const string TAG = nameof(ConfigSecureHelper);

        /// <summary>
        /// The answer time given to the reader, as BeginManagement gives it to the first answer.
        /// </summary>
        private const int READ_COMMAND_TIMEOUT = 120;

        /// <summary>
        /// Runs the handlers in order, each from the input the one before it gave, and stops after
        /// the first whose output cannot go on to a next step. A session the run opened is ended on
        /// every path, one the caller had open stays open; the last output is returned and the
        /// context keeps its code (Result()).
        /// </summary>
        public static async Task<BLEOutputParams> ConfigurePipeline(ManagementContextV2 managementContext, BLEInputParams input, IList<ManagementHandler> pipeline)
        {
            var wasInSession = managementContext.isInSession;
            BLEOutputParams output = new BLEOutputParams(Result(managementContext, ConfigResultCode.RESULT_CODE_NOT_ACTION, ResultAction.PIPELINE_CONTINUE));
            try
            {
                foreach (var handler in pipeline)
                {
                    output = await handler(managementContext, input);
                    input = output.Input;
                    managementContext.SetError(output.Result);
                    if (!output.CanNextStep)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "ConfigurePipeline", e);
                managementContext.SetError(managementContext.configDefaultError);
                output = new BLEOutputParams(Result(managementContext, managementContext.configDefaultError, ResultAction.PIPELINE_STOP));
            }
            finally
            {
                if (!wasInSession)
                {
                    await ReaderSessionHelper.EndManagement(managementContext);
                }
            }
            return output;
        }

        /// <summary>
        /// Writes one command (hex) to the reader of the session and gives the reader's answer as
        /// hex, also kept as the context's encrypted command. Null when the write failed or the
        /// reader did not answer.
        /// </summary>
        public static async Task<string> WriteEncryptCommand(string encryptCommand, ManagementContextV2 managementContextV2)
        {
            var authV2Management = AuthEngineRegistry.get<IAuthV2Management>();
            var error = await authV2Management.sendResponseApdu(managementContextV2.uuid, encryptCommand.toBytes());
            if (error != null)
            {
                Log.Error(TAG, "WriteEncryptCommand failure because: " + error.Message);
                return null;
            }
            var timeout = managementContextV2.enableWatchDog ? WatchDog.ACCESS_REPORT_PERIOD_PIV_DISCOVERY_MS : READ_COMMAND_TIMEOUT;
            var response = await authV2Management.readCommandApdu(managementContextV2.uuid, timeout);
            var answer = response?.toHexString();
            managementContextV2.encryptCommand = answer;
            return answer;
        }

        /// <summary>
        /// The result of the context's current step with the given code and pipeline decision.
        /// </summary>
        public static ConfigResult Result(ManagementContextV2 managementContext, ConfigResultCode code, ResultAction action)
        {
            var result = new ConfigResult { Code = code, State = managementContext.configState };
            result.content.action = action;
            return result;
        }

        /// <summary>
        /// An output that carries the reader's answer as the input of the next handler.
        /// </summary>
        public static BLEOutputParams Output(ManagementContextV2 managementContext, ConfigResultCode code, ResultAction action, string answer = null)
        {
            return new BLEOutputParams(answer ?? string.Empty, managementContext.isInSession, Result(managementContext, code, action), answer ?? string.Empty);
        }
    }
}
