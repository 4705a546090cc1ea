/*
 * Posts a JSON log payload and reports whether the reply carries the success key. The request URL
 * and the header token are both built from the user name, and the reply is unwrapped by
 * extractData before the check.
 */
using App.Auth;
using Resources;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace Accounts {
	public class LogSender : ApiClientBase {

		private const string LogResource = "log";
		private const string LogResourcePrefix = "log/ZalleRix-";
		public const string UnknownEmail = "UNKNOWN_EMAIL";
		public LogSender(PortalClient endPoint) : base(endPoint) {
		}

		public async Task<bool> Send(long accountID, string userName, JSONObject json) {
			bool flag;
			// The URL uses the user name as passed in, before the substitution below, so only the
			// header token sees the replacement name.
			var str = StringTable.GetString905() + Device.Info.AppBuildNumber + StringTable.GetUserNameQueryPrefix() + WebUtility.UrlEncode(userName);
			var password = generateEmptyPassword();
			if (userName.IsNullOrEmpty() || string.Equals(userName, StringTable.GetString906())) {
				userName = StringTable.GetDefaultUserName();
			}
			var token = getHeaderToken(userName, StringTable.GetString907(), StringTable.GetLogTokenType(), password, null);
			var response = await postJson(str, json, () => token, 0L, default(CancellationToken)).ConfigureAwait(false);
			var jSONObject = await extractData(response, accountID, -1L);
			// A null result from extractData counts as failure.
			flag = jSONObject == null ? false : jSONObject.Has(StringTable.GetSuccessKey());
			return flag;
		}
	}
}
