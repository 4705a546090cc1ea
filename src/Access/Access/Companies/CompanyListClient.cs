/*
 * Lists the companies of one account by handing the base class's doListByAccount the company list
 * path, the account ID and a JSON body that sets the segment field to the user segment.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using App.Auth;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;

namespace Access.Companies
{
    public class CompanyListClient : CompanyService
    {
        public CompanyListClient(PortalClient endPoint) : base(endPoint)
        {
        }

        public override async Task<IList<Company>> ListByAccount(long accountId, CancellationToken cancellationToken = new CancellationToken(), bool includeUniversal = false)
        {
            // The includeUniversal argument is not passed on, so the request body is the same
            // whatever it is set to.
            return await doListByAccount(CyrodorPaths.companyList, accountId, new JSONObject().Put(JSONPaths.SEGMENT, JSONPaths.SEGMENT_USER), cancellationToken);
        }
    }
}
