/*
 * Extension methods that classify an AppPackage value, map it to a display name, and build a
 * build-number string for a device. On Android, a build number that starts with one of the ABI
 * codes in AndroidABI has that code removed and the matching ABI name appended after a dash.
 */
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Cyteno.Core.Extensions
{
    public static class AppPackageExtension
    {
        /// <summary>
        /// Lookup used by GetAppPackageName; the indexer throws KeyNotFoundException for any
        /// AppPackage value not listed here.
        /// </summary>
        private static readonly IDictionary<AppPackage, string> AppPackageNameMapping = new Dictionary<AppPackage, string>
        {
            { AppPackage.Wallet_Admin, "Cyrodor Administrator" },
            { AppPackage.Pelririo_Admin, "Cyrodor Pelririo Administrator"},
            { AppPackage.Wallet, "Cyrodor Wallet"},
            { AppPackage.Wallet_Swdk, "Cyrodor SWDK" },
            { AppPackage.PelririoMobile, "Cyrodor Pelririo Mobile" }
        };

        public static bool IsAdminOrPelririoAdminApp(this AppPackage appPackage)
        {
            return appPackage == AppPackage.Wallet_Admin ||
                appPackage == AppPackage.Pelririo_Admin;
        }

        public static bool IsAdminApp(this AppPackage appPackage)
        {
            return appPackage == AppPackage.Wallet_Admin;
        }

        public static string GetAppPackageName(this AppPackage appPackage)
        {
            return AppPackageNameMapping[appPackage];
        }

        public static bool IsWalletApp(this AppPackage appPackage)
        {
            return appPackage == AppPackage.Wallet;
        }

        /// <summary>
        /// Keys are build-number prefixes. They start with different digits, so at most one key can
        /// match a given build number.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> AndroidABI = new Dictionary<string, string>
        {
            {"400", "arm64-v8a"},
            {"300", "x86" },
            {"200", "armeabi-v7a" }
        };

        public static string GetAppBuildNumber(this DeviceInfo deviceInfo)
        {
            var appBuildNumber = deviceInfo.AppBuildNumber;

            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                // When nothing matches, FirstOrDefault on key/value pairs yields a default pair
                // whose Key is null, which the check below skips.
                var filter = AndroidABI
                    .Where(item => appBuildNumber.StartsWith(item.Key, System.StringComparison.CurrentCulture))
                    .FirstOrDefault();


                if(!string.IsNullOrEmpty(filter.Key))
                {
                    // Example: "4001234" matches "400", becomes "1234", then "1234-arm64-v8a";
                    // other platforms get the build number unchanged.
                    appBuildNumber = appBuildNumber.Remove(0, filter.Key.Length);
                    appBuildNumber = appBuildNumber + "-" + filter.Value;
                }
            }

            return appBuildNumber;
        }
    }
}
