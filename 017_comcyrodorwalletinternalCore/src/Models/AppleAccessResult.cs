using System;

namespace com.cyrodor.wallet.internalCore.Models
{
    /// <summary>
    /// Result codes for adding a wallet pass. Only SUCCESS is pinned to 0, and the rest count up in
    /// declaration order, so inserting or reordering members shifts every later value.
    /// </summary>
    public enum AppleAccessCode : int
    {
        SUCCESS = 0,
        ERROR,
        FAILED,
        PASS_LIB_NOT_AVAILABLE,
		UNABLE_GET_PASS_CONFIG,
        GET_PASS_CONFIG_FAILED,
        ADD_PASS_CHECKING_FAILED,
        ADD_PASSES_FAILED,
        ADD_PASS_FAILED,
		PASSES_EXISTED_IN_DEVICES,
		PASS_EXISTED_IN_PRIMARY_DEVICE,
		PASS_EXISTED_IN_REMOTE_DEVICE,
		PASS_IS_ALREADY_ADDED,
		META_DATA_EMPTY,
		DATA_NOT_EXISTED,
		USER_NOT_EXISTED,
        DEVICES_ALREADY_PROVISIONING,
		USER_FORCE_CANCEL,
		USER_CANCEL_AT_ADDING_SCREEN,
		OS_VERSION_NOT_SUPPORT,
		
    }
    public class AppleAccessResult
    {
        public AppleAccessCode Code { get; set; }

        public string Message { get; set; } = String.Empty;

        public string AppleErrorInfo { get; set; } = String.Empty;

        public AppleAccessResult()
        {
        }

        /// <summary>
        /// Optional texts default to empty strings, so Message and AppleErrorInfo are never null
        /// when this constructor is used.
        /// </summary>
        public AppleAccessResult(AppleAccessCode code, string message = "", string appleErrorInfo = "")
        {
            Code = code;
			Message = message;
			AppleErrorInfo = appleErrorInfo;
        }
    }
}
