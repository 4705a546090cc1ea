using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Webs;
using JSONObject = Cyteno.Core.JSON.JSONObject;

namespace App.Auth
{
    /// <summary>
    /// The path pieces and filter keys that the resource clients share, the retry loop that every
    /// request runs in, and the page loop of the paged lists.
    /// </summary>
    public abstract partial class ApiClientBase
    {
        protected const string url_path_company_id = "/company/";
        protected const string url_path_user_id = "/user/";
        protected const string api_path_get_users_count = "{0}?start={1}&limit={2}";
        protected const string empty_string = "";
        protected const string order_by_reader_creation_time = "CREATION_TIME";
        protected const int pagingLimit_of_large = 1000;
        protected const string field_reader_id = "READER_ID";
        protected const string field_building_access_id = "BUILDING_ACCESS_ID";
        protected const string field_organization_id = "ORGANIZATION_ID";
        protected const string field_target_id = "TARGET_ID";
        protected const string action_dispatch_for_access = "dispatch_for_access";
        protected const string CardSystemIdQuery = "CARD_SYSTEM_ID=";

        /// <summary>
        /// A POST on behalf of one card system: its id goes in the query, not in the body.
        /// </summary>
        protected Task<JSONObject> postJson(string url, JSONObject data, Func<ItemInfo> tokenCreator, long cardSystemID, long accountID,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            string separator = (url != null && url.Contains("?")) ? "&" : "?";
            return postJson(url + separator + CardSystemIdQuery + cardSystemID, data, tokenCreator, accountID, cancellationToken);
        }

        /// <summary>
        /// Runs the attempt with its number, 0 first. A NetworkException or a time-out is retried
        /// after RetryDelaySeconds, up to DefaultRetryCount more times; the last one is thrown.
        /// </summary>
        private async Task<T> retryAsync<T>(Func<int, Task<T>> attempt)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    return await attempt(i).ConfigureAwait(false);
                }
                catch (Exception e) when ((e is NetworkException || e is TimeoutException) && i < DefaultRetryCount)
                {
                    await Task.Delay(TimeSpan.FromSeconds(RetryDelaySeconds)).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Asks for pages from start index 0 on, each at the index after the items so far, and
        /// stops at the first empty page.
        /// </summary>
        protected async Task<IList<T>> FetchAllPagesAsync<T>(Func<int, Task<List<T>>> fetchPage)
        {
            var all = new List<T>();
            while (true)
            {
                List<T> page = await fetchPage(all.Count).ConfigureAwait(false);
                if (page == null || page.Count == 0)
                {
                    return all;
                }
                all.AddRange(page);
            }
        }
    }
}
