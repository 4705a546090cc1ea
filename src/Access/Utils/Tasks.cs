using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Utils
{
    /// <summary>
    /// Keeps what a portal handed out in the configuration.
    /// </summary>
    public static class Tasks
    {
        /// <summary>
        /// The portal's server address becomes the API address and its beacon UUID the beacon
        /// UUID; values the portal left out change nothing.
        /// </summary>
        public static Task<Tuple<PortalSettings, ErrorCodes>> PersistPortalSettings(PortalSettings settings)
        {
            var configuration = Configuration.Get();
            if (!string.IsNullOrEmpty(settings.Server))
            {
                configuration.ApiUrl = settings.Server;
            }
            if (!string.IsNullOrEmpty(settings.BeaconUUID))
            {
                configuration.BeaconUUID = settings.BeaconUUID;
            }
            return Task.FromResult(Tuple.Create(settings, ErrorCodes.ERROR_OK));
        }
    }
}
