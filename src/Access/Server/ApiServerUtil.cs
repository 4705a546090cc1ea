using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace com.cyrodor.Access.Server
{
    /// <summary>
    /// The access server as the popup pages call it directly (PinSetupPopupPage): a POST of a JSON
    /// body to a named API on the configured server (Server.BaseUrl), answered with the raw HTTP
    /// response for the page to read.
    /// </summary>
    public static class ApiServerUtil
    {
        private static readonly AccessServer iServer = new AccessServer();

        public static AccessServer GetServer()
        {
            return iServer;
        }
    }

    /// <summary>
    /// The APIs called through ApiServerUtil. No file gives their paths: each is the path under
    /// the server's URL.
    /// </summary>
    public static class AccessServerApi
    {
        /// <summary>
        /// Asks for a reader's OTP PIN ({"readerId": id}); the answer's body is the PIN text.
        /// </summary>
        public const string OTP_CODE_API = "otp-code";
    }

    public class AccessServer
    {
        private static readonly HttpClient iClient = new HttpClient();

        /// <summary>
        /// Posts the data as a JSON object; the result is an HttpWebResult holding the server's
        /// HttpResponseMessage, whatever its status.
        /// </summary>
        public async Task<object> PostAsync(string api, IDictionary<string, dynamic> data, CancellationToken cancellationToken = default)
        {
            var url = Server.BaseUrl() + "/" + api;
            var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            var response = await iClient.PostAsync(url, content, cancellationToken).ConfigureAwait(false);
            return new HttpWebResult(response);
        }
    }

    /// <summary>
    /// A server answer as it came over HTTP: Response is the HttpResponseMessage.
    /// </summary>
    public class HttpWebResult
    {
        public object Response { get; }

        public HttpWebResult(object response)
        {
            Response = response;
        }
    }
}
