using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The access report calls the event log makes on the server (AccessReportApi.Server), handed on to the
    /// report client (App.Auth AccessReportEndpoint) and the report store (AccessReportManager).
    /// </summary>
    public static class AccessReportApi
    {
        public static class Server
        {
            /// <summary>
            /// A page of the user's access reports on the server, from startIndex, at most limit;
            /// a buildingAccessID of -1 takes every building access.
            /// </summary>
            public static Task<IList<AccessReport>> GetTransactions(long userId, int startIndex, int limit, long buildingAccessID = -1L)
            {
                var user = global::Platform.ManagerRegistry.Users.Get(userId) ?? global::Platform.ManagerRegistry.Users.GetActiveUser(false);
                return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNotifier()
                    .ListByUser(user, user, DateTime.MinValue, DateTime.MaxValue, limit, startIndex, null, buildingAccessID);
            }

            /// <summary>
            /// Sends the user's reports kept on the device; true when none is left pending.
            /// </summary>
            public static async Task<bool> SyncLogToServer(long userId)
            {
                var reports = global::Platform.ManagerRegistry.AccessReports;
                await reports.Resend();
                return (reports.ListAllIds(userId)?.Length ?? 0) == 0;
            }
        }
    }
}
