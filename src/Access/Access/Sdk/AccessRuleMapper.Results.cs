using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using App.Access;

namespace Access.Sdk
{
	public static partial class AccessRuleMapper
	{
		/// <summary>
		/// The SDK's authentication reply as the app's result: the door outcome from the reply's
		/// code, the reader name and GUID, and the stored credential it names.
		/// </summary>
		public static AuthenticationResult parseAuthenticationResult(DeviceAuthenticationResult reply)
		{
			if (reply == null)
			{
				return null;
			}

			var openDoorResult = new OpenDoorResult(toOpenResult(reply.Result), reply.DeviceName)
			{
				BleGuid = reply.BleGuid,
				accessEvent = reply.accessEvent,
				deviceConnectionState = reply.deviceConnectionState,
				authTime = reply.authTime,
				IsOverDESFire = reply.isOverDESFire,
			};
			return new AuthenticationResult(openDoorResult)
			{
				BleGuid = reply.BleGuid,
				BuildingAccess = findCredential(long.TryParse(reply.CredentialId, out var credentialId) ? credentialId : -1L),
			};
		}

		/// <summary>
		/// A manual authentication that ended with an error code: the door outcome of that code for
		/// the credential.
		/// </summary>
		public static AuthenticationResult parseAuthenticationResult(long credentialId, ErrorDetail error)
		{
			return new AuthenticationResult(new OpenDoorResult(toOpenResult(error?.Code), null))
			{
				BuildingAccess = findCredential(credentialId),
			};
		}

		private static OpenResult toOpenResult(string errorCode)
		{
			return EnumParser.find(int.TryParse(errorCode, out var code) ? code : (int)SWDKErrorCode.FAIL, SWDKErrorCode.FAIL).ToOpenResult();
		}

		private static BuildingAccess findCredential(long credentialId)
		{
			return Platform.ManagerRegistry.BuildingAccesses.Get(credentialId);
		}
	}
}
