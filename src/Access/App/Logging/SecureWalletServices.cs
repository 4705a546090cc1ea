/*
 * Provides several wallet-facing services built on SecureWalletBase. CardSystemSync and
 * BuildingSyncService each keep one lazily created instance and wrap every request in
 * RunGuardedAsync. RunGuardedAsync receives an async delegate plus the caller's callback and
 * method name. The delegate awaits a manager from SyncService, shapes its data into wallet SDK
 * models and passes them to ReportErrorWithOptions with the same callback. AccessResultPublisher
 * turns door-open outcomes into a DeviceAuthenticationResult and reports it through a callback set
 * either by property or by the IAuthenticationSource listener method.
 */
using System.Linq;

namespace App.Logging {
	public class CardSystemSync : global::App.Access.SecureWalletBase {
		private static CardSystemSync instance;
		private CardSystemSync() {
			scopeName = GetType().Name;
		}
		public static CardSystemSync GetInstance() {
			if (instance == null) {
				instance = new CardSystemSync();
			}
			return instance;
		}
		public void SyncCardSystems(System.Action<string> callback) {
			// The name is taken outside the async delegate, so the name reported is
			// SyncCardSystems.
			string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			RunGuardedAsync(async delegate {
				System.Collections.Generic.List<com.cyrodor.wallet.sdk.lib.Models.CredentialSystem> credentialSystems = new System.Collections.Generic.List<com.cyrodor.wallet.sdk.lib.Models.CredentialSystem>();
				System.Collections.Generic.IList<com.cyrodor.Access.Models.CardSystem> cardSystems = await SyncService.GetCardSystemManager().GetAllAsync();
				// Card formats are awaited one at a time, so the output keeps the manager's order.
				// A card system with no format still gets an entry, with Name left null.
				for (int i = 0; i < cardSystems.Count; i++) {
					com.cyrodor.Access.Models.CardSystem cs = cardSystems[i];
					com.cyrodor.Access.Models.CardFormat cardFormat = await global::App.Access.AccessHelpers.FindCardFormatAsync(cs.CardFormatID);
					com.cyrodor.wallet.sdk.lib.Models.CredentialSystem credentialSystem = new com.cyrodor.wallet.sdk.lib.Models.CredentialSystem {
						Id = cs.ID.ToString(),
						Name = cardFormat?.Name
					};
					credentialSystems.Add(credentialSystem);
				}
				ReportErrorWithOptions(credentialSystems, callback, methodName, true);
			}, callback, methodName, false, false);
		}
	}
	public class AccessResultPublisher : global::App.Access.SecureWalletBase, global::Access.Receivers.IAuthenticationSource {
		/// <summary>
		/// This is the target for every published result. Both the Callback setter and
		/// SetAuthenticationListener write it, so whichever of them ran last decides where results
		/// go.
		/// </summary>
		private System.Action<string> callback;
		public System.Action<string> Callback {
			set {
				callback = value;
			}
			get {
				return callback;
			}
		}
		protected AccessResultPublisher() {
			scopeName = GetType().Name;
		}
		/// <summary>
		/// This explicit interface member writes the same field as the Callback setter.
		/// </summary>
		void global::Access.Receivers.IAuthenticationSource.SetAuthenticationListener(System.Action<string> listener) {
			callback = listener;
		}
		/// <summary>
		/// Publishes an authentication outcome: its door result against its credential.
		/// </summary>
		protected void PublishAuthenticationResult(com.cyrodor.Access.Helper.Models.AuthenticationResult result, string methodName) {
			// A null result gives a null door result, which is reported as a failure. A missing
			// building access gives credential ID -1.
			PublishDoorResult(result?.OpenDoorResult, result?.BuildingAccess?.ID ?? -1, methodName);
		}
		protected void PublishDoorOpenFailure(com.cyrodor.Access.Models.Reader reader, com.cyrodor.Access.Models.AccessEvent accessEvent, System.Nullable<Plugin.BLE.Abstractions.EventArgs.DeviceConnectionState> connectionState, com.cyrodor.Access.Models.BuildingAccess buildingAccess) {
			// Builds a door result with a fixed OpenResult value and the reader's name. It is
			// published under this class's scope name instead of a caller's method name.
			com.cyrodor.Access.Models.OpenDoorResult result = new com.cyrodor.Access.Models.OpenDoorResult((com.cyrodor.Access.Models.OpenResult)614, com.cyrodor.Access.Models.ModelsExtension.ReaderExtensions.GetName(reader));
			PublishDoorResult(result, buildingAccess.ID, scopeName, accessEvent, connectionState);
		}
		public void PublishDoorResult(com.cyrodor.Access.Models.OpenDoorResult result, long credentialId, string methodName, com.cyrodor.Access.Models.AccessEvent accessEvent = (com.cyrodor.Access.Models.AccessEvent)3, System.Nullable<Plugin.BLE.Abstractions.EventArgs.DeviceConnectionState> connectionState = (Plugin.BLE.Abstractions.EventArgs.DeviceConnectionState)2) {
			// The result starts as FAIL, so a null door result still reports a failure code, with
			// no device or credential fields.
			com.cyrodor.wallet.sdk.lib.Models.DeviceAuthenticationResult deviceAuthenticationResult = new com.cyrodor.wallet.sdk.lib.Models.DeviceAuthenticationResult {
				Result = global::App.Access.ErrorCodeExtensions.ToCodeString(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.FAIL)
			};
			Log(global::Resources.StringTable.GetString154() + result?.Result.ToString());
			if (result != null) {
				// The door result's OpenResult is mapped to an SDK error code. The device name,
				// credential ID and access event are filled only on this path.
				com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode errorCode = global::App.Access.ErrorCodeMapping.ToErrorCode(result.Result);
				deviceAuthenticationResult.Result = global::App.Access.ErrorCodeExtensions.ToCodeString(errorCode);
				deviceAuthenticationResult.DeviceName = result.ReaderName;
				deviceAuthenticationResult.CredentialId = credentialId.ToString();
				deviceAuthenticationResult.accessEvent = (int)accessEvent;
				// Passing null leaves deviceConnectionState unset, while omitting the argument
				// uses the declared default.
				if (connectionState.HasValue) {
					deviceAuthenticationResult.deviceConnectionState = (int)connectionState.Value;
				}
			}
			ReportErrorWithOptions(deviceAuthenticationResult, Callback, methodName, true);
		}
	}
	public class BuildingSyncService : global::App.Access.SecureWalletBase {
		private static BuildingSyncService instance;
		private BuildingSyncService() {
			scopeName = GetType().Name;
		}
		public static BuildingSyncService GetInstance() {
			if (instance == null) {
				instance = new BuildingSyncService();
			}
			return instance;
		}
		public void SyncBuildings(System.Action<string> callback) {
			string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			RunGuardedAsync(async delegate {
				// If the manager returns null, the ?. chain passes null rather than an empty list.
				// Each building system becomes an identity system named after its domain.
				ReportErrorWithOptions(((await SyncService.GetBuildingSystemManager().GetAllAsync()))?.Select((com.cyrodor.Access.Models.BuildingSystem bs) => new com.cyrodor.wallet.sdk.lib.Models.IdentitySystem {
					Id = bs.ID.ToString(),
					Name = bs.Domain
				}).ToList(), callback, methodName, true);
			}, callback, methodName, false, false);
		}
		public void UpdateLicenseStatus2(long licenseId, long accessId, com.cyrodor.Access.Models.LicenseStatus status, System.Action<string> callback, System.Threading.CancellationToken cancellationToken = default) {
			string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			RunGuardedAsync(async delegate {
				// The manager takes accessId first and licenseId last, unlike this method's own
				// parameter order. Its boolean outcome is reported as it is.
				bool licenseStatusAsync = await SyncService.GetBuildingSystemManager().UpdateLicenseStatus(accessId, status, licenseId, cancellationToken);
				ReportErrorWithOptions(licenseStatusAsync, callback, methodName, true);
			}, callback, methodName, false, false);
		}
		public void RetrieveLicenseAgreement(long licenseId, long accessId, System.Action<string> callback, System.Threading.CancellationToken cancellationToken = default) {
			string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			RunGuardedAsync(async delegate {
				// The cancellation token reaches the manager, and whatever agreement comes back
				// goes to ReportErrorWithOptions unchanged.
				com.cyrodor.Access.Models.LicenseAgreement licenseAgreement = await SyncService.GetBuildingSystemManager().RetrieveLicenseAgreementForBuildingAccess(licenseId, accessId, cancellationToken);
				ReportErrorWithOptions(licenseAgreement, callback, methodName, true);
			}, callback, methodName, false, false);
		}
	}
}
