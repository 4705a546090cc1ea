/*
 * Serves sensor profiles one page at a time, taking each page from ISensorManager when online and
 * slicing the cached sensorProfiles list when offline. getSensorProfiles settles the mode and asks
 * the server for a page. It passes a non-null answer to checkAndFallback, which either stores the
 * page in the cache or, when manageDataFetchedWithLimit returns false, switches to offline mode
 * and retries. A hardware type of -1 selects profiles that have a serial number; any other value
 * matches HardwareType exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.ViewModels;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.PagingLoad
{
    public class SensorProfileViewerPaging : GenericObjectViewerPaging
    {
        private readonly string TAG = "SensorProfileViewerPaging";

        public IList<SensorProfile> sensorProfiles { get; set; } = new List<SensorProfile>();

        /// <summary>
        /// Returns up to 10 items starting at startIndex, whatever nbRowsInGrid is; for example, 25
        /// items with startIndex 20 give 5 items, and a startIndex at or past the end gives an
        /// empty list.
        /// </summary>
        private IList<SensorProfile> offlinePaging(IEnumerable<SensorProfile> filteredList)
        {
            if (filteredList != null && filteredList.Any() && filteredList.Count() > startIndex)
            {
                var count = filteredList.Count();
                var end = startIndex + 10 > count ? count - startIndex : 10;
                end = end >= 1 ? end : 0;
                if (end > 0)
                {
                    return filteredList.ToList().GetRange(startIndex, end);
                }
            }
            return new List<SensorProfile>();
        }

        private async Task<IList<SensorProfile>> checkAndFallback(User user, IList<SensorProfile> newList, int hardwareType)
        {
            if (newList != null && newList.Count > 0)
            {
                var result = await manageDataFetchedWithLimit(nbRowsInGrid);
                if (result)
                {
                    // Works on a copy so that sensorProfiles is swapped in one assignment; cached
                    // entries matching the same selection are dropped before the new page is
                    // added, so that selection holds only the latest page.
                    var tmpSensorProfiles = new List<SensorProfile>(sensorProfiles);
                    switch (hardwareType)
                    {
                        case -1:
                            tmpSensorProfiles.RemoveAll(i => !String.IsNullOrEmpty(i.SerNo));
                            break;
                        default:
                            tmpSensorProfiles.RemoveAll(i => i.HardwareType == hardwareType);
                            break;
                    }

                    tmpSensorProfiles.AddRange(newList);
                    sensorProfiles = tmpSensorProfiles;
                }
                else
                {
                    // Only a failure while still online leads to the offline retry; otherwise the
                    // server page is returned unchanged.
                    if (isOnlineMode())
                    {
                        isOnlineMode(false);
                        if (user.IsDefaultOfflineMode)
                        {
                            // With force set and the user defaulting to offline mode, local
                            // resources are refreshed before the retry reads them.
                            var request = new CheckResourcesRequestData { user = user, force = true };
                            this.Log().QueueInformation(this.Tag(), new { request });
                            await DependencyService.Get<ICheckResourcesForConnectedUsersUseCase>().doUpdateIfNeeded(request);
                        }

                        // Retries through getSensorProfiles after online mode has been turned off.
                        return await getSensorProfiles(user, hardwareType);
                    }
                }
            }

            return newList;
        }

        public async Task<IList<SensorProfile>> getSensorProfiles(User user, int hardwareType)
        {
            await checkForchangingModeAsync();
			// Executed for the first call
			await manageDataFetchedWithLimit(nbRowsInGrid, true);

            if (isOnlineMode())
            {
                IList<SensorProfile> newList;
                // Car configuration profiles use their own server call; every other hardware type
                // shares the generic profile call.
                if (hardwareType == Constants.HardwareType.CAR_CONFIGURATION)
                {
                    newList = await DependencyService.Get<ISensorManager>().getCarConfigurationProfilesWithlimit(user, startIndex, nbRowsInGrid);
                }
                else
                {
                    newList = await DependencyService.Get<ISensorManager>().getSensorProfilesWithlimit(user, startIndex, nbRowsInGrid);
                }

                if (newList != null)
                {
                    return await checkAndFallback(user, newList, hardwareType);
                }
                else
                {
                    // A null server answer turns online mode off and falls through to paging the
                    // cache.
                    isOnlineMode(false);
                }

            }
            IList<SensorProfile> page;
            switch (hardwareType)
            {
                case -1:
                    page = offlinePaging(sensorProfiles.Where(i => !String.IsNullOrEmpty(i.SerNo)));
                    break;
                default:
                    page = offlinePaging(sensorProfiles.Where(i => i.HardwareType == hardwareType));
                    break;
            }
            return page;
        }

        public async Task<SensorProfile> getSensorProfileByKey(User user, long sensorProfileKey)
        {
            await checkForchangingModeAsync();
            if (isOnlineMode())
            {
                // The single-item server fetch runs only when manageDataFetched allows it;
                // otherwise the cache answers.
                var result = await manageDataFetched(sensorProfileKey);
                if (result)
                {
                    var singleSensorProfile = await DependencyService.Get<ISensorManager>().getSensorProfileByKey(user, sensorProfileKey);
                    return singleSensorProfile;
                }
            }

            // Returns null when no cached profile has the key and throws when more than one does.
            return sensorProfiles.SingleOrDefault(e => e.Key == sensorProfileKey);
        }

        /// <summary>
        /// Hides the base method, so the cache is emptied only when the call is made through this
        /// type.
        /// </summary>
        public new void clearCountItemsFetched()
        {
            sensorProfiles.Clear();
            base.clearCountItemsFetched();
        }
    }
}
