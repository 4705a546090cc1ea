/*
 * Fetches firmware from the firmware manager one page at a time. Each page uses a filter built
 * from the inherited startIndex and a fixed set of statuses, and is passed to doCountItemsFetched
 * before it is returned. GetAllAsync instead asks the manager for everything, with no filter.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller
{
    public class FirmwareViewerPaging : GenericObjectViewerPaging
    {
        private static readonly string TAG = "FirmwareViewerPaging";
        private FirmwareManager manager;

        /// <summary>
        /// Built once for the type, so every page request asks for latest, older and installed
        /// firmware together.
        /// </summary>
        private static string[] firmwareStatus = new string[] {
                FirmwareStatus.LATEST.GetDescription(),
                FirmwareStatus.OLDER.GetDescription(),
                FirmwareStatus.INSTALLED.GetDescription()
            };

        public FirmwareViewerPaging()
        {
            manager = FirmwareManager.Instance;
        }

        public async Task<IList<Models.Firmware>> sync(IList<string> firmwareType, int timeOut, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                // Pages hold ten items, ordered by descending ID. A null firmwareType makes
                // ToArray throw inside the try, so it is logged and rethrown like any fetch
                // failure.
                var objects = await manager.Sync(timeOut, new PagingFilter()
                {
                    start = startIndex,
                    limit = 10,
                    status = firmwareStatus,
                    order = Order.DESC.GetDescription(),
                    orderBy = OrderBy.ID.GetDescription(),
                    firmwareType = firmwareType.ToArray()
                }, cancellationToken);

                doCountItemsFetched(objects);
                return objects;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "sync firmware got exception: ", e);
                // A bare throw keeps the original exception and stack trace, so callers still see
                // the failure after it is logged.
                throw;
            }
        }

        public Task<IList<Models.Firmware>> GetAllAsync()
        {
            return manager.GetAllAsync(null);
        }
    }
}
