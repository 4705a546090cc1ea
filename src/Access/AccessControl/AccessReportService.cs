/*
 * Fetches access-event reports for a user, either from a history-sync service whose JSON callback
 * is parsed and mapped, or from a report source on the current Configuration inside a session.
 * fetchByUser adapts the listener-style sync call into the returned Task through
 * ErrorCodeMapper.asAsync. Each Event is converted by TransformAccessReport, which also splits the
 * event's location text into latitude and longitude. One lazily created instance holds the
 * identity store and sync service references.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.core.Services.Implementations;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using User = com.cyrodor.Access.Models.User;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Access.Sdk;
using Access.StringResources;

namespace AccessControl
{
    public class AccessReportService : CancellableSessionBase, IAccessReportService, ISessionService
    {
        private static AccessReportService instanceInstance;

        private readonly IIdentityStore Database = DatabaseImpl.instance();
        private readonly App.Logging.AccessHistorySync API = App.Logging.AccessHistorySync.GetInstance();
        public static IAccessReportService instance()
        {
            // The instance is created on the first call and reused by every later call.
            return instanceInstance ?? (instanceInstance = new AccessReportService());
        }
        public Task<IList<AccessReport>> fetchByUser(User user, long fromTicks, long toTicks, int startIndex, int limit)
        {
            return ErrorCodeMapper.asAsync<IList<AccessReport>>(listener =>
                API.SyncUserAccessEvents(user, fromTicks, toTicks, startIndex, limit, dataEncrypted =>
                {
                    // On a parse error the listener gets a null list with the error, and the
                    // return skips mapping.
                    var (data, err) = JsonParser.parseData<LazyList<Event>>(dataEncrypted);

                    if (err != null)
                    {
                        listener(null, err);
                        return;
                    }

                    // If the parsed page or its Datas is null, resp stays null and the listener
                    // receives null with no error.
                    var resp = data?.Datas?.Select(element => TransformAccessReport(element))
                        .ToList();
                    // The page's Capacity is copied onto the list; List.Capacity throws if set
                    // below the list's Count, so it must be at least the number of mapped events.
                    if (resp != null) resp.Capacity = data.Capacity;

                    listener(resp, null);
                }));
        }

        public Task<IList<AccessReport>> fetchByBuildingAccess(User user, BuildingAccess ba, long fromTicks, long toTicks, int startIndex, int limit, ulong sessionID = 0)
        {
            return RunInSession<IList<AccessReport>>(async token =>
            {
                var l = await Configuration.Get()?.AccessReport?.GetEvenOnBuildingAccess(user, ba, fromTicks, toTicks, startIndex, limit);
                // The result is copied into a new List; a null result stays null.
                return l == null ? null : new List<AccessReport>(l);
            }, 0ul);
        }

        private AccessReport TransformAccessReport(Event element)
        {
            // Split returns at least one part for a non-null string, so location[0] is always
            // present, while longitude needs a second part and is null otherwise.
            var location = element.Location?.Split(new string[] { LazyStringTable.Text22() }, StringSplitOptions.None);
            var report = new AccessReport();
            report.ID = element.ID;
            report.Timestamp = element.TimestampAsTicks;
            report.ReaderName = element.ReaderName;
            report.Response = element.Response;
            report.Request = element.Request;
            report.Status = element.Status;
            report.Notes = new AccessReportNotes
            {
                UserName = element.Username,
                LocationLatitude = location != null ? location[0].Replace(LazyStringTable.Text23(), LazyStringTable.Text03()) : null,
                LocationLongtitude = location != null && location.Length > 1 ? location[1].Replace(LazyStringTable.Text23(), LazyStringTable.Text03()) : null,
                Action = element.Action
            };
            report.SensorType = element.SensorType;
            report.AppVersion = element.AppVersion;
            return report;
        }
    }
}
