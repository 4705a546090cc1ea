using System.Threading;
using System.Threading.Tasks;
using App.Auth;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Utils
{
    /// <summary>
    /// The server API as UtilsHelper reaches it: the portal settings come from the app's main
    /// PortalClient, and the root address is the one the settings point the app at.
    /// </summary>
    public class FSBServerApi
    {
        private static FSBServerApi instance;

        public static FSBServerApi GetInstance()
        {
            return instance ?? (instance = new FSBServerApi());
        }

        public FSBServerApi SettingApi()
        {
            return this;
        }

        /// <summary>
        /// An empty host asks the root server; null when the portal cannot be reached.
        /// </summary>
        public Task<PortalSettings> SettingsGetPortalSettingsAsync(string host, CancellationToken cancellationToken = default)
        {
            return ClientRegistry.GetOrRegisterMain()
                .RetrievePortalSettings(string.IsNullOrEmpty(host) ? GetRootServerApiUrl() : host, cancellationToken);
        }

        /// <summary>
        /// The API address the server handed out, else the server address the user entered.
        /// </summary>
        public string GetRootServerApiUrl()
        {
            var configuration = Configuration.Get();
            return string.IsNullOrEmpty(configuration.ApiUrl) ? configuration.ServerUrl : configuration.ApiUrl;
        }
    }
}
