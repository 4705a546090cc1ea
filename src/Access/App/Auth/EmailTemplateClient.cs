/*
 * Fetches lists of email instruction templates from a portal endpoint. Each public fetch method
 * formats a relative URL from string-table pieces and an ID, then passes it to
 * getInstructionTemplate. That method gets a token, downloads the JSON, unwraps the response and
 * turns each array element into an EmailTemplate with decoded content. The buildURL overrides
 * rewrite one path segment of the URLs that the base class builds.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using Resources;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace App.Auth
{
    public class EmailTemplateClient : ApiResource<EmailTemplate>
    {
        private const string domain = "/v3/instruction-template";

        public EmailTemplateClient(PortalClient endPoint) : base(endPoint)
        {
        }

        /// <summary>
        /// Swaps one string-table segment in the base URL for the segment that these template URLs
        /// use.
        /// </summary>
        protected override string buildURL(long accountID, string template)
        {
            var final = base.buildURL(accountID, template);
            return final.Replace(StringTable.dV(), StringTable.et());
        }

        /// <summary>
        /// Applies the same segment swap, then formats the result with userID into a further
        /// string-table pattern.
        /// </summary>
        protected override string buildURL(long accountID, long userID, string template)
        {
            var final = base.buildURL(accountID, userID, template);
            final = final.Replace(StringTable.dV(), StringTable.et());
            return string.Format(StringTable.eU(), final, userID);
        }


        /// <summary>
        /// The three fetch methods differ only in the path piece and the ID placed into the shared
        /// format pattern.
        /// </summary>
        public Task<IList<EmailTemplate>> FetchEnrollInstructionTemplate(long accountId, long activeUserId,
            long userId, CancellationToken cancellationToken = new CancellationToken())
        {
            var url = string.Format(StringTable.eu(), StringTable.et(), StringTable.eV(), userId);
            return getInstructionTemplate(url, accountId, activeUserId, cancellationToken);
        }

        public Task<IList<EmailTemplate>> FetchAssignCredentialInstructionTemplate(long accountId, long activeUserId,
            long buildingAccessId, CancellationToken cancellationToken = new CancellationToken())
        {
            var url = string.Format(StringTable.eu(), StringTable.et(), StringTable.ev(), buildingAccessId);
            return getInstructionTemplate(url, accountId, activeUserId, cancellationToken);
        }

        public Task<IList<EmailTemplate>> FetchWebProvisioningTemplate(long accountId, long activeUserId,
            long buildingAccessId, CancellationToken cancellationToken = new CancellationToken())
        {
            var url = string.Format(StringTable.eu(), StringTable.et(), StringTable.eW(), buildingAccessId);
            return getInstructionTemplate(url, accountId, activeUserId, cancellationToken);
        }

        private async Task<IList<EmailTemplate>> getInstructionTemplate(string url, long accountId,
            long activeUserId, CancellationToken cancellationToken = new CancellationToken())
        {
            // The token is fetched once up front and handed to getJson through a lambda that
            // returns that same value. Only getJson receives cancellationToken.
            var token = await getToken(accountId, activeUserId, StringTable.FX(), url);
            var json = await getJson(url, () => token, accountId, cancellationToken);
            var response = await extractDataV3(json, accountId, activeUserId, true);
            var data = (response as JSONObject).GetJSONArray(StringTable.Ek(), null);
            var length = data.Length();
            var result = new List<EmailTemplate>();
            for (int i = 0; i < length; i++)
            {
                var template = new EmailTemplate();
                template.Parse(data.GetJSONObject(i));
                // Content arrives Base64-encoded and is replaced in place with its decoded text
                // before the template is added to the result.
                template.Content = template.Content.Base64Decode();
                result.Add(template);
            }

            return result;
        }
    }
}
