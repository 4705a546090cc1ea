using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using App.Auth;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;
using Newtonsoft.Json.Linq;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The server calls UserManager makes by resource path. Each request is signed with a header
    /// token for the signed-in user (ApiResource.getToken) and sent through HTTPConnector on the
    /// main PortalClient's base URL; calls that have their own client (App/Auth) hand on to it.
    /// </summary>
    public class CyrodorApi : ApiResource<User>
    {
        private const string Separator = "/";

        public CyrodorApi(PortalClient endPoint) : base(endPoint)
        {
        }

        public static CyrodorApi Create()
        {
            return new CyrodorApi(ClientRegistry.GetOrRegisterMain());
        }

        /// <summary>
        /// The token of the current connection.
        /// </summary>
        public string SessionToken
        {
            get { return CyrodorConnection.Instance.GetStringToken(); }
        }

        #region requests by path
        public CyrodorApiCall ApiFind(string resource, long id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ApiCustom(resource + Separator + id, cancellationToken);
        }

        /// <summary>
        /// The record, or null when the server gave none.
        /// </summary>
        public async Task<CyrodorAccessResponse<T>> ApiFindOne<T>(string resource, long id, CancellationToken cancellationToken = default(CancellationToken))
        {
            T value = await ApiFind(resource, id, cancellationToken).GetObjectAsync<T>(cancellationToken);
            return value == null ? null : new CyrodorAccessResponse<T> { Value = value };
        }

        public CyrodorApiCall ApiAdditionalIteratorFind(string resource, string additionalPath, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ApiCustom(resource + Separator + additionalPath, cancellationToken);
        }

        public CyrodorApiCall ApiAdditionalIteratorFindOne(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ApiCustom(path, cancellationToken);
        }

        public CyrodorApiCall ApiAdditionalIterator(string resource, long id, string query, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ApiCustom(resource + Separator + id + query, cancellationToken);
        }

        /// <summary>
        /// A GET of the path, sent when the result is asked for.
        /// </summary>
        public CyrodorApiCall ApiCustom(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            return new CyrodorApiCall(async ct =>
            {
                User user = AppState.Get().GetActiveUser(false);
                ItemInfo token = await getToken(user?.AccountID ?? 0, user?.ID ?? -1, HttpKeys.METHOD_GET, path);
                return await HTTPConnector.doGet(headers(token), path, ct == default(CancellationToken) ? cancellationToken : ct);
            });
        }
        #endregion

        #region writes
        public async Task<T> ApiPost<T>(string path, CyrodorAccessRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            ItemInfo token = await getToken(request.loggedInUser?.AccountID ?? 0, request.loggedInUser?.ID ?? -1, HttpKeys.METHOD_POST, path);
            JSONObject response = await HTTPConnector.doPost(headers(token), path, request.ToJson(), null, 30, cancellationToken);
            return CyrodorApiCall.ToObject<T>(response);
        }

        /// <summary>
        /// Updates the record id of the resource with the request's values; true when the server
        /// answered.
        /// </summary>
        public async Task<bool> ApiUpdate(string resource, long id, CyrodorAccessRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            string path = resource + Separator + id;
            ItemInfo token = await getToken(request.accountId, request.loggedInUser?.ID ?? -1, HttpKeys.METHOD_PUT, path);
            return await HTTPConnector.doPatch(headers(token), path, request.ToJson(), 30, cancellationToken) != null;
        }

        /// <summary>
        /// Creates the model (ID not above 0) or updates it, and gives the server's copy.
        /// </summary>
        public async Task<T> ApiSave<T>(User loggedInUser, T model, CancellationToken cancellationToken = default(CancellationToken)) where T : BaseIdentity
        {
            string path = resourceOf<T>() + (model.ID > 0 ? Separator + model.ID : string.Empty);
            ItemInfo token = await getToken(loggedInUser.AccountID, loggedInUser.ID, model.ID > 0 ? HttpKeys.METHOD_PUT : HttpKeys.METHOD_POST, path);
            JSONObject data = new JSONObject(JObject.FromObject(model));
            JSONObject response = model.ID > 0
                ? await HTTPConnector.doPatch(headers(token), path, data, 30, cancellationToken)
                : await HTTPConnector.doPost(headers(token), path, data, null, 30, cancellationToken);
            return CyrodorApiCall.ToObject<T>(response);
        }

        public async Task<bool> ApiDelete<T>(User loggedInUser, T model, CancellationToken cancellationToken = default(CancellationToken)) where T : BaseIdentity
        {
            string path = resourceOf<T>() + Separator + model.ID;
            ItemInfo token = await getToken(loggedInUser.AccountID, loggedInUser.ID, HttpKeys.METHOD_DELETE, path);
            return await HTTPConnector.doDelete(headers(token), path, cancellationToken) != null;
        }

        /// <summary>
        /// The user's password reset, through the user client (UserApiClient).
        /// </summary>
        public Task<bool> ApiResetPassword(CyrodorAccessRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            JObject values = JObject.FromObject(request.values);
            return ClientRegistry.GetOrRegisterMain().GetAuthService().ResetPassword(request.loggedInUser.AccountID, request.loggedInUser.ID, request.id, (string)values["password"], cancellationToken);
        }

        /// <summary>
        /// The public keys the server keeps for the user in the company, with the user's approval
        /// status there.
        /// </summary>
        public Task<CyrodorUserKeys> GetPublicKeys(long companyId, AccountCredentialSetting credentialSetting, string otp, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new List<string>();
            if (credentialSetting != null)
            {
                query.Add("buildingSystemKey=" + credentialSetting.BuildingSystemKey);
            }
            if (!string.IsNullOrEmpty(otp))
            {
                query.Add("otp=" + Uri.EscapeDataString(otp));
            }
            string path = "companies" + Separator + companyId + Separator + "publickeys"
                + (query.Count > 0 ? "?" + string.Join("&", query) : string.Empty);
            return ApiCustom(path, cancellationToken).GetObjectAsync<CyrodorUserKeys>(cancellationToken);
        }

        /// <summary>
        /// Asks the server for a new account token and keeps it as the connection's token; an
        /// existing token is kept unless force is set.
        /// </summary>
        public async Task RefreshToken(string sessionToken, bool force = false)
        {
            if (!force && !string.IsNullOrEmpty(sessionToken))
            {
                return;
            }
            User user = AppState.Get().GetActiveUser(false);
            if (user == null)
            {
                return;
            }
            ItemInfo token = await getToken(user.AccountID, -1, HttpKeys.METHOD_GET, string.Empty);
            CyrodorConnection.Instance.SetStringToken(token.Get());
        }
        #endregion

        private static IReadOnlyDictionary<string, string> headers(ItemInfo token)
        {
            return ImmutableDictionary<string, string>.Empty
                .SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get())
                .SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey());
        }

        /// <summary>
        /// The resource path of a model type: its name in lower case, plural ("users").
        /// </summary>
        private static string resourceOf<T>()
        {
            return typeof(T).Name.ToLowerInvariant() + "s";
        }
    }
}
