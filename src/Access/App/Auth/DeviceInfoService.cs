using com.cyrodor.Access.Models;
using Accounts;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;

namespace App.Auth
{
    /// <summary>
    /// Client for the device-info API. Paths built by this service are rewritten from the base
    /// prefix to the v3 prefix.
    /// </summary>
    public class DeviceInfoService : ApiResource<DeviceInfo>
    {
        protected const String DeviceInfoResource = "device-info";
        protected const String DeviceResource = "device";
        protected const String DeviceInfoAccountResource = "device-info-account";
        const String IdentityTerminateSessionByKeyAndOrg = "/v3/deviceInfo/terminate/";

        #region lockDuringJoinOrg
        /// <summary>
        /// Set while a token sync is running. WaitSyncNotificationToken waits on its task, and it
        /// is completed with true in the finally block once the sync ends.
        /// </summary>
        private TaskCompletionSource<bool> _lockDuringJoinOrg;
        /// <summary>
        /// Guards the check and replacement of _lockDuringJoinOrg so two concurrent syncs cannot
        /// both see no pending sync.
        /// </summary>
        private SemaphoreSlim _joinOrgSemaphore = new SemaphoreSlim(1, 1);
        #endregion
        public DeviceInfoService(PortalClient endPoint) : base(endPoint)
        {

        }

        protected override string buildURL(long accountID, string template)
        {
            // Every URL built here has its base prefix replaced by the v3 prefix, so templates
            // must contain that base prefix to reach v3.
            return base.buildURL(accountID, template).Replace(StringCollector.URL_BASE, StringCollector.URL_BASE_V3);
        }

        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(StringCollector.URL_BASE, StringCollector.URL_BASE_V3);
        }

        public async Task<Boolean> SyncNotificationToken(long accountID, long userID, String deviceNotificationToken = "",
            IList<long> activeUserIds = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A sync is skipped while the current user is joining an org. It returns false without
            // touching the lock.
            if (ClientRegistry.GetOrRegisterMain().GetAuthService().isJoiningOrg())
                return false;

            try
            {
                // The wait takes no cancellation token, so cancelling a caller does not stop it
                // from queuing here.
                await _joinOrgSemaphore.WaitAsync();
                //Attempting to lock the code to prevent Sync to replaces current login key.
                if (_lockDuringJoinOrg != null && !_lockDuringJoinOrg.Task.IsCompleted)
                    return false;

                //No one able to login for now.
                _lockDuringJoinOrg = new TaskCompletionSource<bool>();
            }
            finally
            {
                _joinOrgSemaphore.Release(); //Done modification, Release
            }


            try
            {
                JSONObject data = new JSONObject();
                data.Put(StringCollector.IDENTITY_DEVICE_NAME, StringCollector.getDeviceName());

                // An empty token is left out of the payload rather than sent as an empty value.
                if (!String.IsNullOrEmpty(deviceNotificationToken))
                    data.Put(StringCollector.IDENTITY_NOTIFICATION_TOKEN, deviceNotificationToken);

                if (activeUserIds != null && activeUserIds.Count > 0)
                    data.Put(StringCollector.IDENTITY_ACTIVE_USER_KEYS, activeUserIds);

                // Headers are built lazily through the delegate, so they are created at request
                // time.
                JSONObject response =
                    await putJson($"{DeviceInfoResource}", data, () => { return
                        getHeaderToken(accountID, userID, StringCollector.getDeviceModel(),
                        StringCollector.getOSVersion()); }, accountID, cancellationToken);

                response = getData(response);
                // Success means the response data carries a key field. A null or keyless response
                // reports false.
                return response != null && response.Has(StringCollector.IDENTITY_KEY);
            }
            finally
            {
                // The task completes with true even when the request throws or returns false, so
                // waiters are always released.
                _lockDuringJoinOrg?.TrySetResult(true);
            }

        }

        /// <summary>
        /// Retrieve notification token is done, lock can be removed.
        /// </summary>
        public async Task<Boolean> WaitSyncNotificationToken()
        {
            // Returns false when no sync is pending or the last one is already finished. It blocks
            // only during an active sync.
            if (_lockDuringJoinOrg != null && !_lockDuringJoinOrg.Task.IsCompleted)
                return await _lockDuringJoinOrg.Task;

            return false;
        }

        public async Task<Boolean> TerminateSession(long accountID, long userId, long deviceKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject data = new JSONObject();
            data.Put(StringCollector.IDENTITY_KEY, deviceKey);

            var headers = getHeaderToken(accountID, userId, StringCollector.getDeviceModel(),
                           StringCollector.getOSVersion());

            JSONObject response = null;
            // Unlike SyncNotificationToken, headers are built once before the call and reused by
            // the delegate.
            response = await
                postJson($"{DeviceInfoResource}", data, () =>
                {
                    return headers;
                }, accountID, cancellationToken);

            response = getData(response);
            return response != null && response.Has(StringCollector.IDENTITY_KEY);

        }

        public async Task<Boolean> TerminateSessionByAccount(long accountID, long deviceKey,
            CancellationToken cancellationToken = default(CancellationToken))
        {

            // The header token is signed over the same v3 path that the delete is sent to.
            var headers = await getHeaderToken(accountID,
                                String.Format(StringCollector.URL_FORMAT_V3, DeviceInfoAccountResource, deviceKey),
                                StringCollector.GENERAL_TEST_SUBJECT);

            JSONObject response = await deleteJson(String.Format(StringCollector.URL_FORMAT_V3,
                                            DeviceInfoAccountResource, deviceKey), () => { return headers; }, accountID, ApiServerVersion.ApiV3);

            response = (await extractDataV3(response, accountID)) as JSONObject;
            return response != null && response.Has(StringCollector.IDENTITY_KEY);
        }

        public async Task<IList<DeviceInfo>> GetByAccount(long accountID, PagingFilter pagingFilter, long companyID = -1, bool isMobileOnly = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject filters = new JSONObject(SerializePagingFilter.toJson(pagingFilter));
            filters.Put(StringCollector.IDENTITY_FIELD, StringCollector.IDENTITY_DEVICE_KEY);

            // Passing app type -1 is how all app types are requested. Mobile-only listing leaves
            // the field out.
            if (!isMobileOnly)
                filters.Put(StringCollector.IDENTITY_APP_TYPE_ID, -1);

            // -1 is the "no company" sentinel. Any other value narrows results to that company.
            if (companyID != -1)
                filters.Put(StringCollector.IDENTITY_APP_COMPANY_ID, companyID);

            return await patch(accountID, $"{DeviceInfoResource}", filters, -1, cancellationToken);
        }

        public async Task<IList<DeviceInfo>> GetByUser(User loggedInUser, User user, CancellationToken cancellationToken = default(CancellationToken))
        {
            var data = new JSONObject();
            data.Put(StringCollector.IDENTITY_USER_KEY, user.ID);

            // Lists at most 500 devices, from offset 0, sorted ascending by device-info key, using
            // the caller's account and ID.
            return await doList(loggedInUser.AccountID, loggedInUser.ID, fillDefaultFilter(data, StringCollector.IDENTITY_DEVICE_INFO_KEY, StringCollector.IDENTITY_ASC, 0, 500), cancellationToken);
        }
    }
}
