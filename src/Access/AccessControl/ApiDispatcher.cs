using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace AccessControl
{
    /// <summary>
    /// The server syncs that AccessManager2.SyncData runs one after another, each handed on to the
    /// manager that keeps those records; the user defaults to the active one.
    /// </summary>
    public static class ApiDispatcher
    {
        /// <summary>
        /// Sends the access reports still stored on the device.
        /// </summary>
        public static Task SyncAccessHistories()
        {
            return ManagerRegistry.AccessReports.Resend();
        }

        public static Task SyncSite(User user)
        {
            return ManagerRegistry.BuildingSystems.SyncAll(user);
        }

        public static Task SyncCompany()
        {
            return ManagerRegistry.Companies.Fetch();
        }

        /// <summary>
        /// Stores the company's building maps; nothing is stored when offline.
        /// </summary>
        public static async Task SyncUnit()
        {
            var maps = await ManagerRegistry.BuildingMaps.FetchByCompany();
            if (maps != null)
            {
                await ManagerRegistry.BuildingMaps.Set(maps);
            }
        }

        /// <summary>
        /// The active user's whole access history from the server.
        /// </summary>
        public static Task<IList<AccessReport>> SyncHistoryAccess()
        {
            var user = ManagerRegistry.Users.GetActiveUser(true);
            return ManagerRegistry.AccessReports.FetchByUser(user, DateTime.MinValue, DateTime.Now);
        }

        public static Task SyncCardSystems()
        {
            return ManagerRegistry.CardSystems.SyncAll();
        }

        /// <summary>
        /// Stores the access rules of each of the active user's building accesses.
        /// </summary>
        public static async Task SyncAccessRules()
        {
            var user = ManagerRegistry.Users.GetActiveUser(true);
            foreach (var ba in ManagerRegistry.BuildingAccesses.GetAll(a => a.UserID == user.ID))
            {
                var rules = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetUserStore().ListByBuildingAccess(user.AccountID, user.ID, ba.ID);
                if (rules != null)
                {
                    await ManagerRegistry.AccessRules.Set(rules);
                }
            }
        }
    }
}
