using System;
using System.Threading.Tasks;

namespace Cyteno.Core.Services
{
    /// <summary>
    /// ConnectivityChanged passes the new connected state. Initialize should be called before
    /// IsConnected is read.
    /// </summary>
    public interface NetworkService : IDisposable
    {
        /// <summary>
        /// Initialize the specified defaultHost.
        /// </summary>
        /// <param name="defaultHost">Default host.</param>
        void Initialize(string defaultHost);
        
        /// <summary>
        /// Observable run state changed provided by implementer
        /// </summary>
        event Action<bool> ConnectivityChanged;

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        bool IsConnected { get; }

        /// <summary>
        /// Determines if the given host reachable.
        /// </summary>
        /// <returns><c>true</c> if this instance is reachable async the specified host port msTimeout; otherwise, <c>false</c>.</returns>
        /// <param name="host">Host.</param>
        /// <param name="port">Port.</param>
        /// <param name="msTimeout">Ms timeout.</param>
        Task<bool> IsReachableAsync(string host, int port, int msTimeout);
    }
}
