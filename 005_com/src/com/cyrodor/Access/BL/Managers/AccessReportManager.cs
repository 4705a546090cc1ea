using System;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Reports access events and keeps the live monitoring list; posting and local retry come from
    /// the event base manager.
    /// </summary>
    public class AccessReportManager : EventBaseManager<AccessReport>
    {
        private const string TAG = "[" + nameof(AccessReportManager) + "]";
        /// <summary>
        /// Caps both the monitoring list and the default page size of FetchByUser.
        /// </summary>
        private const int MONITORING_CACHE_LIMIT = 500;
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
        /// Fetches the first 500 reports for the user in the range, the same cap as the monitoring
        /// list.
        /// </summary>
        public Task<IList<AccessReport>> FetchByUser(User user, DateTime start, DateTime end) {
            return FetchByUser(user, start, end, 0, MONITORING_CACHE_LIMIT);
        }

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
            // When ZalleRixSytem.Accesses is set it answers the query and the API branch below
            // never runs.
            var report = await WorkQueue.ExecuteWorkAsync(async (eventToken) => {
                if (ZalleRixSytem.Accesses != null) { 
                    // A null users or readers list passes null ids rather than an empty array.
                    var userIds = users?.Select(u => u.ID).ToArray() ?? null;
                    var readerIds = readers?.Select(s => s.ID).ToArray() ?? null;
                    return await ZalleRixSytem.Accesses.FetchAccessReport(loggedInUser, company.ID, actions, sensorType, startDate, endDate, userIds, readerIds, eventToken);
                }
                
                // Company is dereferenced here and above, so a null company throws.
                var queryParams = new CompanyQueryParam(company.ID)
                {
                    StartTimestamp = ListUtil.GetTimestamp(startDate),
                    EndTimestamp = ListUtil.GetTimestamp(endDate),
                    ActionTypes = string.Join("\'\',\'\'", actions)
                };

                // Joins the user table and keeps only reports whose user and reader are not
                // deleted.
                queryParams.AddJoin("user", "\'\',"+ nameof(User.ID));
                queryParams.AddAndCondition("user", nameof(User.IsDeleted), "0");
                queryParams.AddAndCondition("reader", nameof(Reader.IsDeleted), "0");

                return await API.Get<AccessReport>(loggedInUser, queryParams, ApiEnvironment.getAccessReportLastURL(),true, false, eventToken);
            }, cancellationToken);

            // addUserInfo iterates the result, so a null report list from either source throws
            // here.
            return await addUserInfo(report);
        }

        /// <summary>
        /// Returns the first matching report with its user attached, or null when nothing matches;
        /// the avatar path is not set here.
        /// </summary>
        public async Task<AccessReport> FetchById(User loggedInUser, long eventId, CancellationToken cancellationToken = default(CancellationToken))
        {

            return await WorkQueue.ExecuteWorkAsync(async (eventToken) => {
                if (ZalleRixSytem.Accesses != null)
                {
                    return await ZalleRixSytem.Accesses.FetchById(loggedInUser, eventId , eventToken);
                }

                var queryParams = new CompanyQueryParam(loggedInUser.CompanyID)
                {
                    ID = eventId
                };
                
                queryParams.AddJoin("user", "\'\'," + nameof(User.ID));
                queryParams.AddAndCondition("user", nameof(User.IsDeleted), "0");
                queryParams.AddAndCondition("reader", nameof(Reader.IsDeleted), "0");

                var report = await API.Get<AccessReport>(loggedInUser, queryParams, ApiEnvironment.getAccessReportLastURL(), true, false, eventToken);
                // Only the first row is used if the server returns several.
                var highestReport = report != null && report.Count > 0 ? report.FirstOrDefault() : null;
                if (highestReport != null)
                    highestReport.User = (await getUserInfo(highestReport.UserID))?.ReportUser;

                return highestReport;
            }, cancellationToken);
        }


        /// <summary>
        /// Fills User and avatar path on each report, looking each distinct user up once per call;
        /// reports whose lookup returns null are left unchanged.
        /// </summary>
        private async Task<IList<AccessReport>> addUserInfo(IList<AccessReport> accessReports)
        {
            IList<AccessReportUserInfo> userInfoList = new List<AccessReportUserInfo>();
            // For example, ten reports from two users make two lookups, not ten.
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
        /// Default DateTime values mean no time bound; limit -1 is passed through to the source as
        /// is.
        /// </summary>
        public async Task<IList<AccessReport>> FetchByOrg(User user, Company com, DateTime start = new DateTime(), DateTime end = new DateTime(), int statIndex = 0, int limit = -1, CancellationToken cancellationToken = default(CancellationToken))
        {

            var report = await WorkQueue.ExecuteWorkAsync(async (eventToken) => {
                if (ZalleRixSytem.Accesses != null)
                {
                    // This branch ignores start, end and the cancellation token, paging only by
                    // statIndex and limit.
                    return  await ZalleRixSytem.Accesses.FetchByOrg(user, statIndex, limit);
                }

                var queryParams = new CompanyQueryParam(com.ID);
                if(start != DateTime.MinValue)
                    queryParams.StartTimestamp = ListUtil.GetTimestamp(start);
                if (end != DateTime.MinValue)
                    queryParams.EndTimestamp = ListUtil.GetTimestamp(end);
                queryParams.LimitStartPosition = statIndex;
                queryParams.LimitSize = limit;

                return await API.Get<AccessReport>(user, queryParams, ApiEnvironment.getAccessReportLastURL(),true, false, eventToken);
            }, cancellationToken);

            return await addUserInfo(report);
        }

        /// <summary>
        /// Posts one report, through ZalleRixSytem.Accesses when set, else the API, queued under
        /// the report id with a timeout.
        /// </summary>
        protected override async Task<AccessReport> PostEvent(User user, AccessReport eventReport)
        {
            return await WorkQueue.ExecuteWorkAsync(async (eventToken) => {

                var report = ZalleRixSytem.Accesses != null ? await ZalleRixSytem.Accesses.Post(user, eventReport) : await API.Post(user, eventReport, ApiEnvironment.GetAccessReportURL(), eventToken);
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                    // Not awaited, so posting does not wait for the cache trim.
                    trimToCacheLimit();
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                    return report;
                }
                , eventReport.ID, TimeSpan.FromSeconds(ConnectivityManager.TIMEOUT));
        }

        /// <summary>
        /// Returns the user and avatar path for a report, or null when neither the local user store
        /// nor a reachable server is available.
        /// </summary>
        public async Task<AccessReportUserInfo> getUserInfo(long userId)
        {
            User reportUser;
            // GetActiveUser is called without a null check, so a missing active user throws before
            // any lookup.
            var group = GetActiveUser(false).Group;
            if (ZalleRixSytem.Users != null) {
                reportUser = await ZalleRixSytem.Users.GetById(GetActiveUser(false),userId, default(CancellationToken));
            }
            else if ( ConnectivityManager.Instance.IsConnected && NetworkStorageAdapter.IsServerReachable)
            {
                var userQuery = new UserQueryParam() {
                    GroupID = group != null ? group.ID : 0,
                    ID = userId
                };
                // The lookup is scoped to the active user's group; a user without a group queries
                // group 0.
                reportUser = await API.Get<User>(GetActiveUser(false), userQuery);
                Log.Debug(TAG, "Retrieving actor data: "+userId);
            }
            else {
                Log.Debug(TAG, "Connection not availle");
                return null;
            }
           
            if(reportUser != null)
                Log.Debug(TAG, "Actor data fetched: " + userId);
            // With media files present the stored avatar path is used; without them, or with an
            // empty avatar, the avatar is downloaded.
            var reportUserAvatar = ZalleRixSytem.MediaFiles != null && !string.IsNullOrEmpty(reportUser.Avatar) ? await ZalleRixSytem.MediaFiles.GetDirectory(reportUser.Avatar)
                : await API.Download(GetActiveUser(false), reportUser.Avatar, ApiEnvironment.GetDownloadURL());
            ((UserIdentity) reportUser).IsImageDownloaded = reportUserAvatar != null;
            if(((UserIdentity) reportUser).IsImageDownloaded)
                Log.Debug(TAG, "Actor avatar fetched: " + (ZalleRixSytem.MediaFiles != null ? reportUser.Avatar:reportUserAvatar.AbsolutePath));
            var reportUserInfo = new AccessReportUserInfo
            {
                ReportUser = reportUser,
                UserAvatarPath = ZalleRixSytem.MediaFiles != null ? reportUser.Avatar : reportUserAvatar?.AbsolutePath
            }; 
            return  reportUserInfo;
        }

        /// <summary>
        /// Keeps one entry per reader and user pair, newest first, at most 500 entries.
        /// </summary>
        private void queueMonitoringReport(AccessReport report)
        {
            var oldReport = MonitoringReport
                       .FirstOrDefault(accessReport => accessReport.ReaderID == report.ReaderID && accessReport.UserID == report.UserID);

            // Dropping the old entry first stops a repeated pair from appearing twice.
            if (oldReport != null)
            MonitoringReport.Remove(oldReport);

            MonitoringReport.Insert(0, report);
            // Only one insert happens per call, so removing one tail item keeps the count at the
            // limit.
            if (MonitoringReport.Count > MONITORING_CACHE_LIMIT)
            {
                MonitoringReport.RemoveAt(MonitoringReport.Count - 1);
            }

        }

        /// <summary>
        /// Reports are queued only when a filter is set and accepts them; with no filter every
        /// report is dropped.
        /// </summary>
        public void OnAccessReportReceived(AccessReport report)
        {
            if (report != null)
            {
                if (currentActionFilter?.isAccept(report) ?? false)
                {
                    queueMonitoringReport(report);
                }
            }
        }
    }
}
