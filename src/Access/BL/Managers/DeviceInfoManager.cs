using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;
using Cyteno.Core.Services;
using DeviceInfo = com.cyrodor.Access.Models.DeviceInfo;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class DeviceInfoManager : GenericManager<DeviceInfo>
    {
        public async Task<DeviceInfo> Fetch(User user)
        {
            return await ManagerRegistry.DeviceInfos.Fetch(user.DeviceInfo.ID);
        }

        /// <summary>
        /// Reads the record through GetAsync; the result may be null when no record has that ID.
        /// </summary>
        public async Task<DeviceInfo> Fetch(long deviceID, CancellationToken cancellationToken = default(CancellationToken))
        {
            var deviceInfo = await GetAsync(deviceID);
            return deviceInfo;
        }

        /// <summary>
        /// Returns false when there are no users; otherwise true, whether or not any token was
        /// cleared.
        /// </summary>
        public async Task<bool> TryCleanNotificationToken(CancellationToken cancellationToken = default(CancellationToken))
        {
            var users = await ManagerRegistry.Users.GetAllAsync();
            var usersList = users?.ToList() ?? new List<User>();
            if (usersList == null || !usersList.Any()) return false;
            
            // Only devices whose notification token changed get their current token set to empty.
            foreach (var u in users)
            {
                var deviceInfo = u.DeviceInfo;
                if (!deviceInfo.NotificationTokenChanged(out _)) continue;
                
                // Clean the current notification token for sync comparision
                await UpdateDeviceInfoAsync(deviceInfo, currentToken: string.Empty, cancellationToken: cancellationToken);
            }

            return true;
        }

        public async Task<bool> UpdateLoginStatus(User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            await SyncNotificationToken(cancellationToken);
            
            return true;
        }

        /// <summary>
        /// Update current user notification token to the backend.
        /// If there is no change, it does nothing
        /// If there is token change, it checks if the current notification token was using by any other users
        /// If yes, it will call sync notification token to found the users who are using this deviceInfo and sync the new notification token
        /// If no, it updates notification token locally and sync to backend.
        /// </summary>
        /// <returns>The notification token.</returns>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<bool> SyncNotificationToken(CancellationToken cancellationToken = default(CancellationToken))
        {
            var deviceNotificationToken = Device.Info.NotificationToken;
            var user = GetActiveUser(true);

            // Built lazily and passed down, so the user list is loaded only if the sync path needs
            // it; with no users it yields an empty list.
            async Task<IList<long>> ActiveUserIdsCreator()
            {
                var users = await ManagerRegistry.Users.GetAllAsync(null);
                IList<long> activeUserIds = new List<long>();
                if (users != null && users.Count > 0)
                    activeUserIds = users.Select(u => u.ID).ToList();
                // Reads user.ID from the enclosing method, so the current user must be set before
                // this runs.
                Log.Debug(nameof(DeviceInfoManager), string.Format("SyncNotificationToken - currentUserId: {0} - other activation users: {1}", user.ID, string.Join(",", activeUserIds)));
                return activeUserIds;
            }

            // Uses the current account and user, so both must be available before this is called.
            return await SyncNotificationTokenLocal(user.AccountID, user.ID, deviceNotificationToken, ActiveUserIdsCreator, cancellationToken);
        }
        
        /// <summary>
        /// Update current user notification token to the local database and the backend.
        /// </summary>
        /// <returns>The notification token.</returns>
        /// <param name="deviceNotificationToken">The notification token.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        private async Task<bool> SyncNotificationTokenLocal(long accountID, long userID, string deviceNotificationToken = "", Func<Task<IList<long>>> activeUserIdsCreator = default, CancellationToken cancellationToken = default)
        {
            // The active user list is built only now that the sync needs it.
            IList<long> activeUserIds = activeUserIdsCreator != null ? await activeUserIdsCreator() : null;
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetReportStore().SyncNotificationToken(accountID, userID, deviceNotificationToken, activeUserIds, cancellationToken);
        }

        /// <summary>
        /// Stores currentToken as the notification token of the device's core device and saves the
        /// device record, so the next token sync compares against it.
        /// </summary>
        private async Task<DeviceInfo> UpdateDeviceInfoAsync(DeviceInfo deviceInfo, string currentToken,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            deviceInfo.CoreDevice.Token = currentToken;
            return await Set(deviceInfo);
        }

        #region PL
        /// <summary>
        /// Ends the device's session for the active user.
        /// </summary>
        public async Task<bool> TerminateSession(long deviceKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            var user = GetActiveUser(true);
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetReportStore().TerminateSession(user.AccountID, user.ID, deviceKey, cancellationToken);
        }

        /// <summary>
        /// Lists the target user's devices as the logged-in user may see them.
        /// </summary>
        public async Task<IList<DeviceInfo>> FetchByUser(User loggedInUser, User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetReportStore().GetByUser(loggedInUser, user, cancellationToken);
        }

        public async Task<IList<DeviceInfo>> FetchByAccount(PagingFilter pagingFilter, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Company ID -1 is passed, so the query is scoped by the current account alone.
            return await FetchByCompany(GetActiveUser(true).AccountID, -1, pagingFilter, cancellationToken: cancellationToken);
        }

        public async Task<IList<DeviceInfo>> FetchByCompany(long accountID, long companyID, PagingFilter pagingFilter, bool isMobileOnly = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetReportStore().GetByAccount(accountID, pagingFilter, companyID, isMobileOnly, cancellationToken);
        }

        public async Task<bool> TerminateSessionByAccount(long accountID, long deviceKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetReportStore().TerminateSessionByAccount(accountID, deviceKey, cancellationToken);
        }
        #endregion

        /// <summary>
        /// The server's configuration of a reader: its record is fetched by serial and, when asked,
        /// the server-side Wi-Fi settings (host, polling, token, configuration) are kept on the
        /// reader.
        /// </summary>
        public async Task<Reader> GetConfig(Reader reader, bool fetchFromServer, bool applyToReader, CancellationToken cancellationToken = default(CancellationToken))
        {
            var fetched = fetchFromServer ? await ManagerRegistry.Readers.FetchBySerial(reader.Serial, reader, cancellationToken) : reader;
            if (fetched != null && applyToReader && !ReferenceEquals(fetched, reader))
            {
                reader.ServerHost = fetched.ServerHost;
                reader.PollingApi = fetched.PollingApi;
                reader.PollingInterval = fetched.PollingInterval;
                reader.AuthenToken = fetched.AuthenToken;
                reader.ServerConfig = fetched.ServerConfig;
            }
            return fetched;
        }
    }
}
