using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace AccessControl {
    /// <summary>
    /// Uploads this device's settings for the active user (the pages call it when the settings
    /// may have changed).
    /// </summary>
    public class DeviceSettingsService {
        /// <summary>
        /// The generated settings of this device go to the server for the active user's account
        /// (DeviceSettingsManager.Upload); nothing without an active user.
        /// </summary>
        public async Task UploadDeviceSettings(bool force = false, CancellationToken cancellationToken = default(CancellationToken)) {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            if (user == null) return;

            await ManagerRegistry.DeviceSettings.Upload(user.AccountID, user.ID, Configuration.Get().GeneratedConfigurationModel, force, cancellationToken);
        }
    }
}
