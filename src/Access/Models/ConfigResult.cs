/*
 * Decides what a configuration step's result means for the run. Three fixed tables drive the
 * decisions, keyed by the result Code and the step State. IsFinishedAndNotRetry tells whether the
 * run stops without another try. CanNextStep tells whether it moves on to the next step.
 * GetErrorCodes picks the error code to report. The Type property and the implicit conversion
 * expose the same outcome as a transport context, and the Type setter writes the outcome into
 * Context.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class ConfigResult
    {

        /// <summary>
        /// Codes that end the run whatever the state. Success is one of them, so a finished run is
        /// not always a failed one.
        /// </summary>
        private readonly IList<ConfigResultCode> FINISHED_CODES = new List<ConfigResultCode>()
        {
            ConfigResultCode.Success,
            ConfigResultCode.DataInvalid,
            ConfigResultCode.WrongDataLength,
            ConfigResultCode.ServerNotSupport,
            ConfigResultCode.WrongKeyError,
            ConfigResultCode.ErrorFromServer,
            ConfigResultCode.Cancel
        };

        /// <summary>
        /// Dictionary of states handling as "NotSupport", but do not retry
        /// Th is dictionary also contain error code kind of state to report to the server.
        /// </summary>
        /// <value>The ingore retry and not support state.</value>
        private readonly IDictionary<ConfigState, ErrorCodes> NOT_SUPPORT_NOT_RETRY_STATES = new Dictionary<ConfigState, ErrorCodes>()
        {
            {ConfigState.WifiReboot, ErrorCodes.SENSOR_REBOOT_WIFI_ERROR},
            {ConfigState.ResetStock, ErrorCodes.SENSOR_WRITE_RESET_ERROR},
            {ConfigState.WriteUUID, ErrorCodes.SENSOR_NOT_SUPPORT_WRITE_UUID},
            {ConfigState.ConfigUniversal, ErrorCodes.ERROR_NOT_SUPPORT_WRITE_UNIVERSAL}
        };

        /// <summary>
        /// The error mapping.
        /// Value is the error code to report to the server.
        /// </summary>
        private readonly IDictionary<ConfigResultCode, ErrorCodes> ERROR_CODE_MAPPING = new Dictionary<ConfigResultCode, ErrorCodes>()
        {
            {ConfigResultCode.Error, ErrorCodes.SENSOR_WRITE_ERROR},
            {ConfigResultCode.InternetLost, ErrorCodes.ERROR_INTERNET_CONNECTION_LOST},
            {ConfigResultCode.SavingError, ErrorCodes.SENSOR_MAP_SAVE_ERROR},
            {ConfigResultCode.SavingCompanyPendingError, ErrorCodes.CANNOT_CREATE_SENSOR_PENDING_COMPANY},
            {ConfigResultCode.ServerNotSupport, ErrorCodes.API_SERVER_NOT_SUPPORT},
            {ConfigResultCode.DataInvalid, ErrorCodes.SENSOR_WRITE_DATA_INVALID},
            {ConfigResultCode.ResetError, ErrorCodes.SENSOR_WRITE_RESET_ERROR},
            {ConfigResultCode.SetDataFail, ErrorCodes.SENSOR_WRITE_SET_DATA_FAIL},
            {ConfigResultCode.Timeout, ErrorCodes.SENSOR_WRITE_TIMEOUT},
            {ConfigResultCode.WrongDataLength, ErrorCodes.SENSOR_WRITE_WRONG_DATA_LENGTH},
            {ConfigResultCode.NotSupportGlobalKey, ErrorCodes.SENSOR_GLOBAL_TRANSPORT_KEY_NOT_SUPPORT},
            {ConfigResultCode.WrongKeyError, ErrorCodes.SENSOR_WRONG_KEY_ERROR},
            {ConfigResultCode.ErrorFromServer, ErrorCodes.CONFIG_ERROR_FROM_SERVER},
            {ConfigResultCode.BuildDataFailed, ErrorCodes.SENSOR_BUILD_DATA_FAILED},
            {ConfigResultCode.ReadInforFailed, ErrorCodes.READ_SENSOR_INFO_ERROR}
        };

        /// <summary>
        /// GetErrorCodes reads only Code and State; it never reads or writes the errorCode property
        /// below.
        /// </summary>
        public ConfigResultCode Code { get; set; }
        public ConfigState State { get; set; }
        public ErrorCodes errorCode { get; set; } = ErrorCodes.SENSOR_WRITE_ERROR;
        public string DecryptedDataHexStr { get; set; } = string.Empty;

        public string MessageCode { get; set; }

        /// <summary>
        /// Whether the secure configuration pipeline goes on after the step that gave this result.
        /// </summary>
        public ConfigResultContent content { get; set; } = new ConfigResultContent();

        /// <summary>
        /// The transport context a configuration run gives back, and its outcome (kept on the
        /// context); the run was cancelled, or stopped on a step that may not go on.
        /// </summary>
        public com.cyrodor.Access.BL.Models.PelririoTransportContext<ConfigResult> Context { get; set; }

        public com.cyrodor.Access.BL.Models.PelririoTransportContext.TransportType Type
        {
            // With no Context the getter yields the enum's default value instead of failing.
            get { return Context?.Type ?? default(com.cyrodor.Access.BL.Models.PelririoTransportContext.TransportType); }
            // Setting needs a non-null Context. It marks isSuccess only for TransportType.Success
            // and points the context's data back at this result.
            set { Context.Type = value; Context.isSuccess = value == com.cyrodor.Access.BL.Models.PelririoTransportContext.TransportType.Success; Context.data = this; }
        }

        public bool IsDidCancel { get; set; }

        /// <summary>
        /// The outcome as a transport context of its code (ReaderService.configBaseValue
        /// gives a configuration's result so).
        /// </summary>
        public static implicit operator com.cyrodor.Access.BL.Models.PelririoTransportContext<ConfigResultCode>(ConfigResult result)
        {
            // A null result converts to null. The flag is true only for ConfigResultCode.Success;
            // every other code, NotSupport included, gives false.
            return result == null ? null : new com.cyrodor.Access.BL.Models.PelririoTransportContext<ConfigResultCode>(result.Code == ConfigResultCode.Success, result.Code);
        }

        public bool IsCritical { get; set; }


        private bool isRebootWifiFail()
        {
            // Any code other than Success in the WifiReboot state counts, including NotSupport,
            // which the not-retry table also covers for this state.
            return State == ConfigState.WifiReboot && Code != ConfigResultCode.Success;
        }

        public bool IsNotSupportResetStock()
        {
            return Code == ConfigResultCode.NotSupport && State == ConfigState.ResetStock;
        }

        /// <summary>
        /// The run stops without retry when any of these holds: a code from FINISHED_CODES,
        /// NotSupport in one of the four listed states, a failed Wi-Fi reboot, or FallbackToNormal.
        /// Example: State ResetStock with Timeout gives false, so the run may retry; State
        /// WriteUUID with NotSupport gives true.
        /// </summary>
        public bool IsFinishedAndNotRetry()
        {
            var finished = FINISHED_CODES.Contains(Code);
            var ignoredRetryAndNotSupport = NOT_SUPPORT_NOT_RETRY_STATES.Keys.Contains(State)
                && Code == ConfigResultCode.NotSupport;
            var isRebootWifiFail = this.isRebootWifiFail();
            return finished || ignoredRetryAndNotSupport || isRebootWifiFail || Code == ConfigResultCode.FallbackToNormal;
        }

        /// <summary>
        /// The step may go on when the code is Success, or for either Wi-Fi reset state whatever
        /// the code. NotSupport also lets it go on, but only in states outside the not-retry table.
        /// So State WriteUUID with NotSupport gives false here while IsFinishedAndNotRetry gives
        /// true.
        /// </summary>
        public bool CanNextStep()
        {
            var isEqualSuccess =  Code == ConfigResultCode.Success;
            var isWifiReset = State == ConfigState.ResetWifi || State == ConfigState.ResetWifiReboot;
            var isNotSupportNotRetryState = !NOT_SUPPORT_NOT_RETRY_STATES.Keys.Contains(State) && Code == ConfigResultCode.NotSupport;
            return isEqualSuccess || isWifiReset || isNotSupportNotRetryState;
        }

        /// <summary>
        /// The result starts at SENSOR_WRITE_ERROR and is replaced only by a table hit. NotSupport
        /// is looked up by State alone, and any other code by Code. Example: NotSupport in
        /// ResetStock gives SENSOR_WRITE_RESET_ERROR. A code with no entry, Success or NotSupport
        /// in an unlisted state, keeps SENSOR_WRITE_ERROR.
        /// </summary>
        public ErrorCodes GetErrorCodes()
        {
            var errorCodes = ErrorCodes.SENSOR_WRITE_ERROR;
            if (this.Code == ConfigResultCode.NotSupport)
            {
                if (NOT_SUPPORT_NOT_RETRY_STATES.Keys.Contains(this.State))
                    errorCodes = NOT_SUPPORT_NOT_RETRY_STATES[this.State];
            }
            else if (ERROR_CODE_MAPPING.Keys.Contains(this.Code))
                errorCodes = ERROR_CODE_MAPPING[this.Code];
            return errorCodes;
        }
    }
}
