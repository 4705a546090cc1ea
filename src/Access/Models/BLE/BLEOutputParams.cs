
/*
 * Carries the outcome of one BLE step: a result code, whether the next step may run, returned
 * data, an action code and the input that produced it.
 */
namespace com.cyrodor.Access.Models.BLE
{
    public class BLEOutputParams
    {
        public bool CanNextStep { get; private set; }

        public string Data { get; private set; }

        public BLEInputParams Input { get; private set; }

        public ConfigResultCode Result { get; private set; }

        /// <summary>
        /// Starts empty and, unlike the other properties, can be set from outside.
        /// </summary>
        public string DecryptedDataHexStr { get; set; } = string.Empty;

        public PelririoActionCode ActionCode { get; private set; }

        /// <summary>
        /// The step ended because the user or the run cancelled it.
        /// </summary>
        public bool Cancelled => Result == ConfigResultCode.Cancel || Result == ConfigResultCode.RESULT_USER_CANCELED;

        /// <summary>
        /// With no arguments the step counts as a success, with an empty command and empty data.
        /// </summary>
        public BLEOutputParams() : this(new ConfigResult { Code = ConfigResultCode.Success })
        {

        }

        public BLEOutputParams(ConfigResult result) : this(string.Empty, true, result, string.Empty, PelririoActionCode.NONE)
        {

        }

        /// <summary>
        /// CanNextStep is set only here and in SetResult, each time from the same result as Result,
        /// so the two stay consistent.
        /// </summary>
        public BLEOutputParams(string encryptCommand, bool established, ConfigResult result, string data, PelririoActionCode actionCode = PelririoActionCode.NONE)
        {
            Input = new BLEInputParams(encryptCommand, established);
            Result = result.Code;
            Data = data;
            CanNextStep = result.CanNextStep();
            ActionCode = actionCode;
        }

        /// <summary>
        /// Replaces only the result code and CanNextStep; Input, Data and ActionCode keep their
        /// values.
        /// </summary>
        public void SetResult(ConfigResult result)
        {
            Result = result.Code;
            CanNextStep = result.CanNextStep();
        }
    }
}
