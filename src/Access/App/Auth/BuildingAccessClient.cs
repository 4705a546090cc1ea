/*
 * Wraps the portal's building-access API. Each public method builds a JSON request body or query
 * string and sends it through the inherited postJson, getJson or doList helpers. Most calls pass a
 * callback that builds header tokens from the caller's account and user IDs. Responses are
 * unwrapped with extractData or extractDataV3 and parsed into BA or another model. The buildURL
 * overrides move URLs built by the base class onto the v2 API base. updateCredentialSetting checks
 * RequestThrottle before posting and records the result afterwards.
 */
using Accounts;
using com.cyrodor.Access.Models;
using Polly;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Webs;
using BA = com.cyrodor.Access.Models.BuildingAccess;
using JSON = Cyteno.Core.JSON;

namespace App.Auth
{
	/// <summary>
	/// Typed on BA, so the inherited list helpers return building-access records.
	/// </summary>
	public class BuildingAccessClient : ApiResource<BA>
	{
		private const string ROOT_URL = "access";
		private const string MODULE_URL = "/access";
		/// <summary>
		/// Posted as it stands, and also passed to getToken in FetchPassDesign.
		/// </summary>
		private const string PASS_DESIGN_URL = "/v3/visualTemplate/pass-design";

		/// <summary>
		/// Tag for every Log.Debug and Log.Exception call in this class.
		/// </summary>
		private readonly string TAG = Cyteno.Core.RunTime.GetClassName();

		private const string PARAM_ACTION = "ACTION";
		private const string PARAM_CHECK_EXISTED = "CHECK_EXISTED";
		private const string PARAM_DATA_CHECK = "DATA_CHECK";
		private const string API_CARD_ACCESS_ADD = ROOT_URL;
		private const string API_CARD_ACCESS_AUTO_AUTHENTICATE = ROOT_URL + "/auto-authenticate";
		private const string API_CARD_ACCESS_UPDATE_PIN = ROOT_URL + "/pin";
		/// <summary>
		/// This endpoint and the next share ROOT_URL and differ only in the ACTION query value.
		/// </summary>
		private const string API_CARD_NUMBER_USED = ROOT_URL + "?" + PARAM_ACTION + "=" + PARAM_DATA_CHECK;
		private const string API_CARD_CHECK_IF_EXISTED = ROOT_URL + "?" + PARAM_ACTION + "=" + PARAM_CHECK_EXISTED;
		/// <summary>
		/// The {0} placeholder here and in GET_BA_BY_ID is filled with string.Format; key 42 gives
		/// "access/42/wallet-setting".
		/// </summary>
		private const string API_WALLET_CREDENTIAL_SETTING = ROOT_URL + "/{0}/wallet-setting";
		private const string GET_BA_BY_ID = ROOT_URL + "/{0}";

		public BuildingAccessClient(PortalClient endPoint) : base(endPoint)
		{
		}

		/// <summary>
		/// Posts a self-enrollment body to ROOT_URL, unwraps the response and returns a new BA
		/// parsed from it. AUTO_STOP is always sent as Tags.ENABLE, whatever the arguments are.
		/// </summary>
		public async Task<BA> AddSelfEnrollment(User usr, long cardSystemId, string serial, string wiegand, string imageCode, long expiry, long distance, CancellationToken cancellationToken = default(CancellationToken))
		{
			JSON.JSONObject jsonData = new JSON.JSONObject();
			jsonData.Put(TAG_FIELDS.ID_CARD_SYSTEM, cardSystemId);
			jsonData.Put(TAG_FIELDS.WIEGAND, wiegand);
			jsonData.Put(TAG_FIELDS.EXPIRY_TIMESTAMP, expiry);
			jsonData.Put(TAG_FIELDS.SERIAL, serial);
			jsonData.Put(TAG_FIELDS.AUTO_STOP, Tags.ENABLE);
			jsonData.Put(TAG_FIELDS.DISTANCE, distance);
			// A null imageCode is sent as an empty string, so the field is always present.
			jsonData.Put(TAG_FIELDS.IMG_CODE, imageCode == null ? string.Empty : imageCode);

			// The nested object goes into the body under HEADERS, not into the HTTP request
			// headers.
			JSON.JSONObject headers = new JSON.JSONObject();
			headers.Put(TAG_FIELDS.ACCEPT_LANGUAGE, Tags.ENABLE);

			jsonData.Put(TAG_FIELDS.HEADERS, headers);

			Cyteno.Core.JSON.JSONObject jsonResult = await this.postJson(
				API_CARD_ACCESS_ADD, jsonData,
				() =>
				{
					// The token callback identifies the caller as IPHONE_TYPE, with null for the
					// last argument.
					return getHeaderToken(usr.AccountID, usr.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.IPHONE_TYPE, null);
				}, cancellationToken: cancellationToken).ConfigureAwait(false);

			JSON.JSONObject data = await this.extractData(jsonResult, usr.AccountID, usr.ID);

			BA result = new BA();
			result.Parse(data);

			return result;
		}

		/// <summary>
		/// string.Replace swaps every occurrence of Tags.API_BASE. A URL without it comes back
		/// unchanged.
		/// </summary>
		protected override string buildURL(long accountID, string template)
		{
			return base.buildURL(accountID, template).Replace(Tags.API_BASE, Tags.API_V2_BASE);
		}

		protected override string buildURL(long accountID, long userID, string template)
		{
			return base.buildURL(accountID, userID, template).Replace(Tags.API_BASE, Tags.API_V2_BASE);
		}

		/// <summary>
		/// Returns the doList task directly without awaiting, so its exceptions surface to whoever
		/// awaits the result. The card-system key is merged into the default filter.
		/// </summary>
		public Task<IList<BA>> ListByCardSystem(long accountID, long userID, long cardSystemKey, CancellationToken cancellationToken = default(CancellationToken))
		{
			var parameter = new JSON.JSONObject();
			parameter.Put(UserFields.UserCardSystemID, cardSystemKey);

			return this.doList(accountID, userID, fillDefaultFilter(filter: parameter), cancellationToken: cancellationToken);
		}

		/// <summary>
		/// When no company is given, the default -1 is still put into the filter.
		/// </summary>
		public Task<IList<BA>> ListByUser(long loggedinAccountID, long loggedinUserID, long userID, long companyID = -1, CancellationToken cancellationToken = default(CancellationToken))
		{
			var parameter = new JSON.JSONObject();
			parameter.Put(UserFields.UserKey, userID);
			parameter.Put(UserFields.UserCompanyID, companyID);

			return this.doList(loggedinAccountID, loggedinUserID, fillDefaultFilter(filter: parameter), cancellationToken: cancellationToken);
		}

		/// <summary>
		/// Only the record ID and a flag are posted. The response is awaited but ignored, and the
		/// same ba instance is returned untouched.
		/// </summary>
		public async Task<BA> UpdateAutoAuthenticate(User usr, BA ba, CancellationToken cancellationToken = default(CancellationToken))
		{
			JSON.JSONObject json = new JSON.JSONObject();
			json.Put(TAG_FIELDS.DB_ID, ba.ID);
			// AutoAuthenticateStatus.On maps to Tags.ENABLE; every other status maps to
			// Tags.DISABLE.
			json.Put(TAG_FIELDS.ACCEPT_LANGUAGE, ba.Custom.AutoStatus == AutoAuthenticateStatus.On ? Tags.ENABLE : Tags.DISABLE);

			await this.postJson(API_CARD_ACCESS_AUTO_AUTHENTICATE, json, () =>
			{
				return getHeaderToken(usr.AccountID, usr.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.IPHONE_TYPE, null);
			}, cancellationToken: cancellationToken).ConfigureAwait(false);

			return ba;
		}

		/// <summary>
		/// Unlike UpdateAutoAuthenticate, this returns a new BA parsed from the server response
		/// rather than the instance passed in.
		/// </summary>
		public async Task<BA> UpdatePin(User usr, BA ba, string pin, CancellationToken cancellationToken = default(CancellationToken))
		{
			JSON.JSONObject json = new JSON.JSONObject();
			json.Put(TAG_FIELDS.DB_ID, ba.ID);
			json.Put(TAG_FIELDS.PIN, pin);

			JSON.JSONObject jsonResult = await this.postJson(API_CARD_ACCESS_UPDATE_PIN, json, () =>
			{
				return getHeaderToken(usr.AccountID, usr.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.IPHONE_TYPE, null);
			}, cancellationToken: cancellationToken).ConfigureAwait(false);
			JSON.JSONObject data = await this.extractData(jsonResult, usr.AccountID, usr.ID);

			BA result = new BA();
			result.Parse(data);

			return result;
		}

		/// <summary>
		/// Returns null, without any request, when either argument is null. Every exception inside
		/// the try is logged and swallowed, so callers only ever see a setting or null.
		/// </summary>
		public async Task<WalletCredentialSetting> updateCredentialSetting(User user, WalletCredentialSetting setting, CancellationToken cancellationToken = default(CancellationToken))
		{
			if (setting == null || user == null)
				return null;

			WalletCredentialSetting result = null;

			try
			{
				// The throttle is keyed by BuildingAccessKey and LastModifiedTime. If it refuses,
				// the method returns null and no request is sent.
				if (!RequestThrottle.isOk(setting.BuildingAccessKey, setting.LastModifiedTime))
				{
					Cyteno.Core.Services.Log.Debug(TAG, $"account credential setting has been updated {setting.BuildingAccessKey}");
					return null;
				}

				// The setting is serialized to a string first and then reparsed, because postJson
				// takes a JSONObject.
				string jsonString = SerializeCredentialWalletSetting.toJson(setting);
				JSON.JSONObject json = new JSON.JSONObject(jsonString);
				// The token is built once, before posting, and the local function returns that
				// cached value. Any exception from getHeaderToken therefore lands in the catch
				// below.
				ItemInfo headerToken = this.getHeaderToken(user.AccountID, user.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.IPHONE_TYPE, null);
				ItemInfo fnGetHeaderToken() => headerToken;

				JSON.JSONObject jsonResult = await this.postJson(
					string.Format(API_WALLET_CREDENTIAL_SETTING, setting.BuildingAccessKey), json, fnGetHeaderToken, apiVersion: ApiServerVersion.ApiV2, accountID: user.AccountID, cancellationToken : cancellationToken);
				JSON.JSONObject data = await this.extractData(jsonResult, user.AccountID, user.ID);

				result = WalletCredentialSetting.FromJson(data.ToString());

				// Records whether FromJson produced a setting. An exception thrown earlier skips
				// this line, so the throttle is not updated on failure.
				RequestThrottle.update(setting.BuildingAccessKey, setting.LastModifiedTime, result!=null);
			}
			catch (Exception e)
			{
				Cyteno.Core.Services.Log.Exception(TAG, $"Failed to update the building access account({user?.AccountID}) user({user?.ID}) setting({setting?.ID})", e);
			}

			return result;
		}

		/// <summary>
		/// Gets its token from the async getToken, scoped to PASS_DESIGN_URL, instead of
		/// getHeaderToken. There is no try/catch, so failures propagate. Null data becomes an empty
		/// string.
		/// </summary>
		public async Task<string> FetchPassDesign(User user, long id, CancellationToken cancellationToken = default(CancellationToken))
		{
			JSON.JSONObject request = new JSON.JSONObject();
			request.Put(TAG_FIELDS.DB_ID, id);

			ItemInfo headerToken = await this.getToken(user.AccountID, user.ID, Constants.Headers.TAGS.IPHONE_TYPE, PASS_DESIGN_URL);
			ItemInfo fnGetHeaderToken() => headerToken;
			JSON.JSONObject jsonResult = await this.postJson(
				PASS_DESIGN_URL, 
				request, 
				fnGetHeaderToken,
				apiVersion: ApiServerVersion.ApiV2, 
				accountID: user.AccountID, 
				cancellationToken: cancellationToken);
			var data = await this.extractDataV3(jsonResult, user.AccountID, user.ID);

			return (data?.ToString()) ?? string.Empty;
		}

		/// <summary>
		/// RESULT is read from the raw response without extractData. The method returns true only
		/// when the response is non-null and RESULT is true; a missing RESULT counts as false.
		/// </summary>
		public async Task<bool> CheckCardNumberUsed(User user, long cardSystemId, string cardNumber, CancellationToken cancellationToken = default(CancellationToken))
		{
			var request = new JSON.JSONObject();
			request.Put(TAG_FIELDS.ID_CARD_SYSTEM, cardSystemId);
			request.Put(TAG_FIELDS.CARD_NUMBER, cardNumber);

			var jsonResult = await this.postJson(API_CARD_NUMBER_USED, request, () =>
			{
				return getHeaderToken(user.AccountID, user.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.IPHONE_TYPE, null);
			}, cancellationToken: cancellationToken).ConfigureAwait(false);

			return jsonResult != null && jsonResult.GetBoolean(TAG_FIELDS.RESULT, false);
		}

		/// <summary>
		/// Same pattern as CheckCardNumberUsed, but sent with the CHECK_EXISTED action and only the
		/// record ID.
		/// </summary>
		public async Task<bool> CheckExist(User user, BA ba, CancellationToken cancellationToken = default(CancellationToken))
		{
			var request = new JSON.JSONObject();
			request.Put(TAG_FIELDS.DB_ID, ba.ID);

			var jsonResult = await this.postJson(API_CARD_CHECK_IF_EXISTED, request, () =>
			{
				return getHeaderToken(user.AccountID, user.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.IPHONE_TYPE, null);
			}, cancellationToken: cancellationToken).ConfigureAwait(false);

			return jsonResult != null && jsonResult.GetBoolean(TAG_FIELDS.RESULT, false);
		}

		/// <summary>
		/// Returns an empty list unless both STATEMENT_COUNT and KEY_RESULTS are present.
		/// </summary>
		private IList<CardSystemCheckResult> CheckResultParse(JSON.JSONObject data)
		{
			IList<CardSystemCheckResult> re = new List<CardSystemCheckResult>();
			if (data != null && data.Has(TAG_FIELDS.STATEMENT_COUNT) && data.Has(TAG_FIELDS.KEY_RESULTS))
			{
				// The count is read through ToString and Convert.ToInt32, then used to preset the
				// list capacity.
				int howmany = System.Convert.ToInt32(data.Get(TAG_FIELDS.STATEMENT_COUNT, null).ToString());

				((List<CardSystemCheckResult>)re).Capacity = howmany;
				// The count only decides whether the loop runs. The loop itself walks the array's
				// real length, so a count of 3 with 2 elements yields 2 results.
				if (howmany > 0)
				{
					JSON.JSONArray resultArray = data.GetJSONArray(TAG_FIELDS.KEY_RESULTS, null);
					for (int i = 0, _max = resultArray.Length(); i < _max; i++)
					{
						CardSystemCheckResult result = new CardSystemCheckResult();
						result.Parse(resultArray.GetJSONObject(i));

						re.Add(result);
					}
				}
			}

			return re;
		}

		/// <summary>
		/// A GET on access/{id}. Unlike the posts, its token callback uses DEVICE_TYPE.
		/// </summary>
		public async Task<BA> fetchById(User usr, BA ba, CancellationToken cancellationToken = default(CancellationToken))
		{
			var jsonResult = await this.getJson(string.Format(GET_BA_BY_ID, ba.ID),
				() =>
				{
					return getHeaderToken(usr.AccountID, usr.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.DEVICE_TYPE, null);
				}, cancellationToken: cancellationToken).ConfigureAwait(false);

			JSON.JSONObject data = await this.extractData(jsonResult, usr.AccountID, usr.ID);

			BA result = new BA();
			result.Parse(data);

			return result;
		}

		/// <summary>
		/// With the defaults, the query carries start 0, limit 500, order ASC and orderBy NAME.
		/// Each value follows its Tags prefix, and SPLITTER_PARAM separates them.
		/// </summary>
		public async Task<BA> FetchUniversalCredential(User user, int start = 0, int limit = 500, string order = "ASC", string orderBy = "NAME", CancellationToken cancellationToken = default(CancellationToken))
		{
			var requestBuilder = new StringBuilder(Tags.API_UNIVERSAL_CREDENTIAL_LIST)
				.Append(Tags.FILTER)
				.Append(Tags.API_UNIVERSAL_CREDENTIAL_LIST_START).Append(start).Append(Tags.SPLITTER_PARAM)
				.Append(Tags.API_UNIVERSAL_CREDENTIAL_LIST_LIMIT).Append(limit).Append(Tags.SPLITTER_PARAM)
				.Append(Tags.API_UNIVERSAL_CREDENTIAL_LIST_ORDER).Append(order).Append(Tags.SPLITTER_PARAM);

			// A null orderBy leaves that parameter out, but SPLITTER_PARAM is still appended after
			// order.
			if (orderBy != null)
				requestBuilder.Append(Tags.API_UNIVERSAL_CREDENTIAL_LIST_ORDER_BY).Append(orderBy);

			BA ba = null;
			string requestURL = requestBuilder.ToString();
			var result = await this.getJson(requestURL, () =>
			{
				return getHeaderToken(user.AccountID, user.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.DEVICE_TYPE);
			}, accountID: user.AccountID, serverApiVersion: Cyteno.Core.Webs.ApiServerVersion.ApiV2, cancellationToken: cancellationToken);

			var data = await this.extractDataV3(result, user.AccountID, user.ID);

			// Only a JSONObject payload is parsed. Null or any other shape returns null.
			if (data is JSON.JSONObject dataObj)
			{
				try
				{
					// ba is assigned before Parse. If Parse throws, the error is logged and the
					// instance, filled as far as Parse got, is still returned.
					ba = new BA();
					ba.Parse(dataObj);
				}
				catch (Exception e)
				{
					Cyteno.Core.Services.Log.Exception(TAG, "Failed to parse universal credential", e);
				}
			}

			return ba;
		}

		/// <summary>
		/// Always sends CredentialIds as TOKEN. IsEnabled picks the browser provisioning endpoint,
		/// which also carries SyncToken. Otherwise the device-info array is sent to the default
		/// endpoint.
		/// </summary>
		public async Task<AppleAccessData> PrepareProvisioning(DeviceCredentials appleAccessContext, CancellationToken cancellationToken = default(CancellationToken))
		{
			JSON.JSONObject request = new JSON.JSONObject();
			request.Put(TAG_FIELDS.TOKEN, appleAccessContext.CredentialIds);

			string apiUrl = Tags.API_APPLE_PROVISIONING;

			if (appleAccessContext.IsEnabled)
			{
				apiUrl = Tags.API_APPLE_PROVISIONING_BROWSER;
				request.Put(TAG_FIELDS.BUILDING_ACCESS_KEY, appleAccessContext.SyncToken);
			}
			else
			{
				request.Put(TAG_FIELDS.ARRAY_OF_DEVICE_INFOS, appleAccessContext.getDeviceInfosJsonArray());
			}

			// The chosen path is appended to Tags.API_APPLE_BASE, and the call is pinned to ApiV2.
			var jsonResult = await this.postJson(Tags.API_APPLE_BASE + apiUrl, request, () =>
			{
				return getHeaderToken(appleAccessContext.CurrentUser.AccountID, appleAccessContext.CurrentUser.ID, Constants.Headers.TAGS.APP_ID, Constants.Headers.TAGS.IPHONE_TYPE, null);
			}, ApiServerVersion.ApiV2, cancellationToken: cancellationToken).ConfigureAwait(false);

			var data = await this.extractDataV3(jsonResult, appleAccessContext.CurrentUser.AccountID, appleAccessContext.CurrentUser.ID, false);

			var result = new AppleAccessData();
			// A payload that is not a JSONObject reaches Parse as null.
			result.Parse(data as JSON.JSONObject);

			return result;
		}
	}
}
