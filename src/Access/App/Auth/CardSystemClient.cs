/*
 * Client for the portal's card-system endpoints, built on ApiResource<CardSystem>. Each public
 * method builds a URL or a JSON request body and gets a token, either from getHeaderToken or from
 * getToken. It then calls the base postJson, getJson or patch. It unwraps the reply with getData,
 * extractData or extractDataV3 and parses the result into model objects. Encryption and decryption
 * both go through Generate, the manufacture calls build GET URLs from urlGet, and the list calls
 * send a default filter of start 0 and limit 500.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.Models;
using System.Threading.Tasks;
using System.Linq;
using System.Threading;
using Accounts;

namespace App.Auth
{
    public class CardSystemClient : ApiResource<CardSystem>
    {
        /// <summary>
        /// Log tag used by ListByCompany and List.
        /// </summary>
        private const string TAG = "[com.cyrodor.Access.Server.Resources.CardSystemResouce]";
        protected const string ServicePath = "card-system";
        /// <summary>
        /// Base path for LoadCardTemplates, which appends its query string to it.
        /// </summary>
        const string SELF_ENROLL_API = "v3/system-visual-template/search";
        const string VISUAL_TEMPLATE_API = "v3/visualTemplate/preview/canvas";

        public CardSystemClient(PortalClient endPoint) : base(endPoint)
        {
        }

        /// <summary>
        /// Both overloads build the base URL, then replace card_system_system_key with
        /// card_system_sys_keys, so every URL built through them carries the rewritten segment.
        /// List calls base.buildURL directly so it can substitute the v3 key instead.
        /// </summary>
        protected override string buildURL(long accountID, string template) => base.buildURL(accountID, template).Replace(ApiKeys.card_system_system_key, ApiKeys.card_system_sys_keys);
        protected override string buildURL(long accountID, long userID, string template) => base.buildURL(accountID, userID, template).Replace(ApiKeys.card_system_system_key, ApiKeys.card_system_sys_keys);

        /// <summary>
        /// Posts the card id and serial and turns the unwrapped reply into a SelfEnrollmentContext.
        /// A null reply, or one without the selfenrollable key, yields SelfEnrollable false.
        /// </summary>
        public async Task<SelfEnrollmentContext> CheckSelfEnroll(long accountID, long userID, long id, string serial, CancellationToken cancellationToken = default(CancellationToken))
        {
            SelfEnrollmentContext result = new SelfEnrollmentContext();
            string url = ApiConfigurationProvider.CheckSelfEnroll();
            JSONObject requestObject = new JSONObject();
            requestObject.Put(ApiKeys.id, id);
            requestObject.Put(ApiKeys.serial, serial);
            JSONObject jsonObject = await postJson(url, requestObject, () => { return getHeaderToken(accountID, userID, ApiKeys.cardsystemselfenroll, ApiKeys.ACCESS, null); }, accountID, cancellationToken);

            jsonObject = getData(jsonObject);

            if (jsonObject != null)
            {
                // The key's presence alone decides enrollability, and its string value is kept as
                // AesKey. company_id is read as text; Convert.ToInt64 gives 0 for a null string
                // and throws FormatException for non-numeric text.
                if (jsonObject.Has(ApiKeys.selfenrollable))
                {
                    result.SelfEnrollable = true;
                    result.AesKey = jsonObject.GetString(ApiKeys.selfenrollable);
                    result.CompanyId = Convert.ToInt64(jsonObject.GetString(ApiKeys.company_id));
                }
                else
                {
                    result.SelfEnrollable = false;
                    // A missing contact_user object or username falls back to an empty string, so
                    // ContactUser is never null on this path.
                    result.ContactUser = jsonObject.GetJSONObject(ApiKeys.contact_user, null)?.GetString(ApiKeys.username) ?? string.Empty;
                }
            }
            else
            {
                result.SelfEnrollable = false;
                result.ContactUser = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the unwrapped reply has the matched key; the key's value is not
        /// inspected. It uses the same cardsystemselfenroll token scope as CheckSelfEnroll.
        /// </summary>
        public async Task<bool> CheckWiegand(long accountID, long userID, long id, string wiegand, CancellationToken cancellationToken = default(CancellationToken))
        {
            string url = ApiConfigurationProvider.CheckWiegand();
            var result = false;

            JSONObject requestObject = new JSONObject();
            requestObject.Put(ApiKeys.id, id);
            requestObject.Put(ApiKeys.wiegand, wiegand);

            JSONObject rs = await postJson(url, requestObject, () => { return getHeaderToken(accountID, userID, ApiKeys.cardsystemselfenroll, ApiKeys.ACCESS, null); }, accountID, cancellationToken).ConfigureAwait(false);
            rs = getData(rs);

            if (rs != null && rs.Has(ApiKeys.matched))
                result = true;

            return result;
        }

        /// <summary>
        /// Shared body of Encrypt and Decrypt. With isEncrypt true, the request gains the
        /// established flag, goes to the ENCRYPT URL instead of GENERATE, and encrypt_data is read
        /// back instead of decrypt_data.
        /// </summary>
        async Task<string> Generate(long accountID, long userID, long cardSystemKey, string command, string data, bool isEncrypt, bool established = false)
        {
            string url = ApiConfigurationProvider.GENERATE();
            JSONObject request = new JSONObject();
            request.Put(ApiKeys.command, command);
            request.Put(ApiKeys.data, data);

            if (isEncrypt)
            {
                request.Put(ApiKeys.established, established);
                url = ApiConfigurationProvider.ENCRYPT();
            }

            // get the token
            var token = await getToken(accountID, userID, ApiKeys.ACCESS, url);

            var json = await postJson(url, request, () => token, accountID);
            var result = await extractData(json, accountID, userID);
            return result.GetString(isEncrypt ? ApiKeys.encrypt_data : ApiKeys.decrypt_data);
        }

        public Task<string> Decrypt(long accountID, long userID, long cardSystemKey, string command, string data)
        {
            return Generate(accountID, userID, cardSystemKey, command, data, false);
        }

        public Task<string> Encrypt(long accountID, long userID, long cardSystemKey, string command, string data, bool established)
        {
            return Generate(accountID, userID, cardSystemKey, command, data, true, established);
        }

        /// <summary>
        /// Builds a GET URL from urlGet plus the manufacture list key, appends the optional parts
        /// in a fixed order (command, serial, txpower, doorName, pelririoKey, encryptData), then
        /// fetches the reply and parses it into a SerialParser.
        /// </summary>
        public async Task<SerialParser> GenerateManufacture(long accountID, long userID, long cardSystemKey, string command = "-1", string txpower = "-1", string doorName = "-1", string serial = "-1", string pelririoKey = "-1", bool isRead = false, string encryptData = "-1")
        {
            var url = urlGet(accountID, userID, cardSystemKey);
            url += ApiKeys.equal + EndPointKeys.MANUFLIST;

            // Each optional part is skipped when its value equals ApiKeys.NotGiven, so callers pass that
            // value to leave a part out of the URL. The defaults of "-1" are appended unless they
            // match ApiKeys.NotGiven.
            if (command != ApiKeys.NotGiven)
            {
                // When reading, the command goes in as a query parameter ("&" + command key +
                // equal); otherwise it follows ApiKeys.dot, making it part of the path segment.
                var separateSymbol = isRead ? "&" + ApiKeys.card_system_generate_command + ApiKeys.equal : ApiKeys.dot;
                url = url + separateSymbol + command;
            }
            if (serial != ApiKeys.NotGiven)
                url = url + ApiKeys.card_system_generate_serial + serial;
            if (txpower != ApiKeys.NotGiven)
                url = url + ApiKeys.card_system_generate_txpower + txpower;
            if (doorName != ApiKeys.NotGiven)
                url = url + ApiKeys.card_system_generate_doorname + doorName;
            if (pelririoKey != ApiKeys.NotGiven)
                url = url + "&pelririoKey=" + pelririoKey;
            if (encryptData != ApiKeys.NotGiven)
                url = url + "&encryptData=" + encryptData;

            // The token is fetched only after the URL is complete, because getToken receives the
            // full URL.
            var token = await getToken(accountID, userID, ApiKeys.TOKEN, url);
            var json = await getJson(url, () => token, accountID);
            var jceData = await extractData(json, accountID, userID);
            Log.Debug("[PELRIRIO]", "GenerateMainfacture step 1:" + jceData?.ToString());
            SerialParser parser = new SerialParser();
            parser.Parse(jceData);
            return parser;
        }

        /// <summary>
        /// Appends the binary-data path to urlGet's URL and returns the reply's binary_data string.
        /// A cardSystemKey of -1 is passed through to urlGet when none is given.
        /// </summary>
        public async Task<string> GenerateManufactureV2(long accountID, long userID, long cardSystemKey = -1)
        {
            var url = urlGet(accountID, userID, cardSystemKey);
            url += "/pelririo_generate_binary_data";

            var token = await getToken(accountID, userID, ApiKeys.TOKEN, url);
            var json = await getJson(url, () => token, accountID);
            var jceData = await extractData(json, accountID, userID);
            return jceData.GetString("binary_data");
        }

        /// <summary>
        /// Filters by building system and asks for the first 500 entries ordered by id with the
        /// default order.
        /// </summary>
        public Task<IList<CardSystem>> ListByBuildingSystemID(long accountID, long userID, long buildingSystemID)
        {
            var query = new JSONObject();
            query.Put(ApiKeys.buildingSystemID, buildingSystemID);
            return doList(accountID, userID, fillDefaultFilter(query, ApiKeys.id, ApiKeys.default_order, 0, 500));
        }

        /// <summary>
        /// Same paging as ListByBuildingSystemID, but filtered by company and cancellable.
        /// </summary>
        public Task<IList<CardSystem>> ListByCompany(long accountID, long userID, long companyID, CancellationToken cancellationToken = default(CancellationToken))
        {
            Log.Debug(CardSystemClient.TAG, "ListByCompany [companyID]:");
            JSONObject query = new JSONObject();
            query.Put(ApiKeys.company_id, companyID);

            return doList(accountID, userID, fillDefaultFilter(query, ApiKeys.id, ApiKeys.default_order, 0, 500),
                    cancellationToken);
        }

        /// <summary>
        /// Uses the v3 system key instead of the one the buildURL overrides insert, and sends the
        /// default filter through patch with no order field.
        /// </summary>
        public Task<IList<CardSystem>> List(long accountId, long userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            Log.Debug(TAG, "list with V3 api");
            string url = base.buildURL(accountId, urlTemplate())
                .Replace(ApiKeys.card_system_system_key,
                        ApiKeys.card_system_sys_keys_v3);

            return patch(accountId, url, fillDefaultFilter(new JSONObject(), null, ApiKeys.default_order, 0, 500), userId, cancellationToken);
        }

        /// <summary>
        /// Builds the query by hand. With buildingSystemKey 7 and the other defaults it gives
        /// "v3/system-visual-template/search?buildingSystemKey=7&amp;start=0&amp;limit=0&amp;order=DESC&amp;orderBy=PRIORITY".
        /// A null orderBy leaves a trailing "&amp;".
        /// </summary>
        public async Task<IList<com.cyrodor.Access.Models.VisualTemplate>> LoadCardTemplates(long accountId, long activeUserId, long buildingSystemKey, int start = 0, int limit = 0, string order = "DESC", string orderBy = "PRIORITY", CancellationToken cancellationToken = default(CancellationToken))
        {
            StringBuilder stb = new StringBuilder(SELF_ENROLL_API).Append("?");
            stb.Append("buildingSystemKey").Append("=").Append(buildingSystemKey).Append("&");
            stb.Append("start").Append("=").Append(start).Append("&");
            stb.Append("limit").Append("=").Append(limit).Append("&");
            stb.Append("order").Append("=").Append(order).Append("&");
            if (orderBy != null)
            {
                stb.Append("orderBy").Append("=").Append(orderBy);
            }
            var url = stb.ToString();
            var jo_cs_access_token = await getToken(accountId, activeUserId, ApiKeys.TOKEN, url);
            
            var cs_ashx_output = await getJson(url, () => jo_cs_access_token, accountId, cancellationToken);
            
            // The loop assumes extractDataV3 returns a JSONObject that holds a content array; each
            // array element becomes one VisualTemplate, in array order.
            var jsonObject = await extractDataV3(cs_ashx_output, accountId, activeUserId, true) as JSONObject;
            var jsonArray = jsonObject.GetJSONArray("content", null);
            var length = jsonArray.Length();
            var list = new List<com.cyrodor.Access.Models.VisualTemplate>();
            for (int i = 0; i < length; i++)
            {
                var cardTemplate = new com.cyrodor.Access.Models.VisualTemplate();
                var item = jsonArray.GetJSONObject(i); ;
                cardTemplate.Parse(item);
                list.Add(cardTemplate);
            }
           
            return list;
        }

        public async Task<IList<VisualTemplatePreview>> FetchVisualTemplateThumbnail(VirtualTemplatePreviewInfo info, User user, CancellationToken cancellationToken)
        {
            // The header token is computed once, before the request, and the lambda only returns
            // the stored value.
            var accessTokenHeader = getHeaderToken(user.AccountID, user.ID, ApiKeys.VISUAL_TEMPLATE_PREVIEW, ApiKeys.ACCESS, null);

            var ashxResult = await postJson(ApiConfigurationProvider.VISUAL_TEMPLATE_PREVIEW(), info.ToJson(), () => accessTokenHeader, Cyteno.Core.Webs.ApiServerVersion.ApiV3, user.AccountID, cancellationToken);

            // The data array is read straight from the raw reply, without extractData. A missing
            // array gives a length of 0, so the method returns an empty list.
            var arrResult = ashxResult.GetJSONArray(ApiKeys.data, null);
            var arrLength = arrResult?.Length() ?? 0;
            var previewItem = new List<VisualTemplatePreview>();
            for (int i = 0; i < arrLength; i++)
            {
                var data = arrResult.GetJSONObject(i);
                var preview = new VisualTemplatePreview();
                preview.Parse(data);
                previewItem.Add(preview);
            }

            return previewItem;
        }

        public async Task<CardSystem> FetchCardSystemById(User user, long cardSystemKey, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Builds the path UrlSeparator + card_system_sys_keys + UrlSeparator + key. For key 42
            // this is the separator, the sys-keys segment, the separator again, then "42".
            var queryBuilder = new StringBuilder(UrlSeparator).Append(ApiKeys.card_system_sys_keys)
                .Append(UrlSeparator).Append(cardSystemKey);

            // The token uses the user's account and ID, while 0L is the account argument passed to
            // getJson. The request targets ApiV3 and the reply is unwrapped with extractDataV3.
            var jsonObject = await getJson(queryBuilder.ToString(), () => getHeaderToken(user.AccountID, user.ID, ApiKeys.card_system_sys_keys, ApiKeys.TOKEN, null), 0L, Cyteno.Core.Webs.ApiServerVersion.ApiV3, cancellationToken);
            var rawData = await extractDataV3(jsonObject, user.AccountID, user.ID, true) as JSONObject;
            var document = new CardSystem();

            document.Parse(rawData);
            return document;
        }
    }
}
