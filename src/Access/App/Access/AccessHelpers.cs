/*
 * Static helpers for the access feature: converting a colour to an ARGB hex string, loading
 * drawable files embedded in this assembly, finding a card format among the synced card types,
 * saving a new leashing UUID, stopping biometric listening, and a loose email-shape check.
 * ReadEmbeddedResource builds on OpenEmbeddedResource, and StopListening reads the two static
 * fields to decide whether to call the platform biometrics layer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using App.Logging;
using com.cyrodor.Access.Models;
using Resources;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace App.Access
{
    public static class AccessHelpers
    {
        /// <summary>
        /// Read by StopListening, together with isListening, to decide whether the platform
        /// listener is stopped.
        /// </summary>
        private static Task<global::Platform.BiometricResult> PendingTask;
        private static bool isListening;

        public static void LogDebug(string tag, string content)
        {
            Log.Debug(tag, content);
        }

        /// <summary>
        /// Each channel is scaled from 0–1 to 0–255 and truncated, so 0.5 becomes 127 ("7F");
        /// opaque red gives "#FFFF0000", with alpha placed first.
        /// </summary>
        public static string ToArgbHex(Color color)
        {
            var R = (int)(color.R * 255);
            var G = (int)(color.G * 255);
            var B = (int)(color.B * 255);
            var A = (int)(color.A * 255);
            return $"#{A:X2}{R:X2}{G:X2}{B:X2}";
        }

        public static Stream OpenEmbeddedResource(string filename)
        {
            // Resources are looked up in the assembly that defines AccessHelpers, so the file must
            // be embedded there under the drawable path.
            var assembly = typeof(AccessHelpers).GetTypeInfo().Assembly;
            // Trimming the trailing dot and adding it back yields
            // "com.cyrodor.wallet.sdk.lib.Resources.drawable." plus the file name.
            var path = $"{$@"com.cyrodor.wallet.sdk.lib.".Substring(0, $@"com.cyrodor.wallet.sdk.lib.".Length - 1)}.{"Resources.drawable." + filename}";
            // GetManifestResourceStream returns null when no resource has this exact,
            // case-sensitive name.
            return assembly.GetManifestResourceStream(path);
        }

        public static byte[] ReadEmbeddedResource(string filename)
        {
            var stream = OpenEmbeddedResource(filename);
            using (var ms = new MemoryStream())
            {
                // The whole resource is buffered in memory before the bytes are returned.
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static async Task<CardFormat> FindCardFormatAsync(long cardFormatId)
        {
            // Card types are searched in the order the manager returns them, and the first format
            // with a matching ID wins; null means no card type holds that ID.
            foreach (var cardType in await SyncService.GetCardTypeManager().GetAllAsync())
            {
                var cardFormat = cardType.CardFormats.Where(c => c.ID == cardFormatId).FirstOrDefault();
                if (cardFormat != null)
                {
                    return cardFormat;
                }
            }
            return null;
        }

        public static void SetLeashingUuid(string leashingUuid)
        {
            // The static string.Equals accepts nulls, so storing null over a null UUID counts as
            // no change and nothing is written.
            if (!string.Equals(Configuration.Get().LeashingUUID, leashingUuid))
            {
                // Any change to the UUID first sets the register-account flag in secure storage,
                // then stores the new value in the configuration.
                SecureStorage.SetValue(SecureStorage.GetRegisterAccountKey(), true);
                Configuration.Get().LeashingUUID = leashingUuid;
            }
        }

        public static void StopListening()
        {
            Log.Debug("stopListeningExtension", StringTable.GetString12() + isListening.ToString());
            // The platform call happens only when isListening is false and a pending biometric
            // task exists.
            if (!isListening && PendingTask != null)
            {
                global::Platform.Biometrics.stopListening();
            }
        }

        public static bool MatchesPattern(this string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }

            return Regex.IsMatch(email, @"[^ \t\n\r\f\v@]+@[^ \t\n\r\f\v@]+(\.[^ \t\n\r\f\v@]+)+", RegexOptions.Compiled);
        }
    }
}
