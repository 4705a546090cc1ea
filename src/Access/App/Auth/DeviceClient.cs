/*
 * Sends a device's name, hardware, operating system and app version as a JSON PUT and reports the
 * outcome as a bool. Update builds the body, makes a header token from the account and user IDs,
 * sends it, and then checks the unwrapped reply for the success key.
 */
using Accounts;
using Resources;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace App.Auth {
	public class DeviceClient : ApiResource<com.cyrodor.Access.Models.CoreDevice> {

		protected const string DeviceResource = "device";
		public DeviceClient(PortalClient endPoint) : base(endPoint) {
		}

		/// <summary>
		/// Both buildURL overrides pass their arguments to the base class unchanged.
		/// </summary>
		protected override string buildURL(long accountID, string template) {
			return base.buildURL(accountID, template);
		}

		protected override string buildURL(long accountID, long userID, string template) {
			return base.buildURL(accountID, userID, template);
		}


		public async Task<bool> Update(long accountID, long userId, com.cyrodor.Access.Models.CoreDevice coreDevice, CancellationToken cancellationToken = default(CancellationToken)) {
			bool flag;
			try {
				var jSONObject = new JSONObject();
				jSONObject.Put(StringTable.GetNameKey(), coreDevice.Name);
				jSONObject.Put(StringTable.GetHardwareKey(), coreDevice.Hardware);
				jSONObject.Put(StringTable.GetOperatingSystemKey(), coreDevice.OperatingSystem);
				jSONObject.Put(StringTable.GetAppVersionKey(), coreDevice.AppVersion);
				var token = getHeaderToken(accountID, userId, StringTable.GetDeviceTokenName(), StringTable.GetDeviceTokenType(), null);
				var jSONObject1 = getData(await putJson(StringTable.GetDeviceUpdatePath(), jSONObject, () => token, accountID, cancellationToken));
				// A null reply body counts as failure, the same as a body without the success key.
				flag = jSONObject1 == null ? false : jSONObject1.Has(StringTable.GetSuccessKey());
			} catch (System.Exception exception) {
				Log.Debug(StringTable.GetDeviceUpdateErrorPrefix() + exception.Message, exception.StackTrace);
				flag = false;
			}
			return flag;
		}
	}
}
