/*
 * Reads and revokes Apple pass data for a user against fixed v3 API paths, and both buildURL
 * overrides apply the same company-to-user URL rewrite. getByApplePass builds a paged person URL
 * and lists through getList. revokeDeviceWithApplePass fetches a token for the revoke URL, sends
 * it through getJson and checks the v3 response for a success marker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;

namespace App.Auth
{
	public class ApplePassEndpoint : ApiResource<AppleAccess>
	{
		protected const string ApplePassPath = "apple-pass";
		private const string PersonPath = "/v3/apple-pass/person";
		private const string RevokeDevicePath = "/v3/apple-pass/self/device/{0}/revoke";
		public ApplePassEndpoint(PortalClient endPoint) : base(endPoint) { System.Console.WriteLine ("2"); }

		protected override string buildURL(long accountID, string template)
		{
			return base.buildURL(accountID, template).Replace(url_path_company_id, url_path_user_id);
		}

		protected override string buildURL(long accountID, long userID, string template)
		{
			return base.buildURL(accountID, userID, template).Replace(url_path_company_id, url_path_user_id);
		}

		public async Task<IList<AppleAccess>> getByApplePass(User user, PagingFilter pagingFilter, CancellationToken cancellationToken= default )
		{
			// Fills the api_path_get_users_count template with PersonPath and the paging start and
			// limit.
			String url = string.Format (api_path_get_users_count, PersonPath, pagingFilter.start,pagingFilter.limit);

			return await getList (url, null, user.AccountID, user.ID,  cancellationToken);
		}

		public async Task<bool> revokeDeviceWithApplePass(User user, String deviceUdid, CancellationToken cancellationToken = default)
		{
			JSONObject data;

			String url = string.Format (RevokeDevicePath, deviceUdid);
			// The token is fetched for this exact URL before the request, and the lambda hands
			// that same token to getJson.
			ItemInfo token = await this.getToken (user.AccountID, user.ID, coreAPIPlatform.access, url);
			data = await this.getJson (url, ()=> {
				return token;
			}, user.AccountID, ApiServerVersion.ApiV3, cancellationToken);

			var response = await extractDataV3(data, user.AccountID, user.ID, true);
			// Returns true only when a response exists and its lowercased text contains "success";
			// for example "Success" gives true and a null response gives false.
			return response!=null && response.ToString().ToLower().Contains("success");

		}
    }
}
