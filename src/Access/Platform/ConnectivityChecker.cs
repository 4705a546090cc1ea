/*
 * Answers whether the device can reach the network by sending HTTP probes to a few URLs and
 * caching the answer for a short window. CheckInternetAlive goes through CachedCheckAsync, which
 * returns the cached flag while it is fresh and otherwise runs ProbeAsync. A connectivity event
 * handler writes the same cached flag. All state is static and shared by every caller.
 * CheckInternet makes no request and reports true.
 */
using Plugin.Connectivity;
using Polly;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using System.Net;
using Messages;

namespace Platform
{
    public static class ConnectivityChecker
    {
        private const string Tag = "NetworkUtils";
        private const int ProbeTimeoutMilliseconds = 5000;
        private const int ConnectivityCheckDelaySeconds = 20;
        private static bool isChecking = false;
        private static SemaphoreSlim checkLock = new SemaphoreSlim(1, 1);
        private static object pendingCheck = null;
        /// <summary>
        /// Null until the first probe or connectivity event; both CachedCheckAsync and
        /// OnConnectivityChanged write it.
        /// </summary>
        private static bool? onlineCache = null;
        /// <summary>
        /// Time of the last probe that found a connection. MinValue makes the first call's age far
        /// exceed the window, so that call probes.
        /// </summary>
        private static DateTime lastConnectivityCheck = DateTime.MinValue;

        public static DateTime LastConnectivityCheck
        {
            get { return lastConnectivityCheck; }
            set { lastConnectivityCheck = value; }
        }

        /// <summary>
        /// Detaching before attaching leaves this class with one subscription of the handler.
        /// </summary>
        static ConnectivityChecker()
        {
            CrossConnectivity.Current.ConnectivityChanged -= OnConnectivityChanged;
            CrossConnectivity.Current.ConnectivityChanged += OnConnectivityChanged;
        }

        private static void OnConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            Log.Debug(LogMessages.@as(), string.Format(LogMessages.aT(), e.IsConnected));
            // Overwrites the cached flag directly, so within the freshness window an event changes
            // what CachedCheckAsync returns without a new probe.
            onlineCache = e.IsConnected;
        }

        [Obsolete(@"Don't try to check internet any more, the api request will throw error itself if the server is not available")]
        public static Task<bool> CheckInternet(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Completes at once with true and sends no request.
            return Task.FromResult<bool>(result: true);
        }

        /// <summary>
        /// Compares the cached result with true, so any non-true value reads as offline.
        /// </summary>
        [Obsolete(@"Only try internet for firebase/access report, the api request will throw error itself if the server is not available")]
        public static async Task<bool> CheckInternetAlive(CancellationToken cancellationToken = default(CancellationToken)) => await CachedCheckAsync(cancellationToken) == true;

        private static async Task<bool?> CachedCheckAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            var now = DateTime.UtcNow;
            var diff = now.Subtract(LastConnectivityCheck);

            // Serves the cache only if it is set and the last successful probe is under 20 seconds
            // old. For example, a success at 0 s means a call at 15 s returns the cache, while a
            // call at 25 s probes again.
            if (diff.TotalSeconds < ConnectivityCheckDelaySeconds && onlineCache != null)
            {
                return onlineCache;
            }
            onlineCache = await ProbeAsync(cancellationToken);
            // Only a successful probe restarts the window. While offline, each call after the
            // window has expired probes again instead of reusing false.
            if (onlineCache == true)
            {
                LastConnectivityCheck = DateTime.UtcNow;
            }
            return onlineCache;
        }

        private static void ResetPendingCheck()
        {
            isChecking = false;
            pendingCheck = null;
        }

        /// <summary>
        /// Tries the URLs in insertion order and stops at the first one that leaves isConnected
        /// true. Each entry's value is the flag that isConnected takes when that URL answers as
        /// expected.
        /// </summary>
        private static async Task<bool> ProbeAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                var isConnected = false;
                var client = new HttpClient();
                var urls = new Dictionary<string, bool>();
                urls.Add("http://clients3.google.com/generate_204", false);
                urls.Add("https://clients3.google.com/generate_204", false);
                // The server entry is added only when a server URL is set, and its flag is true.
                if (code.Settings.CurrentServerUrl != null)
                {
                    var v2 = code.Settings.CurrentEnvironment;
                    var uri = new Uri(code.Settings.CurrentServerUrl) + "test";
                    switch (v2)
                    {
                        case EnvironmentId.v1_Demo:
                            uri = "http://192.168.0.3:8080/";
                            break;
                    }
                    urls.Add(uri, true);
                }
                foreach (var item in urls)
                {
                    try
                    {
                        var uri = item.Key;
                        var isService = item.Value;
                        var expectedResult = isService;

                        // The Polly timeout cuts each request off after 10 seconds. A timeout or
                        // request failure lands in the catches below, and the loop moves on to the
                        // next URL.
                        await Policy
                            .TimeoutAsync(TimeSpan.FromSeconds(10))
                            .ExecuteAsync(async (token) =>
                            {
                                using (var result = await client.GetAsync(uri, token))
                                {
                                    try
                                    {
                                        if (result.Headers != null)
                                        {
                                            // Looks for the configured access server name among
                                            // the values of the Server response header.
                                            var server = result.Headers.FirstOrDefault(xt => xt.Key == "Server").Value;
                                            if (server != null && server.Any(x => x == code.Settings.AccessServerHeaderName))
                                            {
                                                Log.Debug(Log.Tag(), "Server is found: [" + uri + "] [" + string.Join(",", result.Headers.Select(xt => $"<{xt.Key}> {String.Join("-", xt.Value)}")) + "] [" + result.StatusCode + "]");
                                                isConnected = expectedResult;
                                            }
                                        }

                                        // Of the listed URLs, only the plain http probe starts
                                        // with this prefix, so a 204 counts only for that one.
                                        if (item.Key.StartsWith("http://clients"))
                                        {
                                            var isNe204 = result.StatusCode == HttpStatusCode.NoContent;
                                            if (isNe204 == true)
                                            {
                                                isConnected = expectedResult;
                                            }
                                        }
                                        return isConnected;
                                    }
                                    catch (Exception exc)
                                    {
                                        Log.Error(Log.Tag(), "Error on check alive: " + exc.ToErrorData());
                                        return false;
                                    }
                                }
                            }, cancellationToken);
                        // Leaves the loop as soon as one URL has set the flag true; the remaining
                        // URLs are not requested.
                        if (isConnected)
                        {
                            break;
                        }
                    }
                    catch (HttpRequestException e)
                    {
                        // A failed URL resets the flag so an earlier result is not carried
                        // forward, and the loop continues.
                        Log.Error(Log.Tag(), e.ToErrorData());
                        isConnected = false;
                    }
                    catch (Exception e)
                    {
                        Log.Error(Log.Tag(), e.ToErrorData());
                        isConnected = false;
                    }
                }
                // Reflects the last URL tried, or true from the entry that ended the loop early.
                return isConnected;
            }
            catch (TaskCanceledException)
            {
                return false;
            }
            catch (Exception e)
            {
                // Any failure outside the per-URL handling is logged and reported as offline.
                Log.Error(Tag, "Exception on checking internet: " + e.ToErrorData());
                return false;
            }
        }
    }
}
