using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using AccessResponse = AccessControl.AuthResult;

namespace Access.Sdk
{
	public static partial class AccessRuleMapper
	{
		/// <summary>
		/// Turns a vendor SDK error for an activation method into an access rule result, or null
		/// when the error has no mapping.
		/// </summary>
		private static AccessRuleResult toAccessRuleResult(ActivationMethod k, SWDKErrorCode l)
		{
			var m = new AccessRuleResult
			{
				AccessRuleType = toAccessRuleType(k)
			};

			switch (l)
			{
				case SWDKErrorCode.SAClientSpecificErrorPasscodeInvalid:
					m.Response = AccessResponse.PASSCODE_INVALID;
					break;
				case SWDKErrorCode.SAClientSpecificErrorPasscodeInvalidFormat:
					m.Response = AccessResponse.PASSCODE_FORMAT_INVALID;
					break;
				case SWDKErrorCode.APIFailIntegrityJwsSignatureVerificationFailed:
					m.Response = AccessResponse.EXPIRED_INTEGRITY_TOKEN;
					break;
				case SWDKErrorCode.SAClientSpecificErrorPasscodeAttemptsExceeded:
					m.Response = AccessResponse.SIGNED_OUT_ALL_DEVICES;
					break;
				// An unregistered application also signals that a passcode must be set up.
				case SWDKErrorCode.ApplicationNotRegistered:
					m.Response = AccessResponse.INVALID_SETTINGS;
					m.NeedSetupPasscode = true;
					break;
				case SWDKErrorCode.DeviceNotVerified:
				case SWDKErrorCode.DeviceNotTrusted:
				case SWDKErrorCode.InvalidGeolocationTOTP:
					m.Response = AccessResponse.GEO_CODE_CHECK_FAIL;
					m.GeoGranted = false;
					break;
				// These codes leave Response unset, so the method returns null for them, as for
				// any unlisted code.
				case SWDKErrorCode.ExpiredGeolocationTOTP:
				case SWDKErrorCode.GeolocationNotReady:
					break;
			}

			// UND is treated as "no mapping", so only errors handled above produce a result.
			return (m.Response ?? AccessResponse.UND) != AccessResponse.UND ? m : null;
		}
	}
}
