/*
 * Wraps the server's user endpoints in typed calls that return a User, lists of users, flags,
 * strings or card credentials. Nearly every call follows the same steps: build a path, fetch a
 * header token scoped to that path with getToken or getHeaderToken, send the request through an
 * inherited JSON helper, then unwrap the reply with extractData or extractDataV3. The token is
 * captured in a lambda so the helper can add it to the request. The only mutable state is a flag
 * that is raised while GetByCompany runs.
 */
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;
using Accounts;
using Resources;

namespace App.Auth
{
    /// <summary>
    /// Inherits URL templates, token lookup, request helpers and reply unwrapping from
    /// ApiResource&lt;User&gt;, and adds user-specific endpoints on top of them.
    /// </summary>
    public class UserApiClient : ApiResource<User>
    {
        protected const string BuildingSystemKey = "BUILDING_SYSTEM_KEY";
        public const string CardTypes = "CARD_TYPES";
        public const string Company = "COMPANY";
        public const string Certificates = "CERTIFICATES";
        protected const string UserStatus = "USER_STATUS";
        protected const string UserSegment= "user";


        private const string UserName = "[com.cyrodor.Access.Server.Resources.UserResource]";
        public const string  UserKey = "USER";
        protected const string AcceptancePath = "/user-acceptance";
        protected const string AcceptanceSegment = "user-acceptance";
        private const string URLGENVIRTUALKEY = "/v3/virtual-credential/gen-virtual-key";
        private const string GET_FETCH_ECOBADGE_CREDENTIAL = "/v3/virtual-credential/allbyuser";
        private const string REMOVE_DEVICE = "/v3/user-device//terminate/";

        /// <summary>
        /// Set only inside GetByCompany and cleared in its finally block, so isJoiningOrg reports
        /// true only while that call is in progress.
        /// </summary>
        private bool joiningOrganization;

        public UserApiClient(PortalClient endPoint) : base(endPoint)
        {
                
        }

        /// <summary>
        /// Both buildURL overrides take the base URL and replace every occurrence of one table
        /// string with another. The replacement string StringTable.ew() is also the PUT path used
        /// by ResetPassword and ReInvite.
        /// </summary>
        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(StringTable.dV(), StringTable.ew());
        }

        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(StringTable.dV(), StringTable.ew());
        }

        public async Task<User> GetAllData(long accountID, long userID, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The same URL is passed to getToken and to the request, so the token is issued for
            // exactly the path that is called.
            string URL = buildURL(accountID, userID, urlTemplate()) + StringTable.GetString799();
            ItemInfo headerToken = await getToken(accountID, userID, StringTable.GetString800(), URL);
            JSONObject data = await extractData(await optionsJson(URL, () => headerToken, accountID, cancellationToken).ConfigureAwait(false), accountID, userID);
            // When extractData yields null, this method returns null rather than throwing, so
            // callers must check the result.
            return data != null ? ContextManager.UserFromSyncAllData(data) : null;
        }

        public async Task<User> GetByCompany(long accountID, long companyId, string otp = null, CancellationToken cancellationToken = default)
        {
            Log.Debug(StringTable.GetString801(), StringTable.GetString802());
            // The flag is raised inside the try so the finally block clears it even if the wait or
            // the request throws.
            try
            {
                joiningOrganization = true;
                // The request is sent only after the main registry's report store has finished
                // waiting for its sync notification token.
                await ClientRegistry.GetOrRegisterMain().GetReportStore().WaitSyncNotificationToken();
                // Calls base.buildURL directly, which skips this class's own replacement and
                // applies a different replacement string to the account template.
                string text = base.buildURL(accountID, urlAccountTemplate()).Replace(StringTable.dV(), StringTable.GetString803());
                string query = string.Empty;
                // Only a null otp leaves the query empty. An empty otp string still sends the
                // prefix with no value after it.
                if (otp != null)
                {
                    query = StringTable.GetString804() + otp;
                }
                User user = await get(accountID, companyId, text, null, query, cancellationToken);
                // A user whose AccountID is 0 is treated as not found: the method returns null and
                // registers no context.
                if (user != null && user.AccountID  != 0)
                {
                    // Registers the caller's accountID, not user.AccountID, together with the
                    // returned user's ID and token.
                    AddUserContext(accountID, user.ID, user.Token);
                    return user;
                }
                return null;
            }
            finally
            {
                joiningOrganization = false;
            }
        }

        public bool isJoiningOrg()
        {
            return joiningOrganization;
        }

        public Task<IList<User>> ListByBuildingAccess(long accountId, long userID, long buildingAccessKey)
        {
            JSONObject filter = new JSONObject();
            filter.Put(StringTable.EO(), buildingAccessKey);
            // ListByBuildingAccess and ListByName pass the same fixed arguments (0, 500) to
            // fillDefaultFilter. Changing them for one list does not change the other.
            return doList(accountId, userID, fillDefaultFilter(filter, null, StringTable.dX(), 0, 500));
        }

        public Task<IList<User>> ListByName(long accountId, long userID, string userName, long companyId)
        {
            JSONObject filter = new JSONObject();
            filter.Put(StringTable.eX(), userName);
            // Puts the company id as a string here, while ListAll puts it as a number.
            filter.Put(StringTable.EA(), companyId.ToString());
            return doList(accountId, userID, fillDefaultFilter(filter, null, StringTable.dX(), 0, 500));
        }

        public async Task<bool> ResetPassword(long loggedInAccountId, long loggedIdUserID, long userId, string newPassword, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The token is requested for urlTemplate(), while the body is sent to
            // StringTable.ew(). ReInvite pairs its token and path the same way.
            ItemInfo headerToken = await getToken(loggedInAccountId, loggedIdUserID, StringTable.r(), urlTemplate());
            JSONObject obj = new JSONObject();
            obj.Put(StringTable.Ea(), userId);
            obj.Put(StringTable.GetString805(), newPassword);
            // Returns true only when the unwrapped reply contains the StringTable.fr() key.
            return (await extractData(await putJson(StringTable.ew(), obj, () => headerToken, loggedInAccountId, cancellationToken).ConfigureAwait(false), loggedInAccountId, loggedIdUserID)).Has(StringTable.fr());
        }


        public Task<IList<User>> ListAll(long accountId, long userID, UserFilter userFilter = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject filter = new JSONObject();
            // With a null userFilter, an empty filter is sent. Otherwise each field is added only
            // when it is set: strings must be non-empty, numbers positive and lists non-null. For
            // example, Username "ann" with Start 0 and Limit 0 sends only the username key, so
            // paging is left to the server.
            if (userFilter != null)
            {
                if (!string.IsNullOrEmpty(userFilter.Username))
                {
                    filter.Put(StringTable.eX(), userFilter.Username);
                }
                if (userFilter.CompanyId > 0)
                {
                    filter.Put(StringTable.EA(), userFilter.CompanyId);
                }
                if (userFilter.Roles != null)
                {
                    filter.Put(StringTable.ex(), userFilter.Roles);
                }
                if (userFilter.Statuses != null)
                {
                    filter.Put(StringTable.eY(), userFilter.Statuses);
                }
                if (userFilter.UserStatuses != null)
                {
                    filter.Put(StringTable.ey(), userFilter.UserStatuses);
                }
                if (!string.IsNullOrEmpty(userFilter.OrderBy))
                {
                    filter.Put(StringTable.eH(), userFilter.OrderBy);
                }
                if (!string.IsNullOrEmpty(userFilter.Order))
                {
                    filter.Put(StringTable.eh(), userFilter.Order);
                }
                if (userFilter.Start > 0)
                {
                    filter.Put(StringTable.eI(), userFilter.Start);
                }
                if (userFilter.Limit > 0)
                {
                    filter.Put(StringTable.ei(), userFilter.Limit);
                }
                if (!string.IsNullOrEmpty(userFilter.IsVirtualCredential))
                {
                    filter.Put(StringTable.eZ(), userFilter.IsVirtualCredential);
                }
            }
            return doList(accountId, userID, filter, cancellationToken);
        }

        public async Task<bool> AcceptInvitation(long accountId, string username, long companyKey, string acceptanceStatus, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject jsonObject = new JSONObject();
            jsonObject.Put(StringTable.eX(), username);
            jsonObject.Put(StringTable.EA(), companyKey);
            jsonObject.Put(StringTable.GetString806(), acceptanceStatus);
            // Uses getHeaderToken with no user id, and -1 is passed as the user to extractData.
            ItemInfo pp = await getHeaderToken(accountId, StringTable.GetString807(), StringTable.FY(), null);
            // The ?. and == true turn a null reply into false instead of an exception.
            return (await extractData(await postJson(StringTable.GetString808(), jsonObject, () => pp, accountId, cancellationToken).ConfigureAwait(false), accountId, -1L))?.Has(StringTable.fr()) == true;
        }

        public async Task<string> GetVirtalWalletEncryptionKey(User user, string macAddress, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The MAC address is appended to the path exactly as given, and the token is requested
            // for that full path.
            string th=StringTable.GetString809()+macAddress;
            ItemInfo headerToken = await getToken(user.AccountID, user.ID, StringTable.FX(), th);
            // extractDataV3 is called with ignoreUnhandle: true, and a null result becomes "".
            // Callers therefore cannot tell a missing key from an empty one.
            return (await extractDataV3(await getJson(th, () => headerToken,  user.AccountID, ApiServerVersion.ApiV3, cancellationToken),user.AccountID,user.ID, ignoreUnhandle: true))?.ToString()??"";
        }

        public async Task<string> GetVirtalWalletData(User user, long userid, string firmwareVersion, string macAddress, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Fills the format string's four slots in order: table prefix, userid,
            // firmwareVersion, macAddress. Reordering these arguments changes the path.
            string th = string.Format(StringTable.GetString810(), StringTable.GetString811(), userid, firmwareVersion, macAddress);
            ItemInfo headerToken = await getToken(user.AccountID, user.ID, StringTable.FX(), th);
            return (await extractDataV3(await getJson(th, () => headerToken, user.AccountID, ApiServerVersion.ApiV3, cancellationToken), user.AccountID, user.ID, ignoreUnhandle: true))?.ToString() ?? "";
        }

        public async Task<IList<CardCredential>> FetchEcoBadgeCredential(User user, string ecoBadgeSerial, CancellationToken cancellationToken = default(CancellationToken))
        {
            string th =StringTable.GetString812()+ ecoBadgeSerial;
            ItemInfo headerToken = await getToken(user.AccountID, user.ID, StringTable.FX(), th);
            // The reply is expected to be a JSON array. Each element is parsed into a new
            // CardCredential, and the results keep the array's order.
            JSONArray array = (await extractDataV3(await getJson(th,  () => headerToken, user.AccountID, ApiServerVersion.ApiV3, cancellationToken),user.AccountID,user.ID, ignoreUnhandle: true)) as JSONArray;
            int count = array.Length();
            IList<CardCredential> result = new List<CardCredential>();
            for (int i = 0; i < count; i++)
            {
                CardCredential credential = new CardCredential();
                credential.Parse(array.GetJSONObject(i));
                result.Add(credential);
            }
            return result;
        }



        public async Task<string> RevokeDevice(long deviceInfoKey, long userId, long accountId)
        {
            // deleteJson is called without a cancellation token, so this call cannot be cancelled
            // by the caller.
            string th = string.Format(StringTable.GY(), StringTable.GetString813(), deviceInfoKey);
            ItemInfo headerToken = await getToken(accountId, userId, StringTable.GZ(), th);
            // As with the wallet calls, a null reply yields "".
            return (await extractDataV3(await deleteJson(th, () => headerToken, accountId, ApiServerVersion.ApiV3), accountId, userId, ignoreUnhandle: true))?.ToString() ?? "";
        }

        public async Task<User> ReInvite(long loggedInAccountId, long loggedIdUserID, long userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            ItemInfo headerToken = await getToken(loggedInAccountId, loggedIdUserID, StringTable.r(), urlTemplate());
            JSONObject obj = new JSONObject();
            obj.Put(StringTable.Ea(), userId);
            obj.Put(StringTable.fI(), StringTable.GetString814());
            // Sends the same kind of PUT as ResetPassword, with the user id and a fixed value
            // under StringTable.fI().
            JSONObject jSONObject = await extractData(await putJson(StringTable.ew(), obj, () => headerToken, loggedInAccountId, cancellationToken).ConfigureAwait(false), loggedInAccountId, loggedIdUserID);
            // A non-null reply is parsed into a new User, and a null reply gives null.
            if (jSONObject != null)
            {
                User result = new User();
                result.Parse(jSONObject);
                return result;
            }
            return null;
        }

        public async Task<string> RetriveUniversalToken(long accountId, long userId, long orgId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // orgId is formatted into the path, and that path is both the token scope and the GET
            // target.
            string th = string.Format(StringTable.GetString815(), orgId);
            // The argument order matches the other getToken calls here: the constant comes third
            // and the formatted path fourth.
            ItemInfo headerToken = await getToken(accountId, userId, StringTable.FX(), th);
            // Reads one string field from the reply. A null reply or a null field value both yield
            // "".
            return (await extractData(await getJson(th, () => headerToken,  accountId, cancellationToken), accountId, userId))?.GetString(StringTable.Gv()) ?? "";
        }
    }
}
