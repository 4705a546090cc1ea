/*
 * Builds access-report queries for a portal API resource. Each listing method puts its criteria
 * into a JSONObject filter under fixed keys, passes it through fillDefaultFilter with an ordering,
 * start index and limit, and hands it to doList with an account and user ID. The ListByUser and
 * List overloads that take User objects all lead into the fourteen-parameter List, which adds each
 * key only when its argument is set. The buildURL overrides rewrite the URLs that the base
 * resource builds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace App.Auth
{
	public class AccessReportEndpoint : ApiResource<AccessReport>
	{
		private const string AccessReportPath = "access-report";
		/// <summary>
		/// These are keys of the JSON filter object; date values go out converted by ToJavaTicks.
		/// </summary>
		private const string EndDateTime = "END_DATE_TIME";
		private const string StartDateTime = "START_DATE_TIME";
		private const string field_actions = "ACTIONS";
		private const string field_sensor_name = "SENSOR_NAME";
		private const string field_sensor_type = "SENSOR_TYPE";
		public AccessReportEndpoint(PortalClient endPoint): base(endPoint) { }

		/// <summary>
		/// Takes the base URL for the account and replaces every occurrence of url_path_company_id
		/// with url_path_user_id, since string.Replace changes all matches; the overload below does
		/// the same for account plus user URLs.
		/// </summary>
		protected override string buildURL(long accountID, string template)
		{
			return base.buildURL(accountID, template).Replace(url_path_company_id, url_path_user_id);
		}

		protected override string buildURL(long accountID, long userID, string template)
		{
			return base.buildURL(accountID, userID, template).Replace(url_path_company_id, url_path_user_id);
		}

		/// <summary>
		/// Lists the reports for one reader key with no date range, starting at index 0 and capped
		/// at pagingLimit_of_large.
		/// </summary>
		public Task<IList<AccessReport>> ListByReader(long accountID,
			long userID, long readerKey, CancellationToken cancellationToken = default)
		{
			var filter = new JSONObject();
			filter.Put(field_reader_id, readerKey);
			return doList(accountID, userID,
				fillDefaultFilter(filter, order_by_reader_creation_time
					, order_by_reader_creation_time, 0, pagingLimit_of_large), cancellationToken);
		}

		/// <summary>
		/// Both dates are always sent here, so they must be real bounds; the caller picks the page
		/// through startIndex and limit.
		/// </summary>
		public Task<IList<AccessReport>> ListByBuildingAccess(long accountID,
			long userID, long baID, DateTime start, DateTime end, int startIndex = 0, int limit = pagingLimit_of_large
			, CancellationToken cancellationToken = default)
		{
			var filter = new JSONObject();
			filter.Put(StartDateTime, start.ToJavaTicks());
			filter.Put(EndDateTime, end.ToJavaTicks());
			filter.Put(field_building_access_id, baID);

			return doList(accountID, userID,
				fillDefaultFilter(filter, empty_string, order_by_reader_creation_time
					, startIndex, limit), cancellationToken);
		}

		public Task<IList<AccessReport>> ListByOrg(long accountID,
			long userID, long orgID, DateTime start = default, DateTime end = default, int statIndex = 0, int limit = pagingLimit_of_large
			, CancellationToken cancellationToken = default)
		{
			var filter = new JSONObject();
			// A DateTime left at its default equals DateTime.MinValue, so an omitted bound puts no
			// key in the filter: ListByOrg(a, u, 7) sends only the organization ID, while a set
			// start alone adds only START_DATE_TIME.
			if (start > DateTime.MinValue)
			{
				filter.Put(StartDateTime, start.ToJavaTicks());
			}

			if (end > DateTime.MinValue)
			{
				filter.Put(EndDateTime, end.ToJavaTicks());
			}

			filter.Put(field_organization_id, orgID);

			return doList(accountID, userID,
				fillDefaultFilter(filter, empty_string, order_by_reader_creation_time
					, statIndex, limit)
				, cancellationToken);
		}

		/// <summary>
		/// The same userID both makes the call and is the target filtered on, so this lists that
		/// user's own reports.
		/// </summary>
		public Task<IList<AccessReport>> ListByUser(long accountID,
			long userID, DateTime start, DateTime end, CancellationToken cancellationToken =
				default)
		{
			var filter = new JSONObject();
			filter.Put(StartDateTime, start.ToJavaTicks());
			filter.Put(EndDateTime, end.ToJavaTicks());
			filter.Put(field_target_id, userID);


			return doList(accountID, userID,
				fillDefaultFilter(filter, empty_string, order_by_reader_creation_time
					, 0, pagingLimit_of_large)
				, cancellationToken);
		}

		public Task<IList<AccessReport>> ListByUser(User loggedInUser,
			User user, DateTime start, DateTime end, int limit, int startIndex, string sensorName, long buildingAccessID = -1L
			, CancellationToken cancellationToken = default)
		{
			var actions = new List<string>();
			// Only the action action_dispatch_for_access is requested, for this one user across
			// the account with no company; a buildingAccessID left at -1 or an empty sensorName
			// adds no filter. limit and startIndex arrive in the reverse order from List's and are
			// passed in List's order.
			actions.Add(action_dispatch_for_access);
			return List(loggedInUser, null, buildingAccessID, actions, sensorName, SensorType.NOT_SET, start, end, new List<long>() { user.ID }, null, false, startIndex, limit, cancellationToken);
		}

		public Task<IList<AccessReport>> ListByUser(User loggedInUser
			, long userId
			, DateTime start, DateTime end, CancellationToken cancellationToken = default)
		{
			var actions = new List<string>();
			// Goes through the shorter List overload with no company, the dispatch action only and
			// this one ID, from index 0 up to pagingLimit_of_large.
			actions.Add(action_dispatch_for_access);

			return List(loggedInUser, null
				, actions, start, end, new List<long>(){userId}, 0, pagingLimit_of_large, cancellationToken);
		}

		/// <summary>
		/// The full listing. The company narrows it to that organization, a building access of
		/// -1, an empty sensor name, SensorType.NOT_SET and null or empty lists leave their filter
		/// off, and the dates always go out as Java ticks. The flag changes nothing in the request.
		/// </summary>
		public Task<IList<AccessReport>> List(User loggedInUser
			, Company company, long buildingAccessID, IList<string> actions, string sensorName, SensorType sensorType, DateTime startDate, DateTime endDate
			, IList<long> userIds, IList<long> readerIds, bool flag, int startIndex, int limit, CancellationToken cancellationToken = default)
		{
			var filter = new JSONObject();
			filter.Put(StartDateTime, startDate.ToJavaTicks());
			filter.Put(EndDateTime, endDate.ToJavaTicks());
			// Each optional criterion is added only when set: a buildingAccessID of 0 is still
			// sent because only -1 leaves it out, and an empty actions list adds no ACTIONS key.
			if (company != null)
				filter.Put(field_organization_id, company.ID);
			if (buildingAccessID != -1)
				filter.Put(field_building_access_id, buildingAccessID);
			if (actions != null && actions.Count > 0)
				filter.Put(field_actions, toJsonArray(actions));
			if (!string.IsNullOrEmpty(sensorName))
				filter.Put(field_sensor_name, sensorName);
			if (sensorType != SensorType.NOT_SET)
				filter.Put(field_sensor_type, sensorType.ToString());
			if (userIds != null && userIds.Count > 0)
				filter.Put(field_target_id, toJsonArray(userIds));
			if (readerIds != null && readerIds.Count > 0)
				filter.Put(field_reader_id, toJsonArray(readerIds));

			// The request is made for loggedInUser's account and ID; the target users appear only
			// in the filter.
			return doList(loggedInUser.AccountID, loggedInUser.ID,
				fillDefaultFilter(filter, empty_string, order_by_reader_creation_time
					, startIndex, limit), cancellationToken);
		}

		/// <summary>
		/// Copies the items into a new JSONArray in enumeration order, so each list goes out as one
		/// JSON array under its key.
		/// </summary>
		private static JSONArray toJsonArray<TItem>(IEnumerable<TItem> items)
		{
			var array = new JSONArray();
			foreach (TItem item in items)
				array.Put(item);
			return array;
		}

		/// <summary>
		/// Shortcut with no building access (-1), no sensor name, no sensor type and no reader
		/// filter.
		/// </summary>
		public Task<IList<AccessReport>> List(User loggedInUser
			, Company company, IList<string> actions, DateTime startDate, DateTime endDate, IList<long> userIds, int startIndex = 0, int limit = pagingLimit_of_large
			, CancellationToken cancellationToken = default)
		{
			return List(loggedInUser, company, -1, actions, null, SensorType.NOT_SET, startDate, endDate, userIds,null, false, startIndex, limit, cancellationToken);
		}

		/// <summary>
		/// Works like the overload above but also filters by sensor type and reader IDs.
		/// </summary>
		public Task<IList<AccessReport>> List(User loggedInUser
			, Company company, IList<string> actions, SensorType sensorType, DateTime startDate, DateTime endDate, IList<long> userIds, IList<long> readerIds, int startIndex = 0, int limit = pagingLimit_of_large
			, CancellationToken cancellationToken = default)
		{
			return List(loggedInUser, company, -1, actions, null, sensorType, startDate, endDate, userIds, readerIds, false, startIndex, limit, cancellationToken);
		}
	}
}
