using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;
using Platform;

namespace AccessControl
{
    public partial class UserRepository
    {
        /// <summary>
        /// Fetches every user from the server, then gives the stored list.
        /// </summary>
        public Task<IList<User>> refreshAll(ulong sessionID = 0)
        {
            return RunInSession<IList<User>>(async ct =>
            {
                await ManagerRegistry.Users.FetchAll(ct);
                return _databaseService.getAll<User>(u => !u.IsUniversalUser);
            }, sessionID);
        }

        /// <summary>
        /// Hands on the local path of the user's avatar once it is stored.
        /// </summary>
        public void syncUserAvatar(User user, Action<string> onDownloaded)
        {
            var file = user == null ? null : ManagerRegistry.MediaFiles.GetMediaFile(user.AvatarUrl, user.ID);
            if (file != null)
            {
                onDownloaded?.Invoke(file.GetFullPath());
            }
        }

        public Task<IList<DeviceInfo>> getDeviceSessions(PagingFilter pagingFilter, CancellationToken cancellationToken = default)
        {
            return ManagerRegistry.DeviceInfos.FetchByAccount(pagingFilter, cancellationToken);
        }

        public Task<bool> terminateDeviceSession(long deviceInfoKey)
        {
            return RunInSession<bool>(async ct =>
            {
                await ManagerRegistry.Users.SignOut(deviceInfoKey);
                return true;
            }, 0);
        }

        public Task<User> fetch(Account account, long companyKey, ulong sessionID = 0)
        {
            return RunInSession<User>(ct => ManagerRegistry.Users.Fetch(account, companyKey, ct), sessionID);
        }

        public Task<bool> deleteDefaultCompany(User currentUser, long newCompanyId, bool buildingAccessSyncAllLocal = false)
        {
            return ManagerRegistry.Users.DeleteDefaultCompany(currentUser, newCompanyId, buildingAccessSyncAllLocal);
        }

        public Task<User> syncAllData(long accountId, long userID, ulong sessionID = 0, bool throwException = false)
        {
            return RunInSession<User>(ct => ManagerRegistry.Users.SyncAllData(accountId, userID, ct, throwException), sessionID);
        }
    }
}
