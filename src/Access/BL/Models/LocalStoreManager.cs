using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace com.cyrodor.Access.BL.Models
{
    /// <summary>
    /// Keeps copies of cloud content in the app's own folder, so that it can be used offline.
    /// </summary>
    public static class LocalStoreManager
    {
        private static readonly HttpClient sHttpClient = new HttpClient();

        /// <summary>
        /// Downloads the firmware file from its URL into the app's folder, under the file name of
        /// the URL, and returns the local path. A firmware without a URL gives null.
        /// </summary>
        public static async Task<string> MigrateCloudContent(com.cyrodor.Access.Models.Firmware firmware)
        {
            if (firmware == null || string.IsNullOrEmpty(firmware.URL))
            {
                return null;
            }
            var name = Path.GetFileName(new Uri(firmware.URL).LocalPath);
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
            var content = await sHttpClient.GetByteArrayAsync(firmware.URL);
            File.WriteAllBytes(path, content);
            return path;
        }
    }
}
