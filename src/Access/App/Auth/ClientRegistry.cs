using com.cyrodor.Access.Models;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;

namespace App.Auth
{
    /// <summary>
    /// Holds the app's main PortalClient. The first GetOrRegisterMain creates it for this device
    /// when none was registered. Its base URL is read from the settings on every request: the API
    /// address the server handed out, else the server address the user entered.
    /// </summary>
    public static class ClientRegistry
    {
        private static readonly object sLock = new object();
        private static PortalClient sMain;

        public static PortalClient GetOrRegisterMain()
        {
            lock (sLock)
            {
                if (sMain == null)
                {
                    Cyteno.Core.Services.DeviceInfo info = Device.Info;
                    RegisterMain(new PortalClient(GetServerUrl, new DeviceProfile(info), info.NotificationToken, info.AppVersion, string.Empty));
                }
                return sMain;
            }
        }

        public static void RegisterMain(PortalClient main)
        {
            lock (sLock)
            {
                sMain = main;
                HTTPConnector.SetBaseUrl(main?.GetUrlProvider());
            }
        }

        private static string GetServerUrl()
        {
            Configuration configuration = Configuration.Get();
            return string.IsNullOrEmpty(configuration.ApiUrl) ? configuration.ServerUrl : configuration.ApiUrl;
        }
    }
}
