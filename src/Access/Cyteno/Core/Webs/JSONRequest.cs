using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace Cyteno.Core.Webs
{
    /// <summary>
    /// Sends one request with a JSON body (or none) and returns the response body as text. Each
    /// call uses a new client from Http.Create, so headers that beforeSend adds to it apply to
    /// that request only. The time-out is in seconds. An answer of 404, 405 or 501 throws
    /// UnsupportApiException, an answer of 500 or above or no answer at all throws
    /// NetworkException, and a time-out throws TimeoutException; any other answer, error statuses
    /// included, returns its body so that the caller can read the error code in it. The paths
    /// carry the API generation themselves, so the server version is not sent.
    /// </summary>
    public static class JSONRequest
    {
        private const string JsonMediaType = "application/json";
        private static readonly HttpMethod OptionsMethod = new HttpMethod("OPTIONS");

        public static Task<string> GetAsync(string url, Action<HttpClient> beforeSend = null, int timeout = 30,
            ApiServerVersion serverVersion = default(ApiServerVersion), CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync(HttpMethod.Get, url, null, beforeSend, timeout, cancellationToken);
        }

        public static Task<string> PostAsync(string url, JSONObject data, Action<HttpClient> beforeSend = null, int timeout = 30,
            ApiServerVersion serverVersion = default(ApiServerVersion), CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync(HttpMethod.Post, url, data?.ToString(), beforeSend, timeout, cancellationToken);
        }

        public static Task<string> PostAsync(string url, JSONArray data, Action<HttpClient> beforeSend = null, int timeout = 30,
            ApiServerVersion serverVersion = default(ApiServerVersion), CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync(HttpMethod.Post, url, data?.ToString(), beforeSend, timeout, cancellationToken);
        }

        public static Task<string> PutAsync(string url, JSONObject data, Action<HttpClient> beforeSend = null, int timeout = 30,
            ApiServerVersion serverVersion = default(ApiServerVersion), CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync(HttpMethod.Put, url, data?.ToString(), beforeSend, timeout, cancellationToken);
        }

        public static Task<string> DeleteAsync(string url, Action<HttpClient> beforeSend = null, int timeout = 30,
            ApiServerVersion serverVersion = default(ApiServerVersion), CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync(HttpMethod.Delete, url, null, beforeSend, timeout, cancellationToken);
        }

        public static Task<string> OptionsAsync(string url, Action<HttpClient> beforeSend = null, int timeout = 30,
            ApiServerVersion serverVersion = default(ApiServerVersion), CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync(OptionsMethod, url, null, beforeSend, timeout, cancellationToken);
        }

        /// <summary>
        /// Blocking GET for callers outside async code.
        /// </summary>
        public static string Get(string url, Action<HttpClient> beforeSend = null, int timeout = 30)
        {
            return Task.Run(() => GetAsync(url, beforeSend, timeout)).GetAwaiter().GetResult();
        }

        internal static async Task<string> SendAsync(HttpMethod method, string url, string body, Action<HttpClient> beforeSend,
            int timeout, CancellationToken cancellationToken)
        {
            using (var client = Http.Create(timeout))
            {
                beforeSend?.Invoke(client);
                using (var request = new HttpRequestMessage(method, url))
                {
                    if (body != null)
                    {
                        request.Content = new StringContent(body, Encoding.UTF8, JsonMediaType);
                    }

                    HttpResponseMessage response;
                    try
                    {
                        response = await client.SendAsync(request, cancellationToken).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException e) when (!cancellationToken.IsCancellationRequested)
                    {
                        throw new TimeoutException(method + " " + url + " timed out after " + timeout + "s", e);
                    }
                    catch (HttpRequestException e)
                    {
                        throw new NetworkException(null, e);
                    }

                    using (response)
                    {
                        var status = response.StatusCode;
                        if (status == HttpStatusCode.NotFound || status == HttpStatusCode.MethodNotAllowed || status == HttpStatusCode.NotImplemented)
                        {
                            throw new UnsupportApiException(status, url);
                        }
                        if ((int)status >= 500)
                        {
                            throw new NetworkException(status);
                        }
                        return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
