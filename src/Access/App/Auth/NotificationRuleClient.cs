/*
 * Searches, registers and updates notification rules and fetches event types against the v3 access
 * API. Its URL builders swap the v2 root for the access v3 root, and GetApiServerVersion reports
 * ApiV3. Search and Register go through the inherited post, doUpdate logs and then puts one rule,
 * and GetEventTypes uses a fixed search URL with its own token and v3 data extraction.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using Resources;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;

namespace App.Auth
{
    public class NotificationRuleClient : ApiResource<NotificationRule>
    {
        public const string NotificationRulePath = "v3/notification-rule";
        private IList<NotificationRule> _data = new List<NotificationRule>();
        
        protected override ApiServerVersion GetApiServerVersion()
        {
            return Cyteno.Core.Webs.ApiServerVersion.ApiV3;
        }

        public NotificationRuleClient(PortalClient endPoint) : base(endPoint)
        {
        }

        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(StringTable.URL_V2_ROOT(), StringTable.URL_ACCESS_V3());
        }

        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(StringTable.URL_V2_ROOT(), StringTable.URL_ACCESS_V3());
        }

        public async Task<IList<NotificationRule>> Search(long loggedAccountId, long loggedUserId,
            CancellationToken cancellationToken=default(CancellationToken))
        {
            var queryObject = new JSONObject();
            // The query starts empty and fillDefaultFilter fills in the default filter, sorted by
            // the last-event-descending key, with the fixed values 0 and 500 in place of caller
            // input, so every search sends the same filter.
            return await this.post(loggedAccountId, StringTable.URL_TEMPLATE_ACCESS_V1_SEARCH(),
                fillDefaultFilter(queryObject,null, StringTable.SORT_LAST_EVENT_DESC(),0,500),null,
                loggedUserId, cancellationToken);
        }

        public async Task<bool> Register(long loggedAccountId, long loggedUserId, IList<NotificationRule> data,
            CancellationToken cancellationToken=default(CancellationToken))
        {
            var post = new JSONArray();
            // Each rule is added in its ToPost form to one array that goes out as a single batch
            // request; an empty list sends an empty array and a null list throws here.
            foreach (var obj in data)
            {
                post.Put(obj.ToPost());
            }
            return await this.post(loggedAccountId, StringTable.URL_TEMPLATE_ACCESS_V1_BATCH(), post, loggedUserId, cancellationToken);
        }

        protected override async Task<NotificationRule> doUpdate(long accountID, long userID, NotificationRule model, 
            CancellationToken cancellationToken=default(CancellationToken))
        {
            Log.Debug(GetTypeFullName(), StringTable.LOG_UPDATE_NOTIFICATION() + accountID + StringTable.LOG_SEPARATOR() + userID + StringTable.LOG_SEPARATOR() + model + StringTable.LOG_END());
            // The URL comes from the user-scoped buildURL, so it carries the access v3 root.
            return await put(accountID, buildURL(accountID, userID, urlTemplate()),model,userID, cancellationToken);
        }

        public async Task<IList<EventType>> GetEventTypes(long accountID, long userID, CancellationToken cancellationToken=default(CancellationToken))
        {
            // This absolute URL skips buildURL and so is not rerouted. Its token is awaited before
            // the request, the delegate returns that stored value, and getJson receives 0 as the
            // account ID.
            var url = StringTable.URL_NOTIFICATION_RULE_SEARCH();
            var auth = await getToken(accountID, userID, StringTable.URL_TEMPLATE_ACCESS_V1_NOTIFICATION_SEARCH(), url);
            var json = await getJson(url, () => auth, 0, ApiServerVersion.ApiV3, cancellationToken).ConfigureAwait(false);
            var data = await extractDataV3(json, accountID, userID, true);
            var response = new EventDataResponse();
            // With no data, the EventTypes of an unparsed response is returned; data that is not a
            // JSONObject makes the cast throw.
            if (data != null) response.Parse((JSONObject)data);
            return response.EventTypes;
        }
    }
}
