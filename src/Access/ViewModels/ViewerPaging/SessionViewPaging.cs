/*
 * Pages through device session records ten at a time, starting at the inherited startIndex, either
 * for the current account or for a given account and company. Both methods build the same filter
 * and call the DeviceInfos manager in the platform registry. Each passes the result to
 * doCountItemsFetched, returns it, and logs any failure with its method name before rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using System.Threading;
using Cyteno.Core.Services;
using DeviceInfo = com.cyrodor.Access.Models.DeviceInfo;

namespace com.cyrodor.Access.ViewModels.ViewerPaging
{
    public class SessionViewPaging : GenericObjectViewerPaging
    {
        readonly string TAG = "SessionViewPaging";

        public SessionViewPaging() { }

        public async Task<IList<DeviceInfo>> getDeviceSessionsByAccount(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The page size is fixed at 10 and the offset is read from base-class state, so a
            // repeat call with an unchanged startIndex asks for the same page.
            var pagingFilter = new PagingFilter
            {
                start = startIndex,
                limit = 10
            };

            try
            {
                IList<DeviceInfo> sessionList = await global::Platform.ManagerRegistry.DeviceInfos.FetchByAccount(pagingFilter, cancellationToken);

                this.doCountItemsFetched(sessionList);

                return sessionList;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "getDeviceSessionsByAccount", e);
                throw;
            }
        }

        public async Task<IList<DeviceInfo>> getDeviceSessionsByCompany(long accountID, long companyID, bool isMobileOnly, 
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var pagingFilter = new PagingFilter
            {
                start = startIndex,
                limit = 10
            };

            try
            {
                // isMobileOnly goes to the manager after the paging filter, an order that differs
                // from this method's own parameter list.
                IList<DeviceInfo> sessionList = await global::Platform.ManagerRegistry.DeviceInfos.FetchByCompany(accountID, companyID, pagingFilter, isMobileOnly, cancellationToken);

                this.doCountItemsFetched(sessionList);

                return sessionList;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "getDeviceSessionsByCompany", e);
                throw;
            }
        }
    }
}
