using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using Resources;
using Cyteno.Core.JSON;

namespace App.Auth
{
    /// <summary>
    /// Client for contacts filtered by company.
    /// </summary>
    public class ContactService : ApiResource<Contact>
    {
        protected const string ContactPath = "contact";

        /**
         * Constructor for EndPoint
         * @param endPoint An EndPoint object
         */
        public ContactService(PortalClient endPoint) : base(endPoint)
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
            return base.buildURL(accountID, template).Replace(StringTable.dV(), StringTable.EW());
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
            return base.buildURL(accountID, userID, template).Replace(StringTable.dV(), StringTable.EW());
        }
        /**
         * @param accountID The account id
         * @param userID The user id
         * @param companyID The company id
         * @param cancellationToken the token to cancel network function call
         * @return
         */
        public Task<IList<Contact>> ListByCompany(long accountID, long userID, long companyID, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject sort = new JSONObject();
            // The company id is sent as a string rather than a number, for example 42 becomes
            // "42".
            sort.Put(StringTable.EA(), companyID.ToString());
            // Caps the result at one page of 500 contacts from offset 0; contacts past that are
            // not returned.
            this.fillDefaultFilter(sort, StringTable.Eb(), StringTable.dX(), 0, 500);
            return doList(accountID, userID, sort, cancellationToken);
        }

        /**
         * @param accountID The account id
         * @param userID The user id
         * @param companyID The company id
         * @param cancellationToken the token to cancel network function call
         * @return
         */
        public Task<IList<Contact>> ListAdminByCompany(long accountID, long userID, long companyID, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject sort = new JSONObject();
            sort.Put(StringTable.EA(), companyID.ToString());
            // Adds one more filter entry on top of the company filter used by ListByCompany; the
            // rest of the request is the same.
            sort.Put(StringTable.Ew(), StringTable.EX());
            this.fillDefaultFilter(sort, StringTable.Eb(), StringTable.dX(), 0, 500);
            return doList(accountID, userID, sort, cancellationToken);
        }
    }
}
