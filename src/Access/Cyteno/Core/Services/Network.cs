/*
 * Static facade over the platform NetworkService, resolved lazily from DependencyService under a
 * double-checked lock. Connectivity events, the connection flag, initialization and reachability
 * checks all forward to that one instance.
 */
using System;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Cyteno.Core.Services
{
    public static class Network
    {
        private static readonly object networkServiceLock = new object();
        private static NetworkService iService;
        
        /// <summary>
        /// Handlers attach directly to the service's event, with no lock of their own.
        /// </summary>
        public static event Action<bool> ConnectivityChanged
        {
            add
            {
                Service.ConnectivityChanged += value;
            }

            remove
            {
                Service.ConnectivityChanged -= value;
            }
        }

        public static bool IsConnected { get { return Service.IsConnected; } }

        /// <summary>
        /// Returns null without throwing when no NetworkService is registered.
        /// </summary>
        private static NetworkService Service
        {
            get
            {
                if (iService == null)
                {
                    lock (networkServiceLock)
                    {
                        if (iService == null)
                        {
                            iService = DependencyService.Get<NetworkService>();
                        }
                    }
                }

                return iService;
            }
        }

        public static void Initialize(string defaultHost)
        {
            Service.Initialize(defaultHost);
        }

        /// <summary>
        /// Port 80 and 5000 ms are the defaults. NetworkImpl replaces a null or empty host with its
        /// default host.
        /// </summary>
        public static Task<bool> IsReachableAsync(string host, int port = 80, int msTimeout = 5000)
        {
            return Service.IsReachableAsync(host, port, msTimeout);
        }
    }
}
