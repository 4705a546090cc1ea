/*
 * Creates HttpClient instances whose message handler comes from a platform HttpHandler. The
 * handler is fetched from Xamarin DependencyService on first use or set explicitly, and then
 * cached in a static field. GetBytes and GetStream build a client through Create and let the
 * caller adjust it before the request. PatchAsync sends a PATCH request through any client.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Cyteno.Core.Extensions
{
    public abstract class HttpHandlerImpl : HttpHandler
    {
        public abstract HttpMessageHandler GetHandler();
        public HandleMode Mode { get; set; }
    }

    public static class Http
    {
        /// <summary>
        /// Shared by every client made through Create. It is fetched only while null, so a missing
        /// registration is looked up again on the next call.
        /// </summary>
        private static HttpHandler iHttpHandler;

        public static HttpClient Create(int timeoutSeconds = -1)
        {
            if(iHttpHandler == null)
            {
                // GlobalInstance returns the same shared instance on each lookup.
                iHttpHandler = DependencyService.Get<HttpHandler>(DependencyFetchTarget.GlobalInstance);
            }

            var client = default(HttpClient);

            // With no handler, or Mode NONE, the client uses HttpClient's default handler.
            if (iHttpHandler == null || iHttpHandler.Mode == HandleMode.NONE)
            {
                client = new HttpClient();
            }
            else
            {
                // This constructor disposes the given handler when the client is disposed. A
                // handler that GetHandler returned to more than one client would be disposed along
                // with the first one.
                client = new HttpClient(iHttpHandler.GetHandler());
            }

            // -1 keeps HttpClient's default timeout. Zero or any other negative value makes the
            // Timeout setter throw ArgumentOutOfRangeException.
            if (timeoutSeconds != -1)
            {
                client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
            }

            return client;
        }

        /// <summary>
        /// Replaces the cached handler; passing null makes the next Create query DependencyService
        /// again.
        /// </summary>
        public static void SetHttpHandler(HttpHandler httpHandler)
        {
            iHttpHandler = httpHandler;
        }

        public static async Task<byte[]> GetBytes(string url, Action<HttpClient> modifyHttpClient = null)
        {
            var data = default(byte[]);
            // The using block disposes the client only after the awaited download completes.
            using (var client = Create(-1))
            {
                if (modifyHttpClient != null)
                {
                    // The callback runs before the request, so it can set headers or a base
                    // address.
                    modifyHttpClient(client);
                }

                data = await client.GetByteArrayAsync(url);
            }
            return data;
        }

        public static Task<Stream> GetStream(string url, Action<HttpClient> modifyHttpClient = null)
        {
            var client = Create(-1);
            if (modifyHttpClient != null)
            {
                modifyHttpClient(client);
            }

            // The task is returned without being awaited, and the client stays with the caller.
            return client.GetStreamAsync(url);
        }

        public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent content)
        {
            // new Uri throws UriFormatException for a relative or malformed string.
            return PatchAsync(client, new Uri(requestUri), content);
        }

        public static Task<HttpResponseMessage> PatchAsync(this HttpClient client, Uri requestUri, HttpContent content)
        {
            // The method is built from its name string.
            var method = new HttpMethod("PATCH");
            var request = new HttpRequestMessage(method, requestUri)
            {
                Content = content
            };
            return client.SendAsync(request);
        }
    }
}
