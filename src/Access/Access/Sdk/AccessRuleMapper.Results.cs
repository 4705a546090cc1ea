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
		public static AuthenticationResult parseAuthenticationResult(DeviceAuthenticationResult k)
		{
			if (k == null)
			{
				return null;
			}

			var openDoorResult = new OpenDoorResult(toOpenResult(k.Result), k.DeviceName)
			{
				BleGuid = k.BleGuid,
				accessEvent = k.accessEvent,
				deviceConnectionState = k.deviceConnectionState,
				authTime = k.authTime,
				IsOverDESFire = k.isOverDESFire,
			};
			return new AuthenticationResult(openDoorResult)
			{
				BleGuid = k.BleGuid,
				BuildingAccess = findCredential(long.TryParse(k.CredentialId, out var credentialId) ? credentialId : -1L),
			};
		}

		/// <summary>
		/// A manual authentication that ended with an error code: the door outcome of that code for
		/// the credential.
		/// </summary>
		public static AuthenticationResult parseAuthenticationResult(long k, ErrorDetail l)
		{
			return new AuthenticationResult(new OpenDoorResult(toOpenResult(l?.Code), null))
			{
				BuildingAccess = findCredential(k),
			};
		}

		private static OpenResult toOpenResult(string k)
		{
			return EnumParser.find(int.TryParse(k, out var code) ? code : (int)SWDKErrorCode.FAIL, SWDKErrorCode.FAIL).ToOpenResult();
		}

		private static BuildingAccess findCredential(long k)
		{
			return Platform.ManagerRegistry.BuildingAccesses.Get(k);
		}
	}
}
