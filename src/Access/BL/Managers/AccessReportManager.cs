/*
 * Fetches access reports from the notifier service and fills in each report's user and avatar
 * path, and posts new reports through the base class's send path. Most fetches and the post run
 * through WorkQueue, and fetched lists are enriched by addUserInfo, which calls getUserInfo once
 * per distinct user found. MonitoringReport is a newest-first list kept at MONITORING_CACHE_LIMIT
 * entries. OnAccessReportReceived adds to it through queueMonitoringReport, and trimToCacheLimit
 * trims it after each post. Incoming reports are kept only when currentActionFilter exists and
 * accepts them.
 */
using System;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    public class AccessReportManager : EventBaseManager<AccessReport>
    {
        private const string TAG = "[" + nameof(AccessReportManager) + "]";
        /// <summary>
        /// Used both as the monitoring list's maximum size and as the limit argument passed by
        /// FetchByUser.
        /// </summary>
        private const int MONITORING_CACHE_LIMIT = 500;
        /// <summary>
        /// Decides which incoming reports enter MonitoringReport; while it is null,
        /// OnAccessReportReceived keeps none.
        /// </summary>
        private AccessReportFilter currentActionFilter;

        /// <summary>
        /// The list of user's monitoring losts
        /// </summary>
        /// <value>The monitoring report.</value>
        public IList<AccessReport> MonitoringReport { get; } = new SynchronizedCollection<AccessReport>();

        public AccessReportManager() : base()
        {
        }

        /// <summary>
        /// Unlike the other fetches, this call is not queued through WorkQueue and adds no user
        /// info to the reports.
        /// </summary>
        public Task<IList<AccessReport>> FetchByUser(User user, DateTime start, DateTime end) {
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNotifier().ListByUser(user, user, start, end, MONITORING_CACHE_LIMIT, 0, null);
        }

        /// <summary>
        /// Null users or readers give null id lists to List. The outer cancellationToken governs
        /// the queued work, and the queue's own token is what reaches the service call.
        /// </summary>
        public async Task<IList<AccessReport>> FetchAccessReport(
            User loggedInUser,
            Company company,
            IList<string> actions,
            SensorType sensorType,
            DateTime startDate,
            DateTime endDate,
            IList<User> users,
            IList<Reader> readers,
            CancellationToken cancellationToken = default(CancellationToken)
            )
        {
            var report = await WorkQueue.ExecuteWorkAsync(async (eventToken) => {
                var userIds = users?.Select(u => u.ID).ToList() ?? null;
                var readerIds = readers?.Select(s => s.ID).ToList() ?? null;
                return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNotifier().List(loggedInUser, company, actions, sensorType, startDate, endDate, userIds, readerIds, cancellationToken: eventToken);
            }, cancellationToken);

            // addUserInfo iterates the result, so a null report list throws here.
            return await addUserInfo(report);
        }

        /// <summary>
        /// Only the user is filled in here; unlike addUserInfo, this leaves UserAvatarAbsolutePath
        /// unset.
        /// </summary>
        public async Task<AccessReport> FetchById(User loggedInUser, long eventId, CancellationToken cancellationToken = default(CancellationToken))
        {

            return await WorkQueue.ExecuteWorkAsync(async (eventToken) => {
                var report = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNotifier().Get(loggedInUser.AccountID, loggedInUser.ID, eventId, eventToken);
                if (report != null)
                    report.User = (await getUserInfo(report.UserID))?.ReportUser;

                return report;
            }, cancellationToken);
        }


        /// <summary>
        /// Changes the reports in place and returns the same list. Users found within one call are
        /// reused, but a lookup that returned null is not stored, so it is repeated for every
        /// report of that user. Example: reports for users 7, 7, 9 with both users found cost two
        /// lookups.
        /// </summary>
        private async Task<IList<AccessReport>> addUserInfo(IList<AccessReport> accessReports)
        {
            IList<AccessReportUserInfo> userInfoList = new List<AccessReportUserInfo>();
            foreach (AccessReport report in accessReports)
            {
                var userInfo = userInfoList
                            .Where(u => u.ReportUser.ID == report.UserID)
                            .FirstOrDefault();
                if (userInfo == null) {
                    userInfo = await getUserInfo(report.UserID);
                    if (userInfo != null)
                        userInfoList.Add(userInfo);
                }
                if (userInfo != null) { 
                    report.User = userInfo.ReportUser;
                    report.UserAvatarAbsolutePath = userInfo.UserAvatarPath;
                }
            }
            return accessReports;
        }


        /// <summary>
        /// The defaults send DateTime.MinValue for both dates and a limit of -1 to ListByOrg
        /// unchanged.
        /// </summary>
        public async Task<IList<AccessReport>> FetchByOrg(User user, Company com, DateTime start = new DateTime(), DateTime end = new DateTime(), int statIndex = 0, int limit = -1, CancellationToken cancellationToken = default(CancellationToken))
        {

            var report = await WorkQueue.ExecuteWorkAsync(async (eventToken) => {
                return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNotifier().ListByOrg(user.AccountID, user.ID, com.ID, start, end, statIndex, limit, eventToken);
            }, cancellationToken);

            return await addUserInfo(report);
        }

        /// <summary>
        /// Posts one report, through ZalleRixSytem.Accesses when set, else the API, queued under
        /// the report id with a timeout.
        /// </summary>
        protected override async Task<AccessReport> PostEvent(User user, AccessReport eventReport)
        {
            // The work is queued under eventReport.ID, with a timeout of
            // ConnectivityManager.TIMEOUT seconds.
            return await WorkQueue.ExecuteWorkAsync(async (eventToken) => {

                var report = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNotifier().Create(user.AccountID, user.ID, eventReport, eventToken);
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                    // Runs without being awaited, so the created report is returned before
                    // trimming finishes.
                    trimToCacheLimit();
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                    return report;
                }
                , eventReport.ID, TimeSpan.FromSeconds(ConnectivityManager.TIMEOUT));
        }

        /// <summary>
        /// Returns the user and avatar path for a report, or null when neither the local user store
        /// nor a reachable server is available, or when the user is not found.
        /// </summary>
        public async Task<AccessReportUserInfo> getUserInfo(long userId)
        {
            User reportUser;
            var activeUser = GetActiveUser(false);
            // Offline, this returns null before any lookup, so a report keeps no user even if one
            // exists.
            if (await ConnectivityChecker.CheckInternetAlive())
            {
                reportUser = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetAuthService().Get(activeUser.AccountID, activeUser.ID, userId);
                Log.Debug(TAG, "Retrieving actor data: "+userId);
            }
            else {
                Log.Debug(TAG, "Connection not availle");
                return null;
            }
           
            if(reportUser == null)
                return null;
            Log.Debug(TAG, "Actor data fetched: " + userId);
            // The avatar is read from the media files stored for the user; a user without an avatar
            // gets none.
            var reportUserAvatar = !string.IsNullOrEmpty(reportUser.AvatarUrl) ? ManagerRegistry.MediaFiles.GetMediaFile(reportUser.AvatarUrl, userId) : null;
            if(reportUserAvatar != null)
                Log.Debug(TAG, "Actor avatar fetched: " + reportUserAvatar.Path);
            var reportUserInfo = new AccessReportUserInfo
            {
                ReportUser = reportUser,
                UserAvatarPath = reportUserAvatar?.Path
            }; 
            return  reportUserInfo;
        }

        /// <summary>
        /// Drops the oldest entries of the monitoring list beyond the 500 entry limit.
        /// </summary>
        private Task trimToCacheLimit()
        {
            // Runs on the thread pool. It removes from the end, where queueMonitoringReport leaves
            // the oldest entries. Example: 503 entries lose the last 3.
            return Task.Run(() =>
            {
                while (MonitoringReport.Count > MONITORING_CACHE_LIMIT)
                {
                    MonitoringReport.RemoveAt(MonitoringReport.Count - 1);
                }
            });
        }

        private void queueMonitoringReport(AccessReport report)
        {
            // Keeps at most one entry per reader and user pair, so a newer report replaces the
            // older one.
            var oldReport = MonitoringReport
                       .FirstOrDefault(accessReport => accessReport.ReaderID == report.ReaderID && accessReport.UserID == report.UserID);

            if (oldReport != null)
            MonitoringReport.Remove(oldReport);

            // Index 0 holds the newest report. A single insert grows the list by one at most, so
            // one removal is enough. Example: 500 entries and no match reach 501, then drop the
            // last entry.
            MonitoringReport.Insert(0, report);
            if (MonitoringReport.Count > MONITORING_CACHE_LIMIT)
            {
                MonitoringReport.RemoveAt(MonitoringReport.Count - 1);
            }

        }

        /// <summary>
        /// One page of the reports of a building access between two times given in ticks.
        /// </summary>
        public Task<IList<AccessReport>> GetEvenOnBuildingAccess(User user, BuildingAccess ba, long fromTicks, long toTicks, int startIndex, int limit)
        {
            // new DateTime(ticks) gives dates of unspecified kind, and this call is not queued
            // through WorkQueue.
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetNotifier().ListByBuildingAccess(user.AccountID, user.ID, ba.ID, new DateTime(fromTicks), new DateTime(toTicks), startIndex, limit);
        }

        public void OnAccessReportReceived(AccessReport report)
        {
            if (report != null)
            {
                // A null filter counts as a rejection through the ?? false.
                if (currentActionFilter?.isAccept(report) ?? false)
                {
                    queueMonitoringReport(report);
                }
            }
        }
    }
}
