/*
 * Fetches one page of up to ten AppleAccess records for a user's Apple pass from the platform
 * manager registry, starting at the inherited startIndex. The list goes through the base class's
 * doCountItemsFetched before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using System.Threading;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.ViewModels.ViewerPaging
{
    public class ApplePassCredentialsPaging : GenericObjectViewerPaging
    {
        readonly string TAG = "ApplePassCredentialsPaging";

        public ApplePassCredentialsPaging() { }

        public async Task<IList<AppleAccess>> getDeviceListFromApplePass(User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            var pagingFilter = new PagingFilter
            {
                start = startIndex,
                limit = 10
            };

            try
            {
                IList<AppleAccess> sessionList = await global::Platform.ManagerRegistry.AppleAccesses.fetchByApplePass(user, pagingFilter, cancellationToken);

                this.doCountItemsFetched(sessionList);

                return sessionList;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "getDeviceListFromApplePass", e);
                // The bare throw rethrows after logging under this class's tag, so the caller
                // still sees the failure with its original stack trace.
                throw;
            }
        }
    }
}
