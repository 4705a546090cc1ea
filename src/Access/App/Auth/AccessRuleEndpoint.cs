/*
 * Lists access rules for one building access through the portal API resource, with both buildURL
 * overrides replacing url_path_company_id by url_path_user_id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;

namespace App.Auth
{
	public class AccessRuleEndpoint : ApiResource<AccessRule>
	{
		public const string AccessRulePath = "access-rule";
		public AccessRuleEndpoint(PortalClient endPoint) : base(endPoint) { }
		protected override string buildURL(long accountID, string template)
		{
			return base.buildURL(accountID, template).Replace(url_path_company_id, url_path_user_id);
		}

		protected override string buildURL(long accountID, long userID, string template)
		{
			return base.buildURL(accountID, userID, template).Replace(url_path_company_id, url_path_user_id);
		}

		/// <summary>
		/// Puts only the building access ID in the filter and asks for the first page up to
		/// pagingLimit_of_large; it passes a default token, so the caller cannot cancel the
		/// request, and null rather than empty_string goes to fillDefaultFilter.
		/// </summary>
		public Task<IList<AccessRule>> ListByBuildingAccess(long accountID,
			long userID, long baID)
		{
			var filter = new JSONObject();
			filter.Put(field_building_access_id, baID);

			return doList(accountID, userID,
				fillDefaultFilter(filter, null, order_by_reader_creation_time
					, 0, pagingLimit_of_large), default(CancellationToken));
		}
	}
}
