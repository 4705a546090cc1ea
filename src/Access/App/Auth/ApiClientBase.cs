/*
 * Sends authenticated JSON requests to a REST server and unpacks the replies, while keeping
 * registries of account and user contexts that supply tokens and passwords for request headers.
 * Each verb helper resolves a relative URL with fullURL and hands a send lambda to
 * executeJsonWithRecovery. That method checks the app version, parses the reply in executeJson
 * and, on an expired-token or version reply, re-authenticates or re-verifies and resends once.
 * Callers pass the parsed reply to extractData, extractDataV3 or extractRawDataV3, which route app
 * events and type codes into onError; onError either notifies the installed error handler or
 * throws. Server time, the response cache and both context dictionaries are static, so every
 * instance and subclass shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using Cyteno.Core.Webs;
using com.cyrodor.Access.Models;
using Resources;
using Sessions;
using JSONObject = Cyteno.Core.JSON.JSONObject;
using JSONArray = Cyteno.Core.JSON.JSONArray;

namespace App.Auth
{
    public abstract partial class ApiClientBase
    {
        /// <summary>
        /// Error codes that executeJson turns into a NetworkException instead of returning the
        /// reply. Only ACCOUNT_BLOCKED is listed, so any other mapped code passes through to the
        /// caller's own handling.
        /// </summary>
        private static readonly List<ErrorCodes> sBlockingErrors = new List<ErrorCodes> { ErrorCodes.ACCOUNT_BLOCKED };

        /// <summary>
        /// Formatted once, when the type is first used, and returned by the default
        /// urlAccountTemplate and urlTemplate, so subclasses that override neither build every id
        /// URL from this value.
        /// </summary>
        protected static readonly string BaseUrl = string.Format(StringTable.AccountUrlTemplate(), StringTable.NullValue());

        // list all optional properties in authorization
        protected const string LoginKeyTemplate = "{LOGIN_KEY}";
        protected const string ResourceTemplate = "{RESOURCE}";
        protected const string NotifyTemplate = "{NOTIFY}";

        // list all additional properties in authorization
        protected const string VersionTemplate = "{VERSION}";
        protected const string UserIdTemplate = "{U_D_I_D}";
        protected const string PasswordTemplate = "{PWD}";

        // list all willing upper-case properties of query filter in http request
        protected const string AccountKeyTemplate = "{ACCOUNT_KEY}";
        protected const string CheckPointKey = "CHECK_POINT";
        protected const string CompanyAccountKeyTemplate = "{COMPANY_ACCOUNT_KEY}";
        protected const string AscendingOrder = "ASC";
        protected const string OrderByKey = "ORDER_BY";
        protected const string OrderKey = "ORDER";
        protected const string SuccessStatus = "SUCCESS";
        protected const string LimitKey = "LIMIT";
        protected const string StartKey = "START";
        protected const string RowsKey = "ROWS";
        protected const string RowsCountKey = "ROWS_COUNT";

        // list all willing upper-case properties in JSON Object
        private const string ErrorField = "ERROR";
        private const string ErrorCodeField = "ERROR_CODE";
        private const string TypeCodeField = "TYPE_CODE_V2";
        private const string DataField = "DATA";
        private const string AppEventField = "APP_EVENT";
        private const string TimeField = "TIME";

        // list all other upper-case properties in http request
        protected const string AuthTokenHeaderName = "App-Auth-Token";
        protected const string AuthHeaderName = "App-Auth";

        // list all willing lower-case delimiter to append in http request
        protected const string GetMethod = "get";
        protected const string PostMethod = "post";
        protected const string PutMethod = "put";
        protected const string DeleteMethod = "delete";
        protected const string PatchMethod = "patch";
        protected const string OptionsMethod = "option";
        protected const string PatchInvokeQuery = "?invoke=PATCH";
        protected const string UrlSeparator = "/";

        // list all other
        private const string ResourceTag = "[com.cyrodor.Access.Server.Resources.Resource]";
        /// <summary>
        /// Used as the default page size in fillDefaultFilter, so a filter built without an
        /// explicit limit asks for at most 500 rows.
        /// </summary>
        public const int DefaultPageLimit = 500;
        protected const int MaxRetries = 2;
        protected const int RetryDelaySeconds = 15;
        private const int DefaultRetryCount = 2;
        protected const long NoAccountId = 0L;

        /// <summary>
        /// Guards mAccountContexts. Where both locks are held, this one is always taken second,
        /// after mLockUserCollection (see findUserContext, AddUserContext and RemoveUserContext).
        /// New code that nests them must keep that order.
        /// </summary>
        private static readonly object mLockAccountCollection = new object();
        /// <summary>
        /// Guards mUserContexts and is taken before mLockAccountCollection whenever both are
        /// needed.
        /// </summary>
        private static readonly object mLockUserCollection = new object();
        /// <summary>
        /// When set, the accountID/userID overload of getHeaderToken hands the whole header build
        /// to this provider and skips the user-context path.
        /// </summary>
        private IHeaderTokenProvider resourceEngine;
        /// <summary>
        /// Static and shared by all instances. It is overwritten by extractVersionInformation
        /// whenever a reply carries the last-modified key, so it tracks the most recent reply from
        /// any client.
        /// </summary>
        private static DateTime mServerTime = DateTime.MinValue;
        /// <summary>
        /// Static response cache for patchJson. While it is null, PATCH calls go straight to the
        /// server and nothing is stored.
        /// </summary>
        private static ICachingEngine<string, JSONObject> mCachingEngine = null;
        /// <summary>
        /// Account contexts keyed by account id, shared by every instance. Entries are added by
        /// AddAccountContext or by a successful lookup in findAccountContext.
        /// </summary>
        private static readonly IDictionary<long, AccountContext> mAccountContexts = new Dictionary<long, AccountContext>();
        /// <summary>
        /// User contexts keyed by user id, shared by every instance. A missing entry is filled from
        /// the endpoint's provider in findUserContext.
        /// </summary>
        private static readonly IDictionary<long, UserContext> mUserContexts = new Dictionary<long, UserContext>();
        /// <summary>
        /// Cache for GetTypeFullName, filled on its first call.
        /// </summary>
        private string mTag;
        /// <summary>
        /// Receives ServiceExceptions from onError. While it is null, onError throws instead, so
        /// whether request helpers throw or return depends on this being set.
        /// </summary>
        private Action<ServiceException> mOnError;
        private readonly PortalClient _endpoint;

        public static DateTime GetServerTime()
        {
            return mServerTime;
        }

        public static void SetServerTime(DateTime value)
        {
            mServerTime = value;
        }

        public static ICachingEngine<string, JSONObject> GetResponseCache()
        {
            return mCachingEngine;
        }

        public static void SetResponseCache(ICachingEngine<string, JSONObject> value)
        {
            mCachingEngine = value;
        }

        public Action<ServiceException> GetErrorHandler()
        {
            return mOnError;
        }

        public void SetErrorHandler(Action<ServiceException> value)
        {
            mOnError = value;
        }

        protected ApiClientBase(PortalClient endpoint)
        {
            _endpoint = endpoint;
        }

        protected PortalClient GetEndpoint()
        {
            return _endpoint;
        }

        /// <summary>
        /// Converts the last-modified value with DateTimes.FromJavaTicks and stores it as server
        /// time. A reply without the key leaves the previous server time unchanged.
        /// </summary>
        private void extractVersionInformation(JSONObject data)
        {
            if (data.Has(StringTable.LastModifiedKey()))
            {
                SetServerTime(DateTimes.FromJavaTicks(data.GetLong(StringTable.LastModifiedKey(), 0L)));
            }
        }

        /// <summary>
        /// Unwraps the DATA object, or returns the whole reply when DATA is absent. The server time
        /// is updated first either way.
        /// </summary>
        private JSONObject extractData(JSONObject aJsonObject)
        {
            extractVersionInformation(aJsonObject);
            return aJsonObject.Has(StringTable.DataKey()) ? aJsonObject.GetJSONObject(StringTable.DataKey()) : aJsonObject;
        }

        /// <summary>
        /// Same as extractData, except a reply without DATA gives null instead of the reply itself.
        /// </summary>
        private JSONObject tryExtractData(JSONObject aJsonObject)
        {
            extractVersionInformation(aJsonObject);
            return aJsonObject.Has(StringTable.DataKey()) ? aJsonObject.GetJSONObject(StringTable.DataKey()) : null;
        }

        /// <summary>
        /// Returns the raw DATA value, which may be an array, a string or a number rather than an
        /// object, or null when DATA is absent.
        /// </summary>
        private object tryExtractDataV3(JSONObject aJsonObject)
        {
            extractVersionInformation(aJsonObject);
            return aJsonObject.Has(StringTable.DataKey()) ?  aJsonObject.Get(StringTable.DataKey()) : null;
        }

        /// <summary>
        /// Keeps the whole envelope, not its DATA, but only when DATA is present; otherwise it
        /// returns null.
        /// </summary>
        private JSONObject tryRawData(JSONObject aJsonObject)
        {
            extractVersionInformation(aJsonObject);
            return aJsonObject.Has(StringTable.DataKey()) ? aJsonObject : null;
        }

        public void setResourceEngine(IHeaderTokenProvider engine)
        {
            resourceEngine = engine;
        }
        
        /// <summary>
        /// The int is cast straight to AppPackage and applied to the endpoint's device, so the
        /// caller must pass the ordinal of the intended enum member.
        /// </summary>
        public void setResourceEngine(IHeaderTokenProvider engine, int packageTypeOrdinal)
        {
            resourceEngine = engine;
            this.GetEndpoint().GetDevice().SetAppPackageType((AppPackage) packageTypeOrdinal);
        }

        /// <summary>
        /// Returns the runtime type's full name, cached in mTag, so log tags name the concrete
        /// subclass rather than ApiClientBase.
        /// </summary>
        protected string GetTypeFullName()
        {
            return (string.IsNullOrEmpty(mTag)) ? (mTag = GetType().FullName) : mTag;
        }

        /// <summary>
        /// A context for an account id already present replaces the old one. The registry is told
        /// about the new account token after the lock is released, so its handler never runs while
        /// the account lock is held.
        /// </summary>
        public void AddAccountContext(AccountContext context)
        {
            lock (mLockAccountCollection)
            {
                mAccountContexts[context.GetAccountId()] = context;
            }

            // update token & notify
            ClientRegistry.GetOrRegisterMain().HandleAccountTokenChange(context.GetAccountId(), context.GetCredential().AccountToken);
        }

        /// <summary>
        /// findAccountContext runs inside the user lock, so the account lock is nested second. If
        /// the account is neither stored nor found by lookup, CodedException is thrown and no user
        /// context is stored.
        /// </summary>
        public void AddUserContext(long accountID, long userID, string token)
        {
            Log.Privacy(StringTable.ServerLogTag(), StringTable.AddUserMessage());
            lock (mLockUserCollection)
            {
                AccountContext accountContext = findAccountContext(accountID);
                UserContext userContext = new UserContext(userID, accountContext, token);
                mUserContexts[userID] = userContext;
            }
        }

        /// <summary>
        /// Chooses one auth header per request. A non-empty Description is sent in the token
        /// header. Otherwise Title is sent in the auth header and no-cache is set, reusing an
        /// existing CacheControl value if there is one. A null token adds no headers at all.
        /// </summary>
        protected void beforeSend(System.Net.Http.HttpClient client, ItemInfo token)
        {
            if (token != null)
            {
                if (!token.Description.IsNullOrEmpty())
                {
                    client.DefaultRequestHeaders.Add(StringTable.AuthTokenHeader(), token.Description);
                }
                else
                {
                    client.DefaultRequestHeaders.Add(StringTable.AuthHeader(), token.Title);
                    if (client.DefaultRequestHeaders.CacheControl != null)
                        client.DefaultRequestHeaders.CacheControl.NoCache = true;
                    else
                        client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };
                }
            }
        }

        /// <summary>
        /// Version passed to JSONRequest by every helper that does not take an explicit version.
        /// Subclasses override it to target another server API version.
        /// </summary>
        protected virtual ApiServerVersion GetApiServerVersion()
        {
            return default(ApiServerVersion);
        }

        /// <summary>
        /// Identity by default. Subclasses override it to fill the account placeholders of a
        /// template; urlDelete and urlGet call it.
        /// </summary>
        protected virtual string buildURL(long accountID, string template)
        {
            return template;
        }

        /// <summary>
        /// Identity by default. It is the user-level counterpart used by the userID overloads of
        /// urlDelete and urlGet.
        /// </summary>
        protected virtual string buildURL(long accountID, long userID, string template)
        {
            return template;
        }

        /**
         * 	Delete request to REST server and extract JSON data in background
         *
         * 	@param	url	relative URL of REST server, for example: "users/login"
         * 	@return		Task of JSON data in response body
         */
        protected async Task<JSONObject> deleteJson(string url, Func<ItemInfo> tokenCreator, long accountID = 0, ApiServerVersion serverApiVersion = default(ApiServerVersion))
        {
            // Resolved once; a recovery resend reuses the same absolute URL.
            string realUrl = fullURL(url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString779() + realUrl);
            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                // tokenCreator is called inside the send lambda, so a resend after
                // re-authentication builds a fresh header token. The version comes from the
                // parameter, not GetApiServerVersion.
                string urlResponse = await JSONRequest.DeleteAsync(realUrl, client => beforeSend(client, tokenCreator()), 30, serverApiVersion, default(CancellationToken)).ConfigureAwait(false);
                Log.Privacy(GetTypeFullName(), StringTable.GetString932() + urlResponse);
                return urlResponse;
            }, accountID, true);
            return response;
        }
        
        /**
         * 	Extract JSON data from response
         *
         * 	@param	response	JSON object of response returned by server
         * 	@return				extracted JSON data
         */
        protected virtual async Task<JSONObject> extractData(JSONObject response, long accountID = -1, long userID = -1)
        {
            // Null replies pass through as null. Otherwise the check code is stored first, and
            // only for a positive account id with a non-blank code. App events are dispatched
            // next, then the reply is unwrapped to DATA. A type code in the unwrapped object
            // reaches onError only if no app event was handled. Because onError throws when no
            // handler is set, this method may throw.
            if (response != null)
            {
                // updateCheckCode throws CodedException for an unknown account, so a positive id
                // here must belong to a known or lookup-resolvable account.
                if (accountID > 0 && !string.IsNullOrWhiteSpace(response.GetString(StringTable.CheckCodeKey())))
                {
                    updateCheckCode(accountID, response.GetString(StringTable.CheckCodeKey()));
                }

                bool handled = await appEventHandler(response, accountID, userID, true);

                // Reassigning the reply means the type-code check below looks inside DATA when
                // present, and the caller receives the unwrapped data.
                response = extractData(response);

                // if not handled by somewhere before
                if (response.Has(StringTable.TypeCodeKey()) && !handled)
                {
                    string error = response.GetString(StringTable.TypeCodeKey());
                    ErrorCodes dataErrorCode = ApiErrorMapper.GetErrorCode(error);

                    // For APP_VERSION_INVALID, a secondary key in the same object, when present,
                    // replaces the mapped code, so onError sees the more specific code while the
                    // message stays the original type code.
                    if (dataErrorCode == ErrorCodes.APP_VERSION_INVALID && response.Has(StringTable.GetString780()))
                    {
                        dataErrorCode = ApiErrorMapper.GetErrorCode(response.GetString(StringTable.GetString780()));
                    }

                    await onError(dataErrorCode, error, accountID, userID, response);
                }
            }
            return response;
        }

        /**
         * 	Extract JSON data from response
         *
         * 	@param	response	JSON object of response returned by server
         * 	@return				extracted JSON data
         */
        protected virtual async Task<object> extractDataV3(JSONObject response, long accountID = -1, long userID = -1, bool ignoreUnhandle = true)
        {
            // Returns null when the reply is null, when appEventHandler reports true (the registry
            // handled an event) or when there is no DATA; otherwise it returns the raw DATA value.
            // Unlike extractData, it never inspects the type code.
            object objectData = null;
            if (response != null)
            {
                bool hasError = await appEventHandler(response, accountID, userID, ignoreUnhandle);
                if (!hasError)
                {
                    objectData = tryExtractDataV3(response);
                }
            }
            return objectData;
        }

        /**
         * 	Extract JSON data from response
         *
         * 	@param	response	JSON object of response returned by server
         * 	@return				extracted JSON data
         */
        protected virtual async Task<object> extractRawDataV3(JSONObject response, long accountID = -1, long userID = -1)
        {
            // Same flow as extractDataV3, but on success it returns the whole envelope (via
            // tryRawData) instead of DATA. The default ignoreUnhandle of true applies.
            JSONObject objectData = null;
            if (response != null)
            {
                bool hasError = await appEventHandler(response, accountID, userID);
                if (!hasError)
                {
                    objectData = tryRawData(response);
                }
            }
            return objectData;
        }

        /// <summary>
        /// Returns true only when the main registry reports the event handled. Replies without
        /// APP_EVENT give false at once. The flag does not mean an error was found: an error code
        /// read from the event becomes a ServiceException sent to onError, after which false is
        /// returned. onError can still throw out of the catch block when no handler is set or for
        /// VERSION_NEED_TO_UPDATE.
        /// </summary>
        private async Task<bool> appEventHandler(JSONObject response, long accountID, long userID, bool ignoreUnhandle = true)
        {
            if (response.Has(StringTable.AppEventKey()))
            {
                JSONObject appEventJSON = response.GetJSONObject(StringTable.AppEventKey());
                AppEvent appEvent = new AppEvent();
                appEvent.Parse(appEventJSON);
                // -1 cast to ErrorCodes marks that no error code was read, so the check after
                // dispatch throws only for a code taken from the event.
                ErrorCodes appEventErrorCode = unchecked((ErrorCodes)(-1));
                // An error code is read from the event only when the event carries no action
                // (AppAction.NONE).
                if (appEvent.Action == AppAction.NONE && appEventJSON.Has(StringTable.GetString781()))
                {
                    var error = appEventJSON.GetString(StringTable.GetString781());
                    appEventErrorCode = ApiErrorMapper.GetErrorCode(error);
                    // With ignoreUnhandle true, APP_VERSION_INVALID ends processing here and the
                    // event is never dispatched. With false, it is dispatched with IgnoreUnHandle
                    // cleared, so the registry sees it as an unhandled-not-ignored event.
                    if (appEventErrorCode == ErrorCodes.APP_VERSION_INVALID)
                    {
                        if (ignoreUnhandle)
                        {
                            return false;
                        }
                        appEvent.MessageCode = error;
                        appEvent.IgnoreUnHandle = false;
                    }
                    else
                    {
                        appEvent.MessageCode = error;
                    }
                }
                // Account and user ids are attached only after parsing, so handlers always see the
                // ids of this request rather than any from the JSON.
                appEvent.AccountID = accountID;
                appEvent.UserID = userID;
                try
                {
                    var handled = await ClientRegistry.GetOrRegisterMain().HandleAppEvent(appEvent);
                    if (handled)
                    {
                        return handled;
                    }

                    if (appEventErrorCode != unchecked((ErrorCodes)(-1)))
                    {
                        // Thrown only to reach the ServiceException catch below, which passes it
                        // on to onError with the full reply.
                        throw new ServiceException(appEventErrorCode, appEvent.MessageCode, appEventJSON);
                    }
                    return false;
                }
                catch (ServiceException exception)
                {
                    await onError(exception, accountID, userID, response);
                }
                catch (Exception e)
                {
                    // Any other failure, including one from HandleAppEvent, is logged and
                    // swallowed, so the method then returns false.
                    Log.Error(GetTypeFullName(), StringTable.GetString782() + e);
                }
            }
            return false;
        }

        /// <summary>
        /// Mutates the filter in place and returns the same instance. Order keys are written only
        /// when orderByKey is non-empty. START and LIMIT are always written, so
        /// fillDefaultFilter(f) alone gives start 0 and limit 500.
        /// </summary>
        protected JSONObject fillDefaultFilter(JSONObject filter, string orderByKey = null, string order = AscendingOrder,
            int start = 0, int limit = DefaultPageLimit)
        {
            if (!orderByKey.IsNullOrEmpty())
            {
                filter.Put(StringTable.OrderByKey(), orderByKey);
                filter.Put(StringTable.OrderKey(), order);
            }
            filter.Put(StringTable.StartKey(), start);
            filter.Put(StringTable.LimitKey(), limit);
            return filter;
        }

        /// <summary>
        /// A null URL from the provider falls back to the default server URL. A separator is
        /// inserted only when neither side has one at the join. With base B and relative "users",
        /// the result is B, separator, "users". When the relative part starts with the separator or
        /// B ends with it, the two are concatenated unchanged, so if both do, both separators
        /// remain.
        /// </summary>
        protected virtual string fullURL(string relativeURL)
        {
            string baseURL = this.GetEndpoint().GetUrlProvider().Invoke() ?? StringTable.DefaultServerUrl();

            return (relativeURL.StartsWith(StringTable.UrlSeparator()) || baseURL.EndsWith(StringTable.UrlSeparator())) ?
                baseURL + relativeURL : baseURL + StringTable.UrlSeparator() + relativeURL;
        }

        /// <summary>
        /// passwordEncoded is string.Empty, not null, so generatePWD takes its second branch (the
        /// four-part PasswordFormat), not the EmptyPasswordPattern branch.
        /// </summary>
        protected string generateEmptyPassword()
        {
            return generatePWD(string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Empty or null account id and check code are both replaced by EmptyAuthValue before use.
        /// A null encoded password yields the three-part format, whose digest covers check code,
        /// endpoint signature and version. Any other value, including empty, also feeds the encoded
        /// password into the digest and appears as the third field. The digest is MD5 of the
        /// formatted string, then Base64.
        /// </summary>
        protected string generatePWD(string accountID, string checkCode, string passwordEncoded)
        {
            if (accountID.IsNullOrEmpty())
            {
                accountID = StringTable.EmptyAuthValue();
            }
            if (checkCode.IsNullOrEmpty())
            {
                checkCode = StringTable.EmptyAuthValue();
            }
            if (passwordEncoded == null)
            {
                var concatString = string.Format(
                    StringTable.EmptyPasswordPattern(),
                    checkCode, this.GetEndpoint().GetSignature(), this.GetEndpoint().GetVersion());
                    
                // The digest is recomputed from the endpoint's current signature and version on
                // every call, so changing either changes the generated password.
                string passwordEncodedByDefault = StringExtension.Base64Encode(MD5.GetMd5String(concatString));

                return string.Format(StringTable.EmptyPasswordFormat(), accountID, checkCode, passwordEncodedByDefault);
            }

            var concatString2 = string.Format(StringTable.PasswordPattern(),
                        checkCode, passwordEncoded, this.GetEndpoint().GetSignature(), this.GetEndpoint().GetVersion());

            string doublePasswordEncoded =
                StringExtension.Base64Encode(MD5.GetMd5String(concatString2));

            return string.Format(StringTable.PasswordFormat(), accountID, checkCode, passwordEncoded, doublePasswordEncoded);
        }

        /// <summary>
        /// Never returns null: it gives a stored context, or one from the endpoint's account lookup
        /// (which is then cached), or throws CodedException with TokenKind.Primary. A missing
        /// lookup delegate counts as not found. Callers' null checks on its result therefore never
        /// fire.
        /// </summary>
        private AccountContext findAccountContext(long accountID)
        {
            lock (mLockAccountCollection)
            {
                if (mAccountContexts.ContainsKey(accountID))
                {
                    return mAccountContexts[accountID];
                }

                AccountContext context = GetEndpoint().GetAccountLookup()?.Invoke(accountID);
                if (context != null)
                {
                    mAccountContexts[accountID] = context;
                    return context;
                }
            }

            throw new CodedException(TokenKind.Primary, StringTable.AccountNotFoundMessage() + accountID.ToString());
        }

        protected string getCheckCode(JSONObject json)
        {
            return json.GetString(StringTable.CheckCodeKey());
        }

        /// <summary>
        /// Synchronous unwrap only. Unlike the async extractData, it skips check-code updates, app
        /// events and error mapping.
        /// </summary>
        protected JSONObject getData(JSONObject response)
        {
            return extractData(response);
        }
        
        /// <summary>
        /// Every identifying field except pwd and token is logged before ContextManager builds the
        /// header token.
        /// </summary>
        private ItemInfo getHeaderToken(long accountID, string userName, string deviceId, string pwd, string version, string apiVersion, string endpoint, string method, string token)
        {
            Log.Privacy(this.GetTypeFullName(), StringTable.LogHeaderAccount() + accountID.ToString() + StringTable.LogHeaderUserName() + userName + StringTable.LogHeaderDevice() +
                                             deviceId + StringTable.LogHeaderVersion() + version + StringTable.LogHeaderApiVersion() + apiVersion +
                                             StringTable.LogHeaderEndpoint() + endpoint + StringTable.LogHeaderMethod() + method + StringTable.LogHeaderEnd());

            return ContextManager.Instance.BuildHeaderToken(accountID, userName, deviceId, pwd, version, apiVersion, endpoint, method, token);
        }

        /// <summary>
        /// For calls without an account: the account id is -1 and no token is looked up, so only an
        /// explicit token is sent.
        /// </summary>
        protected ItemInfo getHeaderToken(string userName, string endpoint, string method, string pwd, string token = null)
        {
            return getHeaderToken(-1L, userName, this.GetEndpoint().GetDevice().GetDeviceId(), pwd, this.GetEndpoint().GetVersion(), StringTable.ApiVersion(), endpoint, method, token);
        }

        /// <summary>
        /// An empty token is replaced by retrieveToken, which may call the server to refresh the
        /// account token before this header is built.
        /// </summary>
        protected async Task<ItemInfo> getHeaderToken(long accountID, string userName, string endpoint, string method, string pwd, string token = null)
        {
            if (token.IsNullOrEmpty())
                token = await retrieveToken(accountID);
            return getHeaderToken(accountID, userName, this.GetEndpoint().GetDevice().GetDeviceId(), pwd, this.GetEndpoint().GetVersion(), StringTable.ApiVersion(), endpoint, method, token);
        }

        /// <summary>
        /// The user name is the account credential's ID and the password comes from findPassword.
        /// Both need a known account, otherwise findAccountContext throws.
        /// </summary>
        protected async Task<ItemInfo> getHeaderToken(long accountID, string endpoint, string method, string token = null)
        {
            if (token.IsNullOrEmpty())
                token = await retrieveToken(accountID);
            AccountContext accountContext = findAccountContext(accountID);
            return getHeaderToken(accountID, accountContext.GetCredential().ID.ToString(), this.GetEndpoint().GetDevice().GetDeviceId(), findPassword(accountID), this.GetEndpoint().GetVersion(), StringTable.ApiVersion(), endpoint,
                method, token);
        }

        /**
         * 	Create authorization for given user, delegating to the resource engine when one is set
         *
         * 	@param	userID	user ID associated with account
         * 	@param	url		endpoint of REST server
         * 	@param	method	method of request
         * 	@return			Authorization data
         */
        protected ItemInfo getHeaderToken(long accountID, long userID, string endpoint, string method, string token = null)
        {
            if (resourceEngine != null)
            {
                return resourceEngine.getHeaderToken(accountID, userID, endpoint, method, token);
            }

            if (token.IsNullOrEmpty())
                token = retrieveUserToken(userID);
            UserContext userContext = findUserContext(userID);
            return getHeaderToken(accountID, ((AccountContext)userContext).GetCredential().ID.ToString(), this.GetEndpoint().GetDevice().GetDeviceId(), findPassword(accountID, userID), this.GetEndpoint().GetVersion(), StringTable.ApiVersion(), endpoint,
                method, token);
        }

        /// <summary>
        /// Resolution order: the stored account token, then refreshAccountToken when it is empty,
        /// then the credential's plain Token if refreshing raises UnsupportApiException. Any other
        /// exception is logged and the last value of token is returned. That value is null for an
        /// unknown account, or the empty stored token if the refresh failed differently.
        /// </summary>
        private async Task<string> retrieveToken(long accountID)
        {
            string token = null;
            try
            {
                AccountContext accountContext = findAccountContext(accountID);
                if (accountContext != null)
                {
                    token = accountContext.GetCredential().AccountToken;
                    try
                    {
                        if (token.IsNullOrEmpty())
                        {
                            token = await refreshAccountToken(accountID);
                        }
                    }
                    catch (UnsupportApiException)
                    {
                        Log.Privacy(StringTable.ServerLogTag(), StringTable.GetString783());
                        token = accountContext.GetCredential().Token;
                    }
                }
            }
            catch
            {
                Log.Privacy(StringTable.ServerLogTag(), StringTable.GetString784());
            }
            return token;
        }

        /// <summary>
        /// Returns the string from the user context's GetAccountId, used here as the user token. An
        /// unknown user makes findUserContext throw, which is caught, logged and turned into null.
        /// </summary>
        private string retrieveUserToken(long userID)
        {
            string token = null;
            try
            {
                UserContext userContext = findUserContext(userID);
                if (userContext != null)
                {
                    token = userContext.GetAccountId();
                }
            }
            catch
            {
                // have no user token, just get the account token
                Log.Privacy(StringTable.ServerLogTag(), StringTable.UserTokenFailedMessage());
            }
            return token;
        }

        /// <summary>
        /// Ids of zero or below return null without any call. The user token comes from the local
        /// user registry first, then from the main registry. Only a non-empty account token fetched
        /// with it is written into the credential and announced through HandleAccountTokenChange.
        /// Otherwise nothing changes and null or empty is returned.
        /// </summary>
        private async Task<string> refreshAccountToken(long accountID)
        {
            string accountToken = null;
            if (accountID <= 0)
            {
                return accountToken;
            }

            string userToken = findUserTokenByAccount(accountID);
            if (userToken.IsNullOrEmpty())
            {
                userToken = await ClientRegistry.GetOrRegisterMain().RetrieveUserToken(accountID);
            }

            if (!userToken.IsNullOrEmpty())
            {
                accountToken = await fetchAccountToken(accountID, userToken);
            }

            if (!accountToken.IsNullOrEmpty())
            {
                AccountContext context = findAccountContext(accountID);
                if (context?.GetCredential() != null)
                    context.GetCredential().AccountToken = accountToken;
                await ClientRegistry.GetOrRegisterMain().HandleAccountTokenChange(accountID, accountToken);
            }
            return accountToken;
        }

        /// <summary>
        /// Returns an empty string, never null, for bad input or a reply without the account-token
        /// key.
        /// </summary>
        private async Task<string> fetchAccountToken(long accountID, string userToken)
        {
            if (accountID <= 0 || userToken.IsNullOrEmpty())
            {
                return string.Empty;
            }

            string realUrl = fullURL(StringTable.GetString785());
            Log.Privacy(GetTypeFullName(), StringTable.GetString786() + realUrl);
            // The token is built with null user name, password and endpoint, carrying only the
            // user token, so this request authenticates with the user token alone.
            ItemInfo token = getHeaderToken(accountID, null, this.GetEndpoint().GetDevice().GetDeviceId(), null, this.GetEndpoint().GetVersion(), StringTable.ApiVersion(), null, StringTable.TokenRequestMethod(), userToken);

            // The account id enables token-expiry recovery, which re-authenticates the credential
            // and resends once before the reply is unwrapped.
            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                string urlResponse = await JSONRequest.GetAsync(realUrl, client => beforeSend(client, token), 30
                    , GetApiServerVersion(), default(CancellationToken)).ConfigureAwait(false);
                Log.Privacy(GetTypeFullName(), StringTable.GetString933() + urlResponse);
                return urlResponse;
            }, accountID, true);

            if (response != null)
            {
                // Passing the account id lets a check code in this reply update the account
                // context and lets error codes reach onError.
                JSONObject data = await extractData(response, accountID, -1L);
                if (data != null && data.Has(StringTable.AccountTokenKey()))
                {
                    return data.GetString(StringTable.AccountTokenKey());
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the token of the first user context whose account id matches, in the
        /// dictionary's enumeration order, which Dictionary does not define. It returns null when
        /// none matches or when the scan throws.
        /// </summary>
        private string findUserTokenByAccount(long accountID)
        {
            string token = null;
            try
            {
                lock (mLockUserCollection)
                {
                    foreach (UserContext userContext in mUserContexts.Values)
                    {
                        if (((AccountContext)userContext).GetAccountId() == accountID)
                        {
                            token = userContext.GetAccountId();
                            break;
                        }
                    }
                }
            }
            catch
            {
                Log.Privacy(StringTable.ServerLogTag(), StringTable.UserTokenLookupFailedMessage());
            }
            return token;
        }

        /// <summary>
        /// The account credential's API password is Base64-encoded before generatePWD, which hashes
        /// it again with the account's check code.
        /// </summary>
        private string findPassword(long accountID)
        {
            AccountContext accountContext = findAccountContext(accountID);
            return generatePWD(accountID.ToString(), accountContext.GetCheckCode(),
                StringExtension.Base64Encode(accountContext.GetCredential().ApiPassword));
        }

        /// <summary>
        /// Mixes two contexts: the check code comes from the account, the API password from the
        /// user's credential.
        /// </summary>
        private string findPassword(long accountID, long userID)
        {
            UserContext userContext = findUserContext(userID);
            AccountContext accountContext = findAccountContext(accountID);
            return generatePWD(accountID.ToString(), accountContext.GetCheckCode(),
                StringExtension.Base64Encode(((AccountContext)userContext).GetCredential().ApiPassword));
        }

        /// <summary>
        /// On a cache miss, the provider's context is used to resolve its account (nesting the
        /// account lock inside the user lock). A new UserContext is then stored, but the provider's
        /// own object is returned. The first call and later calls therefore return different
        /// instances. CodedException with TokenKind.Secondary is thrown when the user is unknown.
        /// </summary>
        private UserContext findUserContext(long userID)
        {
            lock (mLockUserCollection)
            {
                if (mUserContexts.ContainsKey(userID))
                {
                    return mUserContexts[userID];
                }

                var userContext = GetEndpoint().GetAccountProvider()?.Invoke(userID);
                if (userContext != null)
                {
                    var accountContext = findAccountContext(((AccountContext)userContext).GetAccountId());
                    mUserContexts[userID] = new UserContext(userID, accountContext, userContext.GetAccountId());
                    return userContext;
                }
            }

            throw new CodedException(TokenKind.Secondary, StringTable.UserNotFoundMessage() + userID.ToString());
        }

        /**
         * 	Send GET request to REST server and extract JSON data in background
         * 	@param	url			relative URL of REST server
         *  @param  accountID   account id for authentication
         * 	@return				Task of JSON data in response body
         */
        protected async Task<JSONObject> getJson(string url, Func<ItemInfo> tokenCreator, long accountID = 0,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            string realUrl = fullURL(url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString787() + realUrl);
            
            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                // 30 sits in the position that sendPatchJson fills from its timeout parameter.
                string urlResponse = await JSONRequest.GetAsync(realUrl, client => beforeSend(client, tokenCreator()), 30
                    , GetApiServerVersion(), cancellationToken).ConfigureAwait(false);
                Log.Privacy(GetTypeFullName(), StringTable.GetString934() + urlResponse);
                return urlResponse;
            }, accountID, true);

            return response;
        }
        
        /**
         * 	Send GET request to REST server and extract JSON data in background
         * 	@param	url			relative URL of REST server
         *  @param  accountID   account id for authentication
         * 	@return				Task of JSON data in response body
         */
        protected async Task<JSONObject> getJson(string url, Func<ItemInfo> tokenCreator, long accountID,
            ApiServerVersion serverApiVersion,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            string realUrl = fullURL(url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString787() + realUrl);

            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                string urlResponse = await JSONRequest.GetAsync(realUrl, client => beforeSend(client, tokenCreator()), 30
                    , serverApiVersion, cancellationToken).ConfigureAwait(false);
                Log.Privacy(GetTypeFullName(), StringTable.GetString934() + urlResponse);
                return urlResponse;
            }, accountID, true);

            return response;
        }
        
        /// <summary>
        /// Checks only the local dictionary; unlike findAccountContext, it never calls the account
        /// lookup.
        /// </summary>
        public bool IsAuthenticated(long accountID)
        {
            lock (mLockAccountCollection)
            {
                return mAccountContexts.ContainsKey(accountID);
            }
        }

        /// <summary>
        /// Checks only the local dictionary and never calls the account provider.
        /// </summary>
        public bool IsHasUser(long userID)
        {
            lock (mLockUserCollection)
            {
                return mUserContexts.ContainsKey(userID);
            }
        }

        /**
         * 	Replace the response by an empty data set when the server reports that there is no value
         *
         * 	@param	response	response returned by server
         * 	@return				whole response or empty data set
         */
        private JSONObject handleVersionResponse(JSONObject response)
        {
            if (response == null)
            {
                return null;
            }

            string dataErrorCode = 
                    response.Has(StringTable.TypeCodeKey()) ? 
                        response.GetString(StringTable.TypeCodeKey()) : 
                        null;
            if (dataErrorCode == null)
            {
                // tryExtractData also refreshes the server time from this reply.
                JSONObject dataObject = tryExtractData(response);
                if (dataObject != null)
                {
                    dataErrorCode = 
                            dataObject.Has(StringTable.TypeCodeKey()) ? 
                                        dataObject.GetString(StringTable.TypeCodeKey()) : 
                                null;
                }
            }

            if (string.Equals(dataErrorCode, StringTable.NoValueErrorCode()))
            {
                JSONObject dataJson = new JSONObject();
                dataJson.Put(StringTable.DataKey(), new JSONObject().Put(StringTable.RowsCountKey(), 0).Put(StringTable.RowsKey(), new JSONArray()));
                if (response.Has(StringTable.CheckCodeKey()))
                {
                    dataJson.Put(StringTable.CheckCodeKey(), response.Get(StringTable.CheckCodeKey()));
                }
                return dataJson;
            }
            return response;
        }

        /// <summary>
        /// Wraps code and message into a ServiceException carrying the raw reply, then follows the
        /// same path as the exception overload.
        /// </summary>
        protected virtual async Task onError(ErrorCodes code, string message,
            long accountID = -1, long userID = -1, JSONObject serverResponse = null)
        {
            var exception = new ServiceException(code, message, serverResponse);
            await onError(exception, accountID, userID, serverResponse);
        }

        /// <summary>
        /// VERSION_NEED_TO_UPDATE always ends in a thrown APP_VERSION_INVALID after the version
        /// check, even when a handler is installed. For other codes the ids are stamped on the
        /// exception, then it is either passed to the handler and the call returns normally, or
        /// thrown when no handler exists.
        /// </summary>
        protected virtual async Task onError(ServiceException serverException,
            long accountID = -1, long userID = -1, JSONObject serverResponse = null)
        {
            if (serverException.GetExceptionCode() == ErrorCodes.VERSION_NEED_TO_UPDATE)
            {
                await ClientRegistry.GetOrRegisterMain().VerifyVersion(default(CancellationToken), null);
                throw new ServiceException(ErrorCodes.APP_VERSION_INVALID, serverException.Message, serverResponse);
            }

            // The account id goes in through SetTimestamp and the user id through SetElapsed, so
            // handlers read them back through those members.
            serverException.SetTimestamp(accountID);
            serverException.SetElapsed(userID);
            if (GetErrorHandler() != null)
            {
                Log.Debug(StringTable.ServerLogTag(), StringTable.GetString788());
                // notify
                GetErrorHandler().Invoke(serverException);
            }
            else
            {
                Log.Debug(StringTable.ServerLogTag(), StringTable.GetString789());
                throw serverException;
            }
        }

        /// <summary>
        /// Each attempt sends, parses and returns the JSON. When attempt is zero or below, it is
        /// returned without inspection. On other attempts a blocking error code becomes a
        /// NetworkException without an HTTP status. A reply that is not valid JSON throws
        /// ServiceException from toJson.
        /// </summary>
        private async Task<JSONObject> executeJson(Func<Task<string>> sendRequest)
        {
            return await retryAsync<JSONObject>(async attempt =>
            {
                string response = await sendRequest();
                JSONObject json = toJson(response);
                if (attempt <= 0 || json == null)
                {
                    return json;
                }

                // The error is searched in one place: the APP_EVENT object if present, else the
                // DATA object when DATA is an object, else the top level. Within that object the
                // first error key takes precedence over the type code.
                JSONObject errorSource = json;
                if (errorSource.Has(StringTable.AppEventKey()))
                {
                    errorSource = errorSource.GetJSONObject(StringTable.AppEventKey());
                }
                else if (errorSource.Has(StringTable.DataKey()))
                {
                    // tryExtractDataV3 is used because DATA may be an array. The "as" cast leaves
                    // the top level as the source in that case. It also updates the server time.
                    JSONObject data = tryExtractDataV3(errorSource) as JSONObject;
                    if (data != null)
                    {
                        errorSource = data;
                    }
                }

                string errorCode = string.Empty;
                if (errorSource.Has(StringTable.GetString781()))
                {
                    errorCode = errorSource.GetString(StringTable.GetString781());
                }
                else if (errorSource.Has(StringTable.TypeCodeKey()))
                {
                    errorCode = errorSource.GetString(StringTable.TypeCodeKey());
                }

                if (!errorCode.IsNullOrEmpty())
                {
                    ErrorCodes code = ApiErrorMapper.GetErrorCode(errorCode);
                    if (sBlockingErrors.Contains(code))
                    {
                        throw new NetworkException(default(HttpStatusCode?));
                    }
                }
                return json;
            });
        }

        /// <summary>
        /// The version is verified before each send, including resends. Only the top-level type
        /// code is checked. An expired token with a positive account id re-authenticates the stored
        /// credential and resends; VERSION_NEED_TO_UPDATE re-verifies and resends. Resends pass
        /// allowRecovery false, so recovery happens at most once per call.
        /// </summary>
        private async Task<JSONObject> executeJsonWithRecovery(Func<Task<string>> sendRequest, long accountID = 0, bool allowRecovery = true)
        {
            if (sendRequest == null)
            {
                throw new ArgumentNullException(StringTable.GetString790());
            }

            await ClientRegistry.GetOrRegisterMain().VerifyVersion(default(CancellationToken), null);
            JSONObject response = await executeJson(sendRequest);

            if (allowRecovery && response.Has(StringTable.TypeCodeKey()))
            {
                ErrorCodes errorCode = ApiErrorMapper.GetErrorCode(response.GetString(StringTable.TypeCodeKey()));
                if (errorCode == ErrorCodes.ERROR_TOKEN_EXPIRED)
                {
                    if (accountID > 0)
                    {
                        AccountContext accountContext = findAccountContext(accountID);
                        if (accountContext != null)
                        {
                            await ClientRegistry.GetOrRegisterMain().GetAccountStore().Authenticate(accountContext.GetCredential(), false, default(CancellationToken));
                            // The same lambda is reused, so request helpers that call tokenCreator
                            // inside it send a header built after re-authentication.
                            return await executeJsonWithRecovery(sendRequest, accountID, false);
                        }
                    }
                }
                else if (errorCode == ErrorCodes.VERSION_NEED_TO_UPDATE)
                {
                    await ClientRegistry.GetOrRegisterMain().VerifyVersion(default(CancellationToken), null);
                    return await executeJsonWithRecovery(sendRequest, accountID, false);
                }
            }
            return response;
        }

        /**
         * 	Send OPTIONS request to REST server and extract JSON data in background
         *
         * 	@param	url			relative URL of REST server
         *  @param  accountID   account id for authentication
         * 	@return				Task of JSON data in response body
         */
        protected async Task<JSONObject> optionsJson(string url, Func<ItemInfo> tokenCreator, long accountID = 0,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same flow as getJson, using the OPTIONS verb and the subclass's server API version.
            string realUrl = fullURL(url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString791() + realUrl);

            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                string urlResponse = await JSONRequest.OptionsAsync(realUrl, client => beforeSend(client, tokenCreator()), 30
                                            , GetApiServerVersion(), cancellationToken);
                Log.Privacy(GetTypeFullName(), StringTable.GetString937() + urlResponse);
                return urlResponse;
            }, accountID, true);

            return response;
        }

        /// <summary>
        /// The key combines the full PATCH URL, the body's string form and the token's Description.
        /// A different body or token Description gives a different entry, while tokens that differ
        /// only in Title share one.
        /// </summary>
        private string cachingKey(string url, JSONObject data, ItemInfo authToken)
        {
            string fullV2URL = fullURL(url + StringTable.PatchInvokeQuery());
            return string.Format(StringTable.CacheKeyTemplate(), fullV2URL, data, authToken.Description);
        }

        /// <summary>
        /// The arguments must match those given to patchJson: the relative URL before the invoke
        /// query, the same body and a token with the same Description. Otherwise the computed key
        /// misses the entry.
        /// </summary>
        protected void clearCachingEngine(string url, JSONObject data, ItemInfo authToken)
        {
            if (GetResponseCache() != null)
            {
                string key = cachingKey(url, data, authToken);
                GetResponseCache().deleteItem(key);
            }

        }

        /// <summary>
        /// The header token is created once and reused for the cache key, the send and any recovery
        /// resend. With a cache and a hit, the cached reply is returned at once and a background
        /// PUT refreshes the entry. On a miss the caller waits for the PUT and the result is
        /// stored. Without a cache the PUT is sent directly.
        /// </summary>
        protected async Task<JSONObject> patchJson(string url, JSONObject data, Func<ItemInfo> tokenCreator, long accountID = 0, int timeout = 30, CancellationToken cancellationToken = default(CancellationToken))
        {
            string v1Url = fullURL(url + StringTable.PatchInvokeQuery());
            Log.Privacy(GetTypeFullName(), StringTable.GetString792() + v1Url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString793() + data?.ToString() + StringTable.LogBodyEnd());

            ItemInfo authToken = tokenCreator();
            string key = cachingKey(url, data, authToken);
            if (GetResponseCache() != null)
            {
                if (GetResponseCache().hasItem(key))
                {
                    JSONObject cached = GetResponseCache().getItem(key);
                    // The refresh runs on the thread pool and is not awaited; its result only
                    // replaces the cache entry. Forget is given null for both of its callbacks.
                    Cyteno.Core.Extensions.TaskExtensions.Forget(Task.Run(() => cachePatchJson(v1Url, data, authToken, key, accountID, timeout, cancellationToken)), null, null);
                    Log.Debug(GetTypeFullName(), StringTable.GetString794());
                    return cached;
                }

                return await cachePatchJson(v1Url, data, authToken, key, accountID, timeout, cancellationToken);
            }

            return await sendPatchJson(v1Url, data, authToken, accountID, timeout, cancellationToken);
        }

        /// <summary>
        /// Stores a non-null reply under the key and removes the entry when the reply is null. An
        /// exception from the send propagates before either step and leaves the entry as it was.
        /// </summary>
        private async Task<JSONObject> cachePatchJson(string url, JSONObject data, ItemInfo authToken, string cacheKey, long accountID = 0, int timeout = 30, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject response = await sendPatchJson(url, data, authToken, accountID, timeout, cancellationToken);
            if (response != null)
            {
                GetResponseCache().putItem(cacheKey, response);
            }
            else
            {
                GetResponseCache().deleteItem(cacheKey);
            }
            return response;
        }

        /**
         * 	Send PATCH data as PUT request to the given absolute URL
         *
         * 	@param	url			absolute URL of REST server
         * 	@param	data		data to send
         * 	@return				Task of JSON data in response body
         */
        private async Task<JSONObject> sendPatchJson(string url, JSONObject data, ItemInfo authToken, long accountID = 0, int timeout = 30, CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                string urlResponse = await JSONRequest.PutAsync(url, data, client => beforeSend(client, authToken), timeout, GetApiServerVersion(), cancellationToken).ConfigureAwait(false);
                Log.Privacy(GetTypeFullName(), StringTable.GetString938() + urlResponse);
                return urlResponse;
            }, accountID, true);

            return handleVersionResponse(response);
        }

        /// <summary>
        /// Convenience overload that supplies the subclass's GetApiServerVersion.
        /// </summary>
        protected Task<JSONObject> postJson(string url, JSONObject data, Func<ItemInfo> tokenCreator, long accountID = 0, CancellationToken cancellationToken = default(CancellationToken))
        {
            return postJson(url, data, tokenCreator, GetApiServerVersion(), accountID, cancellationToken);
        }

        /**
         *	Send POST request to REST server and extract JSON data in background
         *
         *	@param	url			relative URL of REST server
         *	@param	data		data to POST
         */
        public async Task<JSONObject> postJson(string url, JSONObject data, Func<ItemInfo> tokenCreator, ApiServerVersion apiVersion,
                                        long accountID = 0, CancellationToken cancellationToken = default(CancellationToken))
        {
            string realUrl = fullURL(url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString795() + realUrl);
            Log.Privacy(GetTypeFullName(), StringTable.GetString796() + data + StringTable.LogBodyEnd());

            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                string urlResponse = await JSONRequest.PostAsync(realUrl, data,
                                        client => beforeSend(client, tokenCreator()), 30, apiVersion, cancellationToken).ConfigureAwait(false);
                Log.Privacy(this.GetTypeFullName(), StringTable.GetString939() + urlResponse);
                return urlResponse;
            }, accountID, true);
            return response;
        }

        /**
         * 	Send POST request to REST server and extract JSON data in background
         *
         * 	@param	url			relative URL of REST server
         * 	@param	data		data to POST
         * 	@return				Task of JSON data in response body
         */
        protected async Task<JSONObject> postJson(string url, JSONArray data, Func<ItemInfo> tokenCreator, long accountID = 0, CancellationToken cancellationToken = default(CancellationToken))
        {
            string realUrl = fullURL(url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString795() + realUrl);
            Log.Privacy(GetTypeFullName(), StringTable.GetString796() + data + StringTable.LogBodyEnd());

            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                string urlResponse = await JSONRequest.PostAsync(realUrl, data, client => beforeSend(client, tokenCreator()), 30, GetApiServerVersion(), cancellationToken).ConfigureAwait(false);
                Log.Privacy(GetTypeFullName(), StringTable.GetString939() + urlResponse);
                return urlResponse;
            }, accountID, true);
            return response;
        }

        /**
         *	Send PUT request to REST server and extract JSON data in background
         *
         *	@param	url			relative URL of REST server
         *	@param	data		data to PUT
         */
        protected async Task<JSONObject> putJson(string url, JSONObject data, Func<ItemInfo> tokenCreator,
                                        long accountID = 0, CancellationToken cancellationToken = default(CancellationToken))
        {
            string realUrl = fullURL(url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString797() + realUrl);
            Log.Privacy(GetTypeFullName(), StringTable.GetString798() + data + StringTable.LogBodyEnd());

            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                string urlResponse = await JSONRequest.PutAsync(realUrl, data, 
                                        client => beforeSend(client, tokenCreator()), 30, GetApiServerVersion(), cancellationToken).ConfigureAwait(false);
                Log.Privacy(GetTypeFullName(), StringTable.GetString940() + urlResponse);
                return urlResponse;
            }, accountID, true);
            return response;
        }

        /**
         *	Send PUT request to REST server and extract JSON data in background
         *
         *	@param	url			relative URL of REST server
         *	@param	data		data to PUT
         */
        protected async Task<JSONObject> putJson(string url, JSONObject data, Func<ItemInfo> tokenCreator, ApiServerVersion apiVersion,
                                        long accountID = 0, CancellationToken cancellationToken = default(CancellationToken))
        {
            string realUrl = fullURL(url);
            Log.Privacy(GetTypeFullName(), StringTable.GetString797() + realUrl);
            Log.Privacy(GetTypeFullName(), StringTable.GetString798() + data + StringTable.LogBodyEnd());

            JSONObject response = await executeJsonWithRecovery(async () =>
            {
                string urlResponse = await JSONRequest.PutAsync(realUrl, data,
                    client => beforeSend(client, tokenCreator()), 30, apiVersion, cancellationToken).ConfigureAwait(false);
                Log.Privacy(GetTypeFullName(), StringTable.GetString940() + urlResponse);
                return urlResponse;
            }, accountID, true);
            return response;
        }
        
        /// <summary>
        /// Removes only the account entry; user contexts for that account stay. A later
        /// findAccountContext for this id consults the account lookup again.
        /// </summary>
        public void RemoveAccountContext(long accountID)
        {
            lock (mLockAccountCollection)
            {
                if (mAccountContexts.ContainsKey(accountID))
                {
                    mAccountContexts.Remove(accountID);
                }
            }
        }

        /// <summary>
        /// Removes the user and then, if no remaining user belongs to the same account, the account
        /// too. For example, with users 1 and 2 on account 7, removing 1 keeps account 7, and
        /// removing 2 afterwards drops it. The account lock is nested inside the user lock.
        /// </summary>
        public void RemoveUserContext(long userID)
        {
            lock (mLockUserCollection)
            {
                if (mUserContexts.ContainsKey(userID))
                {
                    long accountID = ((AccountContext)mUserContexts[userID]).GetAccountId();
                    mUserContexts.Remove(userID);
                    bool hasOtherUser = mUserContexts.Values.Any(userContext => ((AccountContext)userContext).GetAccountId() == accountID);
                    if (!hasOtherUser)
                    {
                        lock (mLockAccountCollection)
                        {
                            mAccountContexts.Remove(accountID);
                        }
                    }
                }
            }
        }

        /**
         * 	Parse given string throw exception if given string is not in JSON format
         *
         * 	@param	response	string to parse
         * 	@return				JSON object of given string
         */
        protected JSONObject toJson(string response)
        {
            try
            {
                return new JSONObject(response);
            }
            catch
            {
                // wrong JSON format
                throw new ServiceException(ErrorCodes.JSON_RESPONSE_INVALID, StringTable.InvalidJsonMessage(), null);
            }
        }

        /// <summary>
        /// Throws CodedException when the account is neither stored nor found by lookup.
        /// </summary>
        protected void updateCheckCode(long accountID, string code)
        {
            findAccountContext(accountID).SetCheckCode(code);
        }

        /// <summary>
        /// Template for account-level URLs; urlDelete and urlGet with only an account id pass it
        /// through buildURL.
        /// </summary>
        protected virtual string urlAccountTemplate()
        {
            return BaseUrl;
        }

        /// <summary>
        /// Builds the account-level URL and appends the id. For a template T and id 42, the result
        /// is T, the separator, then "42".
        /// </summary>
        protected virtual string urlDelete(long accountID, long id)
        {
            return urlID(buildURL(accountID, urlAccountTemplate()), id);
        }

        /// <summary>
        /// User-level variant: uses urlTemplate and the three-argument buildURL instead of the
        /// account template.
        /// </summary>
        protected virtual string urlDelete(long accountID, long userID, long id)
        {
            return urlID(buildURL(accountID, userID, urlTemplate()), id);
        }

        protected virtual string urlGet(long accountID, long id)
        {
            return urlID(buildURL(accountID, urlAccountTemplate()), id);
        }

        protected virtual string urlGet(long accountID, long userID, long id)
        {
            return urlID(buildURL(accountID, userID, urlTemplate()), id);
        }

        /// <summary>
        /// Joins with the StringTable separator, not the UrlSeparator constant, and adds no check
        /// for a separator already at the end.
        /// </summary>
        protected virtual string urlID(string url, long id)
        {
            return url + StringTable.UrlSeparator() + id.ToString();
        }

        /// <summary>
        /// Template for user-level URLs; it defaults to the same BaseUrl as urlAccountTemplate.
        /// </summary>
        protected virtual string urlTemplate()
        {
            return BaseUrl;
        }

        /**
         * 	Convert the rows of the given JSON object to a list of models
         *
         * 	@param	jsonObject	object holding the rows and their count
         * 	@return				list of parsed models
         */
        public List<T> genericParse<T>(JSONObject jsonObject) where T : class, com.cyrodor.Access.Models.Model, new()
        {
            JSONArray jsonArray = null;
            int count = -1;
            if (jsonObject != null)
            {
                if (jsonObject.Has(StringTable.RowsKey()))
                {
                    jsonArray = jsonObject?.GetJSONArray(StringTable.RowsKey());
                }
                if (jsonObject.Has(StringTable.RowsCountKey()))
                {
                    count = System.Convert.ToInt32(jsonObject.Get(StringTable.RowsCountKey()));
                }
            }
            int arraySize = jsonArray?.Length() ?? 0;
            List<T> objectList = new List<T>();
            for (int i = 0; i < arraySize; i++)
            {
                JSONObject json = jsonArray?.GetJSONObject(i);
                T model = new T();
                model.Parse(json);
                objectList.Add(model);
            }
            if (count > 0)
            {
                objectList.Capacity = count;
            }
            return objectList;
        }
    }
}
