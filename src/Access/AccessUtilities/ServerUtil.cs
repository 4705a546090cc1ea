using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Server;

namespace AccessUtilities
{
    /// <summary>
    /// Server calls shared by the DESFire data caches.
    /// </summary>
    public static class ServerUtil
    {
        /// <summary>
        /// The server clock (Java ticks), read through the reader client; not a success when the
        /// server did not answer. The clock is the same for every user.
        /// </summary>
        public static async Task<ServerResponse<ServerTime>> fetchCurrentTime(long userId, CancellationToken cancellationToken = default)
        {
            var time = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetPreferences().RetrieveServerTime(cancellationToken);
            return new ServerResponse<ServerTime>
            {
                IsSuccess = time != -1,
                Data = new ServerTime { DateTime = time }
            };
        }
    }
}
