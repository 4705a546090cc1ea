using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.JSON;

namespace Cyteno.Core.Webs
{
    /// <summary>
    /// Sends a request with the given headers and returns the response body as JSON, or null when
    /// the body is empty. A relative URL is joined to the base URL set by SetBaseUrl. Status codes
    /// are handled as in JSONRequest.
    /// </summary>
    public static class HTTPConnector
    {
        private const string Separator = "/";
        private static readonly HttpMethod PatchMethod = new HttpMethod("PATCH");
        private static readonly HttpMethod OptionsMethod = new HttpMethod("OPTIONS");
        private static Func<string> iBaseUrl;

        public static void SetBaseUrl(Func<string> baseUrl)
        {
            iBaseUrl = baseUrl;
        }

        /// <summary>
        /// Awaits a token request made with the API key and hands on its answer.
        /// </summary>
        public static async Task<JSONObject> auth(Task<JSONObject> tokenRequest, string apiKey)
        {
            return await tokenRequest.ConfigureAwait(false);
        }

        public static Task<JSONObject> doGet(IReadOnlyDictionary<string, string> headers, string url, CancellationToken cancellationToken)
        {
            return send(HttpMethod.Get, headers, url, null, 30, cancellationToken);
        }

        public static Task<JSONObject> doGet(IReadOnlyDictionary<string, string> headers, string url, int timeout = 30, CancellationToken cancellationToken = default(CancellationToken))
        {
            return send(HttpMethod.Get, headers, url, null, timeout, cancellationToken);
        }

        public static Task<JSONObject> doPost(IReadOnlyDictionary<string, string> headers, string url, JSONObject data, Action<HttpClient> beforeSend = null, int timeout = 30, CancellationToken cancellationToken = default(CancellationToken))
        {
            return send(HttpMethod.Post, headers, url, data?.ToString(), timeout, cancellationToken, beforeSend);
        }

        public static Task<JSONObject> doPost(IReadOnlyDictionary<string, string> headers, string url, JSONArray data, Action<HttpClient> beforeSend = null, int timeout = 30, CancellationToken cancellationToken = default(CancellationToken))
        {
            return send(HttpMethod.Post, headers, url, data?.ToString(), timeout, cancellationToken, beforeSend);
        }

        public static Task<JSONObject> doPatch(IReadOnlyDictionary<string, string> headers, string url, JSONObject data, int timeout = 30, CancellationToken cancellationToken = default(CancellationToken))
        {
            return send(PatchMethod, headers, url, data?.ToString(), timeout, cancellationToken);
        }

        public static Task<JSONObject> doDelete(IReadOnlyDictionary<string, string> headers, string url, CancellationToken cancellationToken = default(CancellationToken))
        {
            return send(HttpMethod.Delete, headers, url, null, 30, cancellationToken);
        }

        public static Task<JSONObject> doOptions(IReadOnlyDictionary<string, string> headers, string url, CancellationToken cancellationToken = default(CancellationToken))
        {
            return send(OptionsMethod, headers, url, null, 30, cancellationToken);
        }

        private static string absoluteUrl(string url)
        {
            if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                return url;
            }
            string baseUrl = iBaseUrl?.Invoke() ?? string.Empty;
            if (baseUrl.EndsWith(Separator) || url.StartsWith(Separator))
            {
                return baseUrl + url;
            }
            return baseUrl + Separator + url;
        }

        private static async Task<JSONObject> send(HttpMethod method, IReadOnlyDictionary<string, string> headers, string url, string body,
            int timeout, CancellationToken cancellationToken, Action<HttpClient> beforeSend = null)
        {
            string response = await JSONRequest.SendAsync(method, absoluteUrl(url), body, client =>
            {
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        if (header.Value != null)
                        {
                            client.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                }
                beforeSend?.Invoke(client);
            }, timeout, cancellationToken).ConfigureAwait(false);
            return string.IsNullOrWhiteSpace(response) ? null : new JSONObject(response);
        }
    }
}
