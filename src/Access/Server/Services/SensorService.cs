using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Server.Services
{
    /// <summary>
    /// The Wi-Fi profiles of the organisation for the sensor pages (used by WifiSection): all
    /// of them, or a page of them after a given profile key. Hands on to the reader service
    /// (IReaderService.getWifiProfiles/getWifiProfilesPaging).
    /// </summary>
    public class SensorService
    {
        /// <summary>
        /// Raised with each page getWifiProfiles(lastWifiProfileID, ...) gives, so that a paging
        /// view can count it and move its cursor past it.
        /// </summary>
        public event Action<WifiProfilePage> onWifiProfilesPaged;

        public Task<IList<WifiProfileModel>> getWifiProfiles(ulong sessionId)
        {
            return ServiceLocator.get<IReaderService>().getWifiProfiles(sessionId);
        }

        /// <summary>
        /// Fetches the profiles from the server and gives, in key order, at most count of those whose
        /// key comes after lastWifiProfileID (0: from the first), with the number of all profiles.
        /// </summary>
        public async Task<WifiProfilePage> getWifiProfiles(long lastWifiProfileID, int total, int count, ulong sessionId)
        {
            var all = await ServiceLocator.get<IReaderService>().getWifiProfilesPaging(string.Empty, sessionId) ?? new List<WifiProfileModel>();
            var page = new WifiProfilePage
            {
                totalWifiProfile = all.Count,
                WifiProfiles = all.OrderBy(p => p.WifiProfileKey).Where(p => p.WifiProfileKey > lastWifiProfileID).Take(count).ToList()
            };
            onWifiProfilesPaged?.Invoke(page);
            return page;
        }
    }

    /// <summary>
    /// A page of Wi-Fi profiles and the number of all profiles.
    /// </summary>
    public class WifiProfilePage
    {
        public int totalWifiProfile { get; set; }
        public IList<WifiProfileModel> WifiProfiles { get; set; }
    }
}
