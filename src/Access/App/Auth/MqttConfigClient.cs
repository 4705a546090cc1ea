/*
 * Fetches the MQTT configuration for an account and user through the inherited ApiResource get.
 * Both URL builders reroute the v2 root to the access v1 root, so the base class builds its
 * request URLs for that service.
 */
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using Resources;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace App.Auth
{
    public class MqttConfigClient : ApiResource<MqttConfiguration>
    {
        private const string URL_TEMPLATE = "device-settings";

        public MqttConfigClient(PortalClient endPoint) : base(endPoint)
        {
        }

        /// <summary>
        /// Each overload swaps the v2 root in the base URL for the access v1 root.
        /// </summary>
        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(StringTable.URL_V2_ROOT(), StringTable.URL_ACCESS_V1());
        }

        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(StringTable.URL_V2_ROOT(), StringTable.URL_ACCESS_V1());
        }

        public async Task<MqttConfiguration> GetConfig(long accountId, long userId,
            CancellationToken cancellationToken=default(CancellationToken))
        {
            // A fresh model from createModel is passed to get along with the access v1 template
            // and the user ID.
            return await get(accountId, StringTable.URL_TEMPLATE_ACCESS_V1(), createModel(), userId, cancellationToken);
        }
    }
}
