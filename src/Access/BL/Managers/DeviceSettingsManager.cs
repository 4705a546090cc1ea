using Polly;
using com.cyrodor.Access.Models;
using System;
using Newtonsoft.Json;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Keeps one copy of the last uploaded settings under a fixed ID, separate from regular
    /// records.
    /// </summary>
    public class DeviceSettingsManager : GenericManager<DeviceSettings>
    {
        private const long DEFAULT_ID = long.MaxValue;

        private void SaveDB(DeviceSettings settings)
        {
            // Overwrites the caller's ID so every save replaces the single stored copy.
            settings.ID = DEFAULT_ID;
            Stores.Set(settings);
        }

        private DeviceSettings GetUploadedSettings()
        {
            return Stores.Get(DEFAULT_ID);
        }

        public void ClearSavedSettings()
        {
            Stores.Delete(DEFAULT_ID);
        }

        private bool IsNewSettings(DeviceSettings settings)
        {
            DeviceSettings Uploaded = GetUploadedSettings();
            if (Uploaded == null || settings == null)
            {
                return true;
            }
            // Aligns IDs so the comparison looks only at setting values, not the storage key.
            Uploaded.ID = settings.ID;
            return !Uploaded.Equals(settings);
        }

        public DeviceSettingsManager() : base() { }

        /// <summary>
        /// Sends the settings to the server (the device-settings resource of the main portal
        /// client) unless they equal the copy uploaded last, or force is set; the sent settings
        /// become the uploaded copy. Null settings send nothing.
        /// </summary>
        public async System.Threading.Tasks.Task Upload(long accountID, long userID, DeviceSettings settings, bool force = false, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            if (settings == null || (!force && !IsNewSettings(settings)))
            {
                return;
            }

            await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetSessionService().Update(accountID, userID, settings, cancellationToken);
            SaveDB(settings);
        }
    }
}
