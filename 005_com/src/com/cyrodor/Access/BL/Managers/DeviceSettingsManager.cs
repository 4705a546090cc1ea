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

    }
}
