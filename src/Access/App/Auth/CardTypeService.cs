using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Accounts;
using com.cyrodor.Access.Models;
using Resources;
using Cyteno.Core.JSON;

namespace App.Auth
{
    /// <summary>
    /// Client for the card-type resource; it shares list and URL handling with the other services
    /// built on ApiResource.
    /// </summary>
    public class CardTypeService : ApiResource<CardType>
    {
        protected const string CardTypePath = "card-type";

        /**
    * Constructor for EndPoint
    * @param endPoint An EndPoint object
    */
        public CardTypeService(PortalClient endPoint) : base(endPoint)
        {
        }

        /**
         * Make url to access network
         * @param accountID The account id which is logged
         * @param template The template for url
         * @return
         */
        protected override string buildURL(long accountID, string template)
        {
            // The base URL keeps a placeholder segment that is swapped for this resource's path,
            // so each service reuses one template.
            return base.buildURL(accountID, template).Replace(StringTable.dV(), StringTable.ES());
        }

        /**
         * Make url to access network
         * @param accountID The account id which is logged
         * @param userID The user id who is logged
         * @param template The template for url
         * @return
         */
        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(StringTable.dV(), StringTable.ES());
        }

        public Task<IList<CardType>> List(long accountID, long userID, CancellationToken cancellationToken = default(CancellationToken)) {
                JSONObject sort = new JSONObject();
                // Fetches a single page of at most 500 entries starting at offset 0; any card
                // types past the 500th are not returned.
                return doList(accountID, userID, this.fillDefaultFilter(sort, StringTable.Es(), StringTable.dX(), 0, 500), cancellationToken);
        }
    }
}
