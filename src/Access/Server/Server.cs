using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.BL.Managers.desfire;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.cyrodor.Access.Server
{
    /// <summary>
    /// The organisation server's APIs by name (Call("wallet_v2")), on the configured ApiUrl (or
    /// ServerUrl). No file gives the paths of these calls: each goes to {url}/{api}/{call}, with
    /// the request as JSON.
    /// </summary>
    public class Server
    {
        public static Server Instance { get; } = new Server();

        public ServerApi Call(string api)
        {
            return new ServerApi(api);
        }

        internal static string BaseUrl()
        {
            var configuration = Configuration.Get();
            return (string.IsNullOrEmpty(configuration.ApiUrl) ? configuration.ServerUrl : configuration.ApiUrl)?.TrimEnd('/');
        }
    }

    /// <summary>
    /// A server answer: the data when it succeeded, else the server's error code (-1 when the
    /// call itself failed).
    /// </summary>
    public class ServerResponse<T>
    {
        public bool IsSuccess { get; set; }
        public T Data { get; set; }
        public int ErrorCode { get; set; } = -1;
    }

    public class ServerApi
    {
        /// <summary>
        /// Error code of an answer that the caller's check refuses: the data needs no update.
        /// </summary>
        public const int ERROR_NO_UPDATE = 1005;

        private const string TAG = nameof(ServerApi);
        private const string ERROR_CODE_KEY = "ERROR_CODE";

        private readonly string api;

        public ServerApi(string api)
        {
            this.api = api;
        }

        /// <summary>
        /// Posts the request and reads the answer as a DesFireData of the given type; an answer
        /// that isAccepted refuses gives ERROR_NO_UPDATE.
        /// </summary>
        public async Task<ServerResponse<DesFireData>> GetDataByMobileVersion(DesfireDataRequest request, Func<DesFireData, bool> isAccepted, Type type, CancellationToken cancellationToken = default)
        {
            var response = new ServerResponse<DesFireData>();
            var body = await post("desfire-data", JsonConvert.SerializeObject(request), cancellationToken);
            if (body == null || readErrorCode(body, response))
            {
                return response;
            }
            var data = type == typeof(BleDesFireData) ? DesFireData.fromJson<BleDesFireData>(body) : DesFireData.fromJson<DesFireData>(body);
            if (data != null && isAccepted(data))
            {
                response.IsSuccess = true;
                response.Data = data;
            }
            else
            {
                response.ErrorCode = ERROR_NO_UPDATE;
            }
            return response;
        }

        /// <summary>
        /// Posts the request and reads the answer as a list of settings for the requested user;
        /// only the settings that isAccepted keeps are returned.
        /// </summary>
        public async Task<ServerResponse<IList<WalletCredentialSetting>>> GetAllSettingWithPlayId(GetSettingRequest request, Func<WalletCredentialSetting, bool> isAccepted, CancellationToken cancellationToken = default)
        {
            var response = new ServerResponse<IList<WalletCredentialSetting>>();
            var body = await post("credential-settings", JsonConvert.SerializeObject(request), cancellationToken);
            if (body == null || readErrorCode(body, response))
            {
                return response;
            }
            var settings = JArray.Parse(body)
                .Select(item => WalletCredentialSetting.FromJson(item.ToString()))
                .Where(setting => setting != null)
                .ToList();
            settings.ForEach(setting => setting.UserId = request.UserId);
            response.Data = settings.Where(isAccepted).ToList();
            response.IsSuccess = true;
            return response;
        }

        private async Task<string> post(string call, string json, CancellationToken cancellationToken)
        {
            try
            {
                var url = Server.BaseUrl() + "/" + api + "/" + call;
                return await JSONRequest.PostAsync(url, new Cyteno.Core.JSON.JSONObject(json), cancellationToken: cancellationToken);
            }
            catch (Exception e)
            {
                Log.Exception(TAG, call, e);
                return null;
            }
        }

        /// <summary>
        /// True when the answer is an error object; its code is then kept in the response.
        /// </summary>
        private static bool readErrorCode<T>(string body, ServerResponse<T> response)
        {
            var token = JToken.Parse(body);
            if (token is JObject obj && obj[ERROR_CODE_KEY] != null)
            {
                response.ErrorCode = obj[ERROR_CODE_KEY].Value<int>();
                return true;
            }
            return false;
        }
    }

    public class ServerTime
    {
        [JsonProperty("DATE_TIME")]
        public long DateTime { get; set; }
    }
}
