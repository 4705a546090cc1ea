/*
 * A generic base client that runs authenticated create, read, update, delete and list requests for
 * one model type T, scoped either to an account or to a user within an account. Every request
 * first awaits getToken, which asks a token endpoint for a key and signature using the device
 * token, then sends the real request with Authorization and X-API-KEY headers taken from the
 * returned ItemInfo. Single-object responses are parsed into a model from createModel or one
 * passed in by the caller, and list responses go through parseList. The public Create, Delete, Get
 * and Update methods call virtual do* hooks, which by default reach the protected post, delete and
 * get helpers that build URLs first. Passing userID -1 selects the account token endpoint, and any
 * other value selects the user token endpoint.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.Services;
using Cyteno.Core.JSON;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Webs;
using com.cyrodor.Access.Models;
using System.Net.Http;
using System.Threading;
using App.Auth;

namespace Accounts
{
	/// <summary>
	/// T must be a reference type with a parameterless constructor that implements Model, so
	/// createModel can build it, Parse can fill it and the helpers can return null for it.
	/// </summary>
	public class ApiResource<T>: ApiClientBase where T: class, Model, new()
	{
		public const string LimitParam = "LIMIT";
		public const string OrderParam = "ORDER";
		public const string OrderByParam = "ORDER_BY";
		public const string StartParam = "START";
		/// <summary>
		/// A sentinel meaning "no user". getToken compares userID against it, so every overload
		/// that leaves userID at its default ends up on the account-scoped token endpoint.
		/// </summary>
		private const long USER_DEFAULT_ID = -1;
		public ApiResource(PortalClient endPoint):base(endPoint){
		}
		/// <summary>
		/// Used by get when no model is supplied, by options, and once per row in parseList. A
		/// subclass can override it to supply a preconfigured instance.
		/// </summary>
		protected virtual T createModel()
		{
			return new T();
		}

		/// <summary>
		/// Returns true when HTTPConnector.doDelete yields any non-null JSONObject and false when
		/// it yields null. The body of the response is not examined.
		/// </summary>
		protected async Task<bool> delete(long accountID, string url, long userID = USER_DEFAULT_ID)
		{
			// The token is requested for the same method and URL as the request that follows, so
			// the ItemInfo is built from exactly that method and URL.
			ItemInfo token = await getToken (accountID, userID, HttpKeys.METHOD_DELETE, url);
			Task<JSONObject> taskResult = HTTPConnector.doDelete(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url);
			JSONObject result = await taskResult;
			return result != null;
		}

		protected Task<bool> delete(long accountID, long id)
		{
			Log.Privacy (GetTypeFullName(), "delete(" + accountID + "," + id + ")");
			string url = urlDelete (accountID, id);
			Log.Privacy(GetTypeFullName(), "url: " + url);
			// userID is not passed on, so it takes its default of -1 and the token comes from the
			// account endpoint.
			return delete(accountID, url);
		}

		protected Task<bool> delete(long accountID, long userID, long id)
		{
			Log.Privacy (GetTypeFullName(), "delete(" + accountID + "," + userID + "," + id + ")");
			string url = urlDelete (accountID, userID, id);
			Log.Privacy(GetTypeFullName(), "url: " + url);
			// Passing userID here makes getToken use the user token endpoint with this user and
			// account.
			return delete(accountID, url, userID);
		}

		/// <summary>
		/// When the caller passes a model, that same instance is filled by Parse and returned.
		/// Otherwise createModel supplies a fresh one. A null response returns null and leaves any
		/// passed model untouched.
		/// </summary>
		protected async Task<T> get(long accountID, string url, T model = null, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
			ItemInfo token = await getToken (accountID, userID, HttpKeys.METHOD_GET, url);
			Task<JSONObject> taskResult = HTTPConnector.doGet(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, cancellationToken);
			JSONObject result = await taskResult;
			if (result != null) {
				if (model == null) {
					model = createModel ();
				}
				model.Parse (result);
				return model;
			}
			return null;
		}

        protected Task<T> get(long accountID, long id, string url, T model = default, string suffix = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy (GetTypeFullName(), "get(" + accountID + "," + id + "," + url + ")");
            // The template is first expanded with buildURL for the account, then urlID adds the
            // id, and the suffix is appended verbatim afterwards. For example, a suffix of
            // "?full=1" lands after the id-bearing path, while a null or empty suffix adds
            // nothing.
            url = (urlID(buildURL(accountID, url), id) + (suffix.IsNullOrEmpty() ? string.Empty : suffix));
			// Only the cancellation token is named, so userID stays -1 and an account-scoped token
			// is used.
			return get(accountID, url, model, cancellationToken : cancellationToken);
		}

		protected Task<T> get(long accountID, long id, T model = default(T))
		{
			Log.Privacy (GetTypeFullName(), "get(" + accountID + "," + id + ")");
			string url = urlGet (accountID, id);
			return get(accountID, url, model);
		}

		protected Task<T> get(long accountID, long userID, long id, T model = default(T), CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy (GetTypeFullName(), "get(" + accountID + "," + userID + "," + id + ")");
			string url = urlGet (accountID, userID, id);
			return get(accountID, url, model, userID, cancellationToken);
		}

		/// <summary>
		/// The ItemInfo is created from the method and URL before any network call. If the token
		/// call yields null, it is returned without SetHash having run, and callers still read Get
		/// and TokenKey from it.
		/// </summary>
		protected async Task<ItemInfo> getToken(long accountID, long userID, string method, string url)
		{
			ItemInfo token = new ItemInfo (method, url);
			Task<JSONObject> taskResult;
			if (userID == USER_DEFAULT_ID) {
				// Both branches send the device token as X-API-KEY and pass it again to
				// HTTPConnector.auth, with 30 as the doGet timeout argument. The account path gets
				// only the account ID.
				taskResult = HTTPConnector.auth (HTTPConnector.doGet (ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_X_API_KEY, GetEndpoint().GetDeviceToken()), Console.GetInstance ().GetAPIPath (Console.API_GET_ACCOUNT_TOKEN, accountID.ToString ()), 30), GetEndpoint().GetDeviceToken());
			} else {
				// For a user-scoped token, GetAPIPath receives the user ID first and the account
				// ID second.
				taskResult = HTTPConnector.auth(HTTPConnector.doGet(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_X_API_KEY, GetEndpoint().GetDeviceToken()), Console.GetInstance().GetAPIPath(Console.API_GET_USER_ACCOUNT_TOKEN, userID.ToString(), accountID.ToString()), 30), GetEndpoint().GetDeviceToken());
			}
			JSONObject result = await taskResult;
			if (result != null)
			{
				string key = result.GetString(HttpKeys.PARAM_TOKEN_KEY);
				// The key sits at the top level of the response, while salt, hash and length are
				// read from the nested "signature" object.
				JSONObject signature = result.GetJSONObject ("signature");
				string salt = signature.GetString(HttpKeys.PARAM_SALT);
				string hash = signature.GetString (HttpKeys.PARAM_HASH);
                // The length arrives as a string. Convert.ToInt32 returns 0 for a null string and
                // throws FormatException for non-numeric text.
                int length = Convert.ToInt32(signature.GetString(HttpKeys.PARAM_LENGTH));
                token.SetHash(key, hash, length, salt);
            }
			return token;
		}
		/// <summary>
		/// Unlike get, this always builds a new model through createModel instead of accepting one
		/// from the caller.
		/// </summary>
		protected async Task<T> options(long accountID, long userID, string url)
		{
			ItemInfo token = await getToken (accountID, userID, HttpKeys.METHOD_OPTIONS, url);
			Task<JSONObject> taskResult = HTTPConnector.doOptions(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url);
			JSONObject result = await taskResult;
			if (result != null) {
				T model = createModel ();
				model.Parse (result);
				return model;
			}
			return null;
		}

		/// <summary>
		/// Fetches a list with GET and hands the response to parseList, so a null response gives an
		/// empty list, not null.
		/// </summary>
		protected async Task<IList<T>> getList(string url, Action<T> callBack, long accountID, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
			ItemInfo token = await getToken (accountID, userID, HttpKeys.METHOD_GET, url);
			Task<JSONObject> taskResult = HTTPConnector.doGet(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, cancellationToken);
			JSONObject result = await taskResult;
			return parseList(result, callBack);
		}

		/// <summary>
		/// timeOut defaults to 30 and is forwarded to doPatch. The response is parsed as a list and
		/// callBack sees each item as it is built.
		/// </summary>
		protected async Task<IList<T>> patch(long accountID, string url, JSONObject filters, Action<T> callBack, long userID = USER_DEFAULT_ID, int timeOut = 30, CancellationToken cancellationToken = default(CancellationToken))
		{
			ItemInfo token = await getToken (accountID, userID, HttpKeys.METHOD_GET, url);
			Task<JSONObject> taskResult = HTTPConnector.doPatch(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, filters, timeOut, cancellationToken: cancellationToken);
			JSONObject result = await taskResult;
			return parseList(result, callBack);
		}

		/// <summary>
		/// Always returns a list, never null. The list is empty unless the response has both the
		/// count field and the rows field and the count is above zero. For example, ROWS_COUNT 3
		/// with two rows gives capacity 3 and two models. ROWS_COUNT 0 gives an empty list even if
		/// rows exist.
		/// </summary>
		private IList<T> parseList(JSONObject result, Action<T> callBack, string countField = "ROWS_COUNT", string rowsField = "ROWS")
		{
			IList<T> list = new List<T>();
			if (result != null && result.Has(countField) && result.Has(rowsField))
			{
				// Going through ToString and Convert accepts the count whether the JSON holds it
				// as a number or as a string. A negative count makes the Capacity setter throw
				// ArgumentOutOfRangeException.
				int size = Convert.ToInt32(result.Get(countField, null).ToString());
				((List<T>)list).Capacity = size; //To reduce the number of re copies when adding new elements
				if (size > 0)
				{
					JSONArray rows = result.GetJSONArray(rowsField, null);
					// The loop runs over the real length of the rows array, not over the reported
					// count, so the two may differ without error.
					for (int i = 0, j = rows.Length(); i < j; i++)
					{
						T obj = createModel();
						JSONObject dataJson = rows.GetJSONObject(i);
						// Every row is given the total count under PARAM_SIZE before parsing, so
						// each model can read the overall size. This changes the row objects
						// inside the response.
						dataJson.Put(HttpKeys.PARAM_SIZE, size);
						obj.Parse(dataJson);
						// The callback sees each model after Parse and before it is added to the
						// list, so it observes items one at a time in row order.
						if (callBack != null)
						{
							callBack(obj);
						}
						list.Add(obj);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Sends a JSON object body with POST and returns the parsed rows, for example a search
		/// whose filters travel in the body.
		/// </summary>
		protected async Task<IList<T>> post(long accountID, string url, JSONObject filters, Action<T> callBack, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
			ItemInfo token = await getToken(accountID, userID, HttpKeys.METHOD_POST, url);
			Task<JSONObject> taskResult = HTTPConnector.doPost(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, filters, null);
			JSONObject result = await taskResult;
			return parseList(result, callBack);
		}

		/// <summary>
		/// Same as the filter variant, but the body is a JSON array.
		/// </summary>
		protected async Task<IList<T>> post(long accountID, string url, JSONArray data, Action<T> callBack, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
			ItemInfo token = await getToken(accountID, userID, HttpKeys.METHOD_POST, url);
			Task<JSONObject> taskResult = HTTPConnector.doPost(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, data, null);
			JSONObject result = await taskResult;
			return parseList(result, callBack);
		}


		/// <summary>
		/// The success flag follows the same rule as delete: true for any non-null response.
		/// </summary>
		protected async Task<bool> post(long accountID, string url, JSONArray data, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
			ItemInfo token = await getToken(accountID, userID, HttpKeys.METHOD_POST, url);
			Task<JSONObject> taskResult = HTTPConnector.doPost(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, data, null);
			JSONObject result = await taskResult;
			return result != null;
		}


		/// <summary>
		/// A convenience overload with no per-item callback, so parseList skips the callback step.
		/// </summary>
		protected Task<IList<T>> patch(long accountID, string url, JSONObject filters, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy(GetTypeFullName(), "patch" + accountID + "," + filters + ")");
			return patch(accountID, url, filters, null, userID, cancellationToken : cancellationToken);
		}

		/// <summary>
		/// Targets the account-level collection URL built from urlAccountTemplate, using an
		/// account-scoped token.
		/// </summary>
		protected Task<IList<T>> patch(long accountID, JSONObject filters, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy(GetTypeFullName(), "patch" + accountID + "," + filters + ")");
			string url = buildURL(accountID, urlAccountTemplate());
			return patch(accountID, url, filters, cancellationToken : cancellationToken);
		}

		/// <summary>
		/// Targets the user-level collection built from urlTemplate with both IDs, and passes
		/// userID on so the token is user-scoped.
		/// </summary>
		protected Task<IList<T>> patch(long accountID, long userID, JSONObject filters, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy(GetTypeFullName(), "patch" + accountID + "," + userID + "," + filters + ")");
			string url = buildURL(accountID, userID, urlTemplate());
			return patch(accountID, url, filters, userID, cancellationToken : cancellationToken);
		}

		protected Task<IList<T>> patch(long accountID, JSONObject filters, Action<T> callBack, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy(GetTypeFullName(), "patch" + accountID + "," + filters + ")");
			string url = buildURL(accountID, urlAccountTemplate());
			return patch(accountID, url, filters, callBack, cancellationToken : cancellationToken);
		}

		protected Task<IList<T>> patch(long accountID, long userID, JSONObject filters, Action<T> callBack, int timeOut, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy(GetTypeFullName(), "patch" + accountID + "," + userID + "," + filters + ")");
			string url = buildURL(accountID, userID, urlTemplate());
			return patch(accountID, url, filters, callBack, userID, timeOut, cancellationToken : cancellationToken);
		}

		/// <summary>
		/// The body comes from model.ToPost(). On a non-null response, the same model instance is
		/// refreshed by Parse and returned, so the caller's reference reflects server values. A
		/// null response returns null.
		/// </summary>
		protected async Task<T> post(long accountID, string url, T model, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
			ItemInfo token = await getToken(accountID, userID, HttpKeys.METHOD_POST, url);
			Task<JSONObject> taskResult = HTTPConnector.doPost(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, model.ToPost(), null, cancellationToken: cancellationToken);
			JSONObject result = await taskResult;
			if (result != null) {
				model.Parse (result);
				return model;
			}
			return null;
		}

		/// <summary>
		/// The same as post except for the token method string, which is
		/// HttpMethod.Post.ToString(), that is "POST", instead of HttpKeys.METHOD_POST.
		/// </summary>
		protected async Task<T> postV3(long accountID, string url, T model, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
            ItemInfo token = await getToken(accountID, userID, HttpMethod.Post.ToString(), url);
			Task<JSONObject> taskResult = HTTPConnector.doPost(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, model.ToPost(), null, cancellationToken: cancellationToken);
			JSONObject result = await taskResult;
			if (result != null) {
				model.Parse (result);
				return model;
			}
			return null;
		}

		protected Task<T> post(long accountID, T model)
		{
			Log.Privacy (GetTypeFullName(), "post(" + accountID + "," + " " + model + ")");
			string url = buildURL(accountID, urlAccountTemplate());
			return post(accountID, url, model);
		}

		protected Task<T> post(long accountID, long userID, T model, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy (GetTypeFullName(), "post(" + accountID + "," + userID + "," + " " + model + ")");
			string url = buildURL(accountID, userID, urlTemplate());
			return post(accountID, url, model, userID, cancellationToken);
		}

		/// <summary>
		/// The body comes from model.ToPut() and the token is requested for METHOD_PUT. A non-null
		/// response updates the model in place.
		/// </summary>
		protected async Task<T> put(long accountID, string url, T model, long userID = USER_DEFAULT_ID, CancellationToken cancellationToken = default(CancellationToken))
		{
			ItemInfo token = await getToken(accountID, userID, HttpKeys.METHOD_PUT, url);
			Task<JSONObject> taskResult = HTTPConnector.doPost(ImmutableDictionary<string, string>.Empty.SetItem(HttpKeys.HEADER_AUTHORIZATION, token.Get()).SetItem(HttpKeys.HEADER_X_API_KEY, token.TokenKey()), url, model.ToPut(), null, cancellationToken: cancellationToken);
			JSONObject result = await taskResult;
			if (result != null) {
				model.Parse (result);
				return model;
			}
			return null;
		}

		protected Task<T> put(long accountID, T model, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy (GetTypeFullName(), "put(" + accountID + "," + " " + model + ")");
			string url = buildURL(accountID, urlAccountTemplate());
			return put(accountID, url, model, cancellationToken : cancellationToken);
		}

		protected Task<T> put(long accountID, long userID, T model, CancellationToken cancellationToken = default(CancellationToken))
		{
			Log.Privacy (GetTypeFullName(), "put(" + accountID + "," + userID + "," + " " + model + ")");
			string url = buildURL(accountID, userID, urlTemplate());
			return put(accountID, url, model, userID, cancellationToken);
		}

		/// <summary>
		/// Public entry points only forward to virtual hooks, so subclasses change request
		/// behaviour by overriding doCreate, doDelete, doGet or doUpdate while callers keep these
		/// signatures.
		/// </summary>
		public Task<T> Create(long accountID, T model)
		{
			return doCreate(accountID, model);
		}

		public Task<T> Create(long accountID, long userID, T model, CancellationToken cancellationToken = default(CancellationToken))
		{
			return doCreate(accountID, userID, model, cancellationToken);
		}

		/// <summary>
		/// By default, creation posts the model to the account collection URL.
		/// </summary>
		protected virtual Task<T> doCreate(long accountID, T model)
		{
			return post(accountID, model);
		}

		protected virtual Task<T> doCreate(long accountID, long userID, T model, CancellationToken cancellationToken = default(CancellationToken))
		{
			return post(accountID, userID, model, cancellationToken);
		}

		public Task<bool> Delete(long accountID, long id)
		{
			return doDelete(accountID, id);
		}

		public Task<bool> Delete(long accountID, long userID, long id)
		{
			return doDelete(accountID, userID, id);
		}

		protected virtual Task<bool> doDelete(long accountID, long id)
		{
			return delete(accountID, id);
		}

		protected virtual Task<bool> doDelete(long accountID, long userID, long id)
		{
			return delete(accountID, userID, id);
		}

		public Task<T> Get(long accountID, long id)
		{
			return doGet(accountID, id);
		}

		public Task<T> Get(long accountID, long userID, long id, CancellationToken cancellationToken = default(CancellationToken))
		{
			return doGet(accountID, userID, id, cancellationToken);
		}

		/// <summary>
		/// The account-scoped get builds its URL with urlGet and does not pass a cancellation
		/// token.
		/// </summary>
		protected virtual Task<T> doGet(long accountID, long id)
		{
			return get(accountID, id);
		}

		protected virtual Task<T> doGet(long accountID, long userID, long id, CancellationToken cancellationToken = default(CancellationToken))
		{
			return get(accountID, userID, id, cancellationToken : cancellationToken);
		}

		public Task<T> Update(long accountID, T model)
		{
			return doUpdate(accountID, model);
		}

		public Task<T> Update(long accountID, long userID, T model, CancellationToken cancellationToken = default(CancellationToken))
		{
			return doUpdate(accountID, userID, model, cancellationToken);
		}

		/// <summary>
		/// The default update uses the same post call as doCreate. None of the default hooks here
		/// call the put helpers.
		/// </summary>
		protected virtual Task<T> doUpdate(long accountID, T model)
		{
			return post(accountID, model);
		}

		protected virtual Task<T> doUpdate(long accountID, long userID, T model, CancellationToken cancellationToken = default(CancellationToken))
		{
			return post(accountID, userID, model, cancellationToken);
		}

		/// <summary>
		/// The list hooks map onto the patch overloads: account-level ones use urlAccountTemplate
		/// and user-level ones use urlTemplate.
		/// </summary>
		protected virtual Task<IList<T>> doList(long accountID, JSONObject filters, CancellationToken cancellationToken = default(CancellationToken))
		{
			return patch(accountID, filters, cancellationToken);
		}

		protected virtual Task<IList<T>> doList(long accountID, JSONObject filters, Action<T> callBack, CancellationToken cancellationToken = default(CancellationToken))
		{
			return patch(accountID, filters, callBack, cancellationToken);
		}

		/// <summary>
		/// Only this variant lets the caller choose the timeout; the others leave doPatch at 30.
		/// </summary>
		protected virtual Task<IList<T>> doList(long accountID, long userID, JSONObject filters, Action<T> callBack, int timeOut, CancellationToken cancellationToken = default(CancellationToken))
		{
			return patch(accountID, userID, filters, callBack, timeOut, cancellationToken);
		}

		protected virtual Task<IList<T>> doList(long accountID, long userID, JSONObject filters, CancellationToken cancellationToken = default(CancellationToken))
		{
			return patch(accountID, userID, filters, cancellationToken);
		}
	}
}
