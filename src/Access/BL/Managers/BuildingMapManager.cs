/*
 * Fetches building maps from the main client's session store, scoped by the account, user and
 * company IDs of the given user or the active one, and returns null when offline. Sync fetches one
 * map by ID and saves it through Stores.SetAsync when online, or returns the stored copy when
 * offline. GetAccessibility syncs the user's building accesses, gathers the maps their online
 * readers belong to, and grades a list of maps as Full, Half or None by how many of them those
 * readers cover.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Newtonsoft.Json;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    public class BuildingMapManager : CompanyGenericManager<BuildingMap>
    {

        /// <summary>
        /// Uses the base class's synchronous CheckRunOffline, while the other methods await
        /// ManagerRegistry.CheckRunOffline; offline it returns null, not an empty list, so callers
        /// must handle null.
        /// </summary>
        public async Task<IList<BuildingMap>> FetchByLocation(double latitude, double longitude, int radius)
        {
            if (CheckRunOffline())
            {
                return null;
            }

            User user = GetActiveUser(true);
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetSessionStore().ListByLocation(user.AccountID, user.ID, latitude, longitude, radius, user.CompanyID);
        }


        /// <summary>
        /// The cancellation token is passed both to the offline check and to the session store
        /// query.
        /// </summary>
        public async Task<IList<BuildingMap>> FetchByCompany(User user = null, System.Threading.CancellationToken cancellationToken = default)
        {
            if (await ManagerRegistry.CheckRunOffline(cancellationToken))
            {
                return null;
            }

            if (user is null)
            {
                user = GetActiveUser(true);
            }

            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetSessionStore().ListByCompany(user.AccountID, user.ID, user.CompanyID, cancellationToken);
        }



        /// <summary>
        /// IDs of zero or less return null with no lookup. Online, a map the server does not return
        /// gives null and leaves any stored copy as it is; offline, the stored copy from Get is
        /// returned, which may itself be null.
        /// </summary>
        public async Task<BuildingMap> Sync(Int64 id, User user = null)
        {
            if (id > 0)
            {
                if (!await ManagerRegistry.CheckRunOffline())
                {
                    if (user is null)
                    {
                        user = GetActiveUser(true);
                    }
                    var bm = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetSessionStore().Get(user.AccountID, user.ID, id);
                    if (bm is object)
                    {
                        // The value returned by Stores.SetAsync is what the caller gets, so the
                        // result is the stored form of the map.
                        return await Stores.SetAsync(bm);
                    }
                }
                else
                {
                    return Get(id);
                }
            }
            return null;
        }


        public async Task<BuildingMapAccessibility> GetAccessibility(IList<BuildingMap> bm, bool useLocal = false, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // An empty or null pass list means no reader covers anything, so None is returned
            // before looking at the maps.
            var accesses = await ManagerRegistry.BuildingAccesses.SyncAll(useLocal, cancellationToken, false, false);


            // Keyed by map ID; the first reader seen for a map supplies its BuildingMap, and later
            // readers of the same map are skipped, so each map is counted once.
            IDictionary<Int64, BuildingMap> localBms = new Dictionary<Int64, BuildingMap>();
            if (accesses is null || accesses.Count == 0)
            {
                return BuildingMapAccessibility.None;
            }

            for (var k = 0; k < accesses.Count; k++)
            {
                var readers = accesses[k].AccessibilityOnlineReaders;
                if (readers is object)
                {
                    for (var j = 0; j < readers.Count; j++)
                    {
                        var reader = readers[j];
                        if (!localBms.ContainsKey(reader.BuildingMapID))
                        {
                            localBms[reader.BuildingMapID] = reader.BuildingMap;
                        }
                    }
                }
            }
            // Counts the maps that have a reader. Example: maps A,B,C with A and B covered gives
            // i = 2, which is Half; with only B covered i = 1, also Half; with none covered i
            // stays 0, which is None. An empty list gives i == count == 0, which is Full.
            var count = bm.Count;
            int i = 0;
            foreach (var map in bm)
            {
                if (localBms.ContainsKey(map.ID))
                {
                    i++;
                }
            }

            // Full is tested before Half, so a list with every map covered is never reported as
            // Half.
            if (i == count)
            {

                return BuildingMapAccessibility.Full;
            }

            if (i > 0)
            {
                return BuildingMapAccessibility.Half;
            }

            return BuildingMapAccessibility.None;


        }
    }
}
