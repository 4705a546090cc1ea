/*
 * Translates a vendor SDK error code, plus the activation method that was tried, into an
 * access-rule result with a response and flags. Unrecognized codes produce null.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using AccessResponse = AccessControl.AuthResult;

namespace Access.Sdk
{
	public static partial class AccessRuleMapper
	{
		private static AccessRuleResult toAccessRuleResult(ActivationMethod activationMethod, SWDKErrorCode errorCode)
		{
			var result = new AccessRuleResult
			{
				AccessRuleType = toAccessRuleType(activationMethod)
			};

			switch (errorCode)
			{
				case SWDKErrorCode.SAClientSpecificErrorPasscodeInvalid:
					result.Response = AccessResponse.PASSCODE_INVALID;
					break;
				case SWDKErrorCode.SAClientSpecificErrorPasscodeInvalidFormat:
					result.Response = AccessResponse.PASSCODE_FORMAT_INVALID;
					break;
				case SWDKErrorCode.APIFailIntegrityJwsSignatureVerificationFailed:
					result.Response = AccessResponse.EXPIRED_INTEGRITY_TOKEN;
					break;
				case SWDKErrorCode.SAClientSpecificErrorPasscodeAttemptsExceeded:
					result.Response = AccessResponse.SIGNED_OUT_ALL_DEVICES;
					break;
				// This is the only case that also asks the caller to set up a passcode.
				case SWDKErrorCode.ApplicationNotRegistered:
					result.Response = AccessResponse.INVALID_SETTINGS;
					result.NeedSetupPasscode = true;
					break;
				// These three device and geolocation failures share one response and also clear
				// GeoGranted.
				case SWDKErrorCode.DeviceNotVerified:
				case SWDKErrorCode.DeviceNotTrusted:
				case SWDKErrorCode.InvalidGeolocationTOTP:
					result.Response = AccessResponse.GEO_CODE_CHECK_FAIL;
					result.GeoGranted = false;
					break;
				// These codes set no response, so like unlisted codes they end in a null result.
				case SWDKErrorCode.ExpiredGeolocationTOTP:
				case SWDKErrorCode.GeolocationNotReady:
					break;
			}

			// A Response left null counts as UND, so a result is returned only when a case above
			// assigned a real response.
			return (result.Response ?? AccessResponse.UND) != AccessResponse.UND ? result : null;
		}
	}
}
