using com.cyrodor.Access.Models;
using Platform;

namespace code
{
    /// <summary>
    /// The server settings ConnectivityChecker probes; no other file gives their values.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// The value of the "Server" header by which the organisation's server is recognised.
        /// </summary>
        public const string AccessServerHeaderName = "CyrodorAccess";

        /// <summary>
        /// The server address the user entered; null while none is set.
        /// </summary>
        public static string CurrentServerUrl
        {
            get
            {
                var serverUrl = Configuration.Get().ServerUrl;
                return string.IsNullOrEmpty(serverUrl) ? null : serverUrl;
            }
        }

        public static EnvironmentId CurrentEnvironment { get; set; } = EnvironmentId.v1_Production;
    }
}
