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
            var deviceInfo = await GetAsync(deviceID, cancellationToken: cancellationToken);
            return deviceInfo;
        }

        /// <summary>
        /// Returns false when there are no users; otherwise true, whether or not any token was
        /// cleared.
        /// </summary>
        public async Task<bool> TryCleanNotificationToken(CancellationToken cancellationToken = default(CancellationToken))
        {
            var users = await ManagerRegistry.Users.GetAllAsync(cancellationToken: cancellationToken);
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
            var deviceNotificationToken = PL.Device.GetNotificationToken();
            var user = PL.UseCurrentUser();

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
            return await SyncNotificationTokenLocal(PL.Account.ID, user.ID, deviceNotificationToken, ActiveUserIdsCreator, cancellationToken);
        }
        
        /// <summary>
        /// Update current user notification token to the local database and the backend.
        /// </summary>
        /// <returns>The notification token.</returns>
        /// <param name="deviceNotificationToken">The notification token.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        private async Task<bool> SyncNotificationTokenLocal(long accountID, long userID, string deviceNotificationToken = "", Func<Task<IList<long>>> activeUserIdsCreator = default, CancellationToken cancellationToken = default)
        {
            var user = await ManagerRegistry.Users.GetAsync(userID, cancellationToken: cancellationToken);
            var deviceInfo = user.DeviceInfo;
            // A device with no ID is fetched or created; one that has an ID is updated in place
            // with the device's current token.
            if (deviceInfo.ID == PL.NO_ID)
                deviceInfo = await FetchOrCreate(accountID, userID, deviceNotificationToken, activeUserIdsCreator, cancellationToken);
            else
                await UpdateDeviceInfoAsync(deviceInfo, currentToken: deviceNotificationToken, activeUserIdsCreator: activeUserIdsCreator, cancellationToken: cancellationToken);
            // Only FetchOrCreate can yield null here, and then the account's current device is
            // left unchanged.
            if (deviceInfo == null) return false;

            PL.Account.CurrentDevice = deviceInfo;
            return true;
        }

        #region PL
        /// <summary>
        /// Passes NO_ID as the account, so the request is not tied to one account.
        /// </summary>
        public async Task<bool> TerminateSession(long deviceKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await TerminateSessionByAccount(PL.NO_ID, deviceKey, cancellationToken);
        }

        /// <summary>
        /// Matches devices by the target user's trimmed full name, within the account scope that
        /// FetchByAccount picks; loggedInUser is not used.
        /// </summary>
        public async Task<IList<DeviceInfo>> FetchByUser(User loggedInUser, User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await ManagerRegistry.DeviceInfos.FetchByAccount(
                new PagingFilter {
                    Where = new Dictionary<string, string> {
                        { nameof(DeviceInfo.FullName), user.FullName.TrimAll() }
                    }
                }, cancellationToken
            );
        }

        public async Task<IList<DeviceInfo>> FetchByAccount(PagingFilter pagingFilter, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A universal admin gets NO_ID and so is not limited to one account; everyone else is
            // limited to the current account.
            var devices = PL.Role.IsUniversalAdmin ? PL.NO_ID : PL.Account.ID;
            // Company ID 0 is passed, so the query is scoped by account alone.
            return await FetchByCompany(devices, 0, pagingFilter, cancellationToken: cancellationToken);
        }

        public async Task<IList<DeviceInfo>> FetchByCompany(long accountID, long companyID, PagingFilter pagingFilter, bool isMobileOnly = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            var filter = new Models.DeviceInfoFilter
            {
                AccountIDFilter = accountID,
                CompanyIDFilter = companyID,
                PagingFilter = pagingFilter,
            };
            // IsMobileOnly is set only when asked for; otherwise it keeps the filter's default.
            if (isMobileOnly) filter.IsMobileOnly = true;
            // Data is null when the call returns no response.
            var response = await TryCatch<DeviceInfoFilter, List<DeviceInfo>>(filter, true, cancellationToken);
            return response?.Data;
        }

        public async Task<bool> TerminateSessionByAccount(long accountID, long deviceKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            var filter = new Models.DeviceInfoFilter
            {
                AccountIDFilter = accountID,
                PagingFilter = new PagingFilter
                {
                    Where = new Dictionary<string, string>
                    {
                        { nameof(DeviceInfo.KeyDevice) , deviceKey.ToString() }
                    }
                }
            };
            // The device key goes in the Where clause as text, under the KeyDevice name.
            var response = await TryCatch<DeviceInfoFilter, List<DeviceInfo>>(filter, true, cancellationToken);
            return response.Success;
        }
        #endregion
    }
}
