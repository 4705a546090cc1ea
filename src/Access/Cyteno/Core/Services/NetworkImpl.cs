/*
 * Base for platform network services. Initialize fixes a default host, and IsReachableAsync
 * normalizes the host it is given or falls back to that default before calling the platform check.
 * Subclasses raise ConnectivityChanged through doOnConnectivityChanged. Without overrides, the
 * service reports no connection and no reachable host.
 */
using System;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;

namespace Cyteno.Core.Services
{
    public abstract class NetworkImpl : NetworkService, IDisposable
    {
        /// <summary>
        /// Used when Initialize receives a null or empty host.
        /// </summary>
        private const string DEFAULT_HOST = "cyrodor.example";
        private bool iDispose;

        protected string DefaultHost { get; private set; }

        public event Action<bool> ConnectivityChanged;

        protected virtual bool doIsConnected
        {
            get
            {
                return false;
            }
        }

        public bool IsConnected
        {
            get
            {
                return this.doIsConnected;
            }
        }

        protected NetworkImpl()
        {
            
        }

        public void Dispose()
        {
            this.doDispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the disposed flag, once. A subclass override can release platform resources.
        /// </summary>
        protected virtual void doDispose(bool disposing)
        {
            if (!iDispose)
            {
                iDispose = true;
            }
        }

        protected virtual void doInitialize() { }

        protected virtual Task<bool> doIsReachableAsync(string host, int port, int msTimeout)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Passes the new state directly to subscribers. Nothing is raised when there are none.
        /// </summary>
        protected virtual void doOnConnectivityChanged(bool isConnected)
        {
            if (ConnectivityChanged != null)
            {
                ConnectivityChanged(isConnected);
            }
        }

        /// <summary>
        /// Call this before IsReachableAsync. Until then DefaultHost is null, and an empty host is
        /// passed through as null.
        /// </summary>
        public void Initialize(string defaultHost)
        {
            if (defaultHost.IsNullOrEmpty())
            {
                this.DefaultHost = DEFAULT_HOST;
            }
            else
            {
                this.DefaultHost = normalizeHost(defaultHost);
            }

            // Runs after DefaultHost is set, so the subclass hook can read it.
            this.doInitialize();
        }

        /// <summary>
        /// Asynchronously determines whether a host is reachable.
        /// </summary>
        /// <param name="host">The hostname.</param>
        /// <param name="port">The port.</param>
        /// <param name="msTimeout">The timeout in milliseconds.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the
        /// asynchronous operation.</returns>
        public Task<bool> IsReachableAsync(string host, int port, int msTimeout)
        {
            if (host.IsNullOrEmpty())
            {
                host = this.DefaultHost;
            }
            else
            {
                host = normalizeHost(host);
            }

            return doIsReachableAsync(host, port, msTimeout);
        }

        private static string normalizeHost(string host)
        {
            try
            {
                Uri uri = new Uri(host);
                return uri.Host;
            }
            catch
            {
                return host;
            }
        }
    }
}
