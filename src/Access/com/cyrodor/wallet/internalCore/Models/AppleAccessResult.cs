/*
 * Result codes and a result holder for the access pass flow; a result pairs a code with a message
 * and optional platform error text.
 */
using System;

namespace com.cyrodor.wallet.internalCore.Models
{
    /// <summary>
    /// Values are positional from SUCCESS = 0, so OS_VERSION_NOT_SUPPORT is 19 and EXPORT_FAILED is
    /// 20; inserting or reordering members shifts every later number seen by code that stores or
    /// passes them as integers.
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
		// Appended (values after the ones above): the codes the wallet card's Apple Access flow
		// reports (AppleAccessUIHelper's message maps).
		EXPORT_FAILED,
		APPLE_ACCESS_DATA_IS_NOT_EXISTED,
		APPLE_ACCESS_GET_USER_PROFILE_FAILED,
		APPLE_ACCESS_DATA_EXISTED_PROVISIONING,
		APPLE_ACCESS_FAILED,
		APPLE_ACCESS_UNKNOWN_ERROR,
		APPLE_ACCESS_CREDENTIAL_NOT_FOUND,
		APPLE_ACCESS_GET_PASS_CONFIG_DATA_EMPTY,
		APPLE_ACCESS_GET_PASS_META_DATA_FAILED,
		APPLE_ACCESS_DATA_EXISTED_ACTIVATED,
		APPLE_ACCESS_LIB_NOT_AVAILABLE,
		APPLE_ACCESS_ADD_PASS_CHECKING_FAILED,
		APPLE_ACCESS_LIB_IS_USING,
		FORCE_CANCEL_PROVISIONING_TASK,
		
    }
    public class AppleAccessResult
    {
        /// <summary>
        /// With the parameterless constructor this and AddPassLibraryResult stay at the enum
        /// default, which is SUCCESS.
        /// </summary>
        public AppleAccessCode Code { get; set; }

        public string Message { get; set; } = String.Empty;

        public string AppleErrorInfo { get; set; } = String.Empty;

        /// <summary>
        /// What the pass library answered when the exported pass was added to the wallet.
        /// </summary>
        public AppleAccessCode AddPassLibraryResult { get; set; }

        public AppleAccessResult()
        {
        }

        /// <summary>
        /// Omitted text arguments become empty strings, matching the property defaults.
        /// </summary>
        public AppleAccessResult(AppleAccessCode code, string message = "", string appleErrorInfo = "")
        {
            Code = code;
			Message = message;
			AppleErrorInfo = appleErrorInfo;
        }
    }
}
