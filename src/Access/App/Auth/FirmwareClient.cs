/*
 * Client for firmware records that sits on the generic ApiResource base and uses a PortalClient
 * endpoint. It can list a user's firmware with an optional paging filter, fetch one firmware by
 * id, and ask the server to update a sensor's firmware over WiFi. Each request gets its header
 * token lazily from the user's account and user IDs. Both URL builders apply the same string
 * substitution to the base-built URL.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;
using com.cyrodor.Access.Models;
using Accounts;
using Resources;

namespace App.Auth
{
    using Firmware = com.cyrodor.Access.Models.Firmware;

    public class FirmwareClient : ApiResource<Firmware>
    {
        protected const string FirmwareSegment = "firmware";

        private const string Successfully = "Successfully";

        public FirmwareClient(PortalClient endPoint) : base(endPoint)
        {
        }

        protected override string buildURL(long accountID, string template)
        {
            // Every occurrence of the first string-table value in the base URL is replaced with
            // the second.
            return base.buildURL(accountID, template).Replace(StringTable.dV(), StringTable.Ey());
        }

        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(StringTable.dV(), StringTable.Ey());
        }

        public Task<IList<Firmware>> List(long accountID, long userID, int timeOut, PagingFilter pagingFilter = null, CancellationToken cancellationToken = default)
        {
            // A missing paging filter sends an empty JSON object. The callback assigns the
            // caller's userID to each parsed item.
            return base.doList(accountID, userID, (pagingFilter != null) ? new JSONObject(SerializePagingFilter.toJson(pagingFilter)) : new JSONObject(), (firmware) => firmware.UserID = userID, timeOut, cancellationToken);
        }

        /// <summary>
        /// fetches firmware by id
        /// </summary>
        /// <param name="usr">currently logged in user</param>
        /// <param name="id">fireware id to fetch</param>
        /// <param name="cancellationToken">cancellation token</param>
        public async Task<Firmware> fetchById(User usr, long id, CancellationToken cancellationToken = default)
        {
            // The id is formatted into the path template. The token delegate runs only when the
            // request needs headers.
            var json = await getJson(string.Format(StringTable.gB(), id), () => getHeaderToken(usr.AccountID, usr.ID, StringTable.Ey(), StringTable.FX(), null), 0, ApiServerVersion.ApiV1, cancellationToken).ConfigureAwait(false);

            var jobj = await extractData(json, usr.AccountID, usr.ID);

            // The Firmware starts empty and is filled by Parse from the extracted object.
            Firmware firmware = new Firmware();
            firmware.Parse(jobj);

            return firmware;
        }

        public async Task<bool> updateFirewareUsingWifi(User user, long sensorId, long firmwareId, CancellationToken cancellationToken = default)
        {
            // This request targets ApiServerVersion.ApiV2, while fetchById uses
            // ApiServerVersion.ApiV1.
            var response = await putJson(StringTable.gb(), new JSONObject().Put(StringTable.dW(), sensorId).Put(StringTable.gC(), firmwareId), () => getHeaderToken(user.AccountID, user.ID, StringTable.Ey(), StringTable.r(), null), ApiServerVersion.ApiV2, 0, cancellationToken).ConfigureAwait(false);

            // The `as` cast yields null for a non-string result, so the check below returns false
            // instead of throwing.
            var response1 = await extractDataV3(response, user.AccountID, user.ID, false) as string;

            // Calling Equals on the constant keeps a null response from throwing.
            return StringTable.gc().Equals(response1);
        }
    }
}
