using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using App.Auth;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The server client layer (App/Auth, AccountClient, Accounts and their plumbing in
    /// Cyteno.Core.Webs) against a local HttpListener on 127.0.0.1 at a free port.
    /// </summary>
    public partial class ServerClientTests : IDisposable
    {
        /// <summary>
        /// Plain HttpClient handler, as the platform supplies one on a device.
        /// </summary>
        private class DefaultHandler : HttpHandler
        {
            public HandleMode Mode { get; set; } = HandleMode.NONE;
            public HttpMessageHandler GetHandler() { return new HttpClientHandler(); }
        }

        private class Received
        {
            public string Method;
            public string Path;
            public string Body;
            public string ContentType;
            public NameValueLookup Headers;
        }

        private class NameValueLookup
        {
            private readonly System.Collections.Specialized.NameValueCollection iValues;
            public NameValueLookup(System.Collections.Specialized.NameValueCollection values) { iValues = values; }
            public string this[string name] { get { return iValues[name]; } }
        }

        private readonly HttpListener iListener = new HttpListener();
        private readonly List<Received> iReceived = new List<Received>();
        private Func<HttpListenerContext, Task> iAnswer;
        private readonly string iBase;

        public ServerClientTests()
        {
            Log.SetIgnoreLog(true);
            Http.SetHttpHandler(new DefaultHandler());
            int port = FreePort();
            iBase = "http://127.0.0.1:" + port + "/";
            iListener.Prefixes.Add(iBase);
            iListener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            iListener.Close();
        }

        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (iListener.IsListening)
            {
                HttpListenerContext context;
                try { context = await iListener.GetContextAsync(); }
                catch { return; }
                _ = Task.Run(async () =>
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    lock (iReceived)
                        iReceived.Add(new Received
                        {
                            Method = context.Request.HttpMethod,
                            Path = context.Request.Url.PathAndQuery,
                            Body = body,
                            ContentType = context.Request.ContentType,
                            Headers = new NameValueLookup(context.Request.Headers)
                        });
                    try
                    {
                        if (iAnswer != null) await iAnswer(context);
                        else await Reply(context, 200, "{}");
                    }
                    catch { }
                });
            }
        }

        private static async Task Reply(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = bytes.Length;
            await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private Received Last()
        {
            lock (iReceived) return iReceived[iReceived.Count - 1];
        }

        // ---- JSONRequest: the verbs, the hook, the body ----

        [Fact]
        public async Task GetReturnsTheBodyAndRunsTheBeforeSendHook()
        {
            iAnswer = c => Reply(c, 200, "{\"DATA\":{\"ROWS\":[]}}");

            string body = await JSONRequest.GetAsync(iBase + "users/1", client => client.DefaultRequestHeaders.Add("App-Auth-Token", "abc"), 5, ApiServerVersion.ApiV2);

            Assert.Equal("{\"DATA\":{\"ROWS\":[]}}", body);
            Assert.Equal("GET", Last().Method);
            Assert.Equal("/users/1", Last().Path);
            Assert.Equal("abc", Last().Headers["App-Auth-Token"]);
        }

        [Fact]
        public async Task PostPutAndOptionsSendTheirVerbAndJsonBody()
        {
            await JSONRequest.PostAsync(iBase + "a", new JSONObject().Put("NAME", "x"), null, 5);
            Assert.Equal("POST", Last().Method);
            Assert.Equal("{\"NAME\":\"x\"}", Last().Body);
            Assert.StartsWith("application/json", Last().ContentType);

            await JSONRequest.PutAsync(iBase + "b?invoke=PATCH", new JSONObject().Put("START", 0), null, 5);
            Assert.Equal("PUT", Last().Method);
            Assert.Equal("/b?invoke=PATCH", Last().Path);

            await JSONRequest.OptionsAsync(iBase + "c", null, 5);
            Assert.Equal("OPTIONS", Last().Method);

            await JSONRequest.DeleteAsync(iBase + "d", null, 5);
            Assert.Equal("DELETE", Last().Method);
        }

        // ---- JSONRequest: the time-out and the error statuses ----

        [Fact]
        public async Task AnAnswerSlowerThanTheTimeOutThrowsTimeoutException()
        {
            iAnswer = async c => { await Task.Delay(3000); await Reply(c, 200, "{}"); };

            await Assert.ThrowsAsync<TimeoutException>(() => JSONRequest.GetAsync(iBase + "slow", null, 1));
        }

        [Fact]
        public async Task CancellingByTheCallerIsNotReportedAsATimeOut()
        {
            iAnswer = async c => { await Task.Delay(3000); await Reply(c, 200, "{}"); };
            var cancel = new CancellationTokenSource(200);

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => JSONRequest.GetAsync(iBase + "slow", null, 30, ApiServerVersion.ApiV1, cancel.Token));
        }

        [Theory]
        [InlineData(404)]
        [InlineData(405)]
        [InlineData(501)]
        public async Task AMissingEndpointThrowsUnsupportApiException(int status)
        {
            iAnswer = c => Reply(c, status, "");

            var e = await Assert.ThrowsAsync<UnsupportApiException>(() => JSONRequest.GetAsync(iBase + "v3/organization/otp", null, 5));
            Assert.Equal((HttpStatusCode)status, e.StatusCode);
        }

        [Fact]
        public async Task AServerFailureThrowsNetworkExceptionWithItsStatus()
        {
            iAnswer = c => Reply(c, 503, "down");

            var e = await Assert.ThrowsAsync<NetworkException>(() => JSONRequest.PostAsync(iBase + "a", new JSONObject(), null, 5));
            Assert.Equal(HttpStatusCode.ServiceUnavailable, e.StatusCode);
        }

        [Fact]
        public async Task AClientErrorStatusStillHandsBackTheErrorEnvelope()
        {
            iAnswer = c => Reply(c, 400, "{\"TYPE_CODE_V2\":\"ACCOUNT_BLOCKED\"}");

            string body = await JSONRequest.GetAsync(iBase + "a", null, 5);

            Assert.Equal("{\"TYPE_CODE_V2\":\"ACCOUNT_BLOCKED\"}", body);
        }

        [Fact]
        public async Task NoServerAtTheAddressThrowsNetworkExceptionWithoutStatus()
        {
            string nobody = "http://127.0.0.1:" + FreePort() + "/";

            var e = await Assert.ThrowsAsync<NetworkException>(() => JSONRequest.GetAsync(nobody, null, 5));
            Assert.Null(e.StatusCode);
        }

        // ---- HTTPConnector: the resource API's requests ----

        [Fact]
        public async Task HttpConnectorGivesNullForAnEmptyAnswer()
        {
            iAnswer = c => Reply(c, 200, "");

            Assert.Null(await HTTPConnector.doGet(null, iBase + "accounts/7/token", 5));
        }

        // ---- the throttle that keeps a credential setting from being sent twice ----

        [Fact]
        public void TheSameSettingTimeIsLetThroughOnceUntilItChangesOrIsCleared()
        {
            long key = 9001;
            var modified = new DateTime(2026, 1, 2, 3, 4, 5);

            Assert.True(RequestThrottle.isOk(key, modified));
            Assert.False(RequestThrottle.isOk(key, modified));
            Assert.True(RequestThrottle.isOk(key, modified.AddSeconds(1)));

            RequestThrottle.update(key, modified, false);
            Assert.True(RequestThrottle.isOk(key, modified));
        }

        // ---- the older server API (Draritia ServerAPI) ----

        private class OlderApi : Draritia.Core.Services.ServerAPI
        {
            public static JSONArray Array(Func<string> request) => ParseArray(request);
            public static void SetPassword(string password) => Password = password;
        }

        [Fact]
        public void AfterAWrongPasswordTheNewPasswordSendsTheNextRequest()
        {
            Assert.Equal(0, OlderApi.Array(() => "{\"error\":\"wrong password\"}").Length());

            OlderApi.SetPassword("new secret");
            int sent = 0;
            var list = OlderApi.Array(() => { sent++; return "{\"chk-code\":\"1234\",\"data\":[7]}"; });

            Assert.Equal(1, sent);
            Assert.Equal(1, list.Length());
        }
    }
}
