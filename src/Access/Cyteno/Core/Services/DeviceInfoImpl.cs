/*
 * Mutable device and app description that a platform layer fills in and exposes as DeviceInfo. A
 * static table maps package names to AppPackage values.
 */
namespace Cyteno.Core.Services
{
    public class DeviceInfoImpl : DeviceInfo
    {
        /// <summary>
        /// Keys are matched exactly and case-sensitively. Two package names map to
        /// AppPackage.Wallet.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, AppPackage> AppPackages { get; } = new System.Collections.Generic.Dictionary<string, AppPackage>() {
            { "com.cyrodor.wallet.admin", AppPackage.Wallet_Admin },
            { "com.cyrodor.pelririo.admin", AppPackage.Pelririo_Admin },
            { "com.cyrodor.zallerix", AppPackage.Wallet },
            { "com.cyrodor.access", AppPackage.Wallet },
        };

        /// <summary>
        /// A null or empty name gives Wallet, and a name missing from the table gives Wallet_Swdk.
        /// For example, "com.cyrodor.access" gives Wallet, while "com.other.app" gives Wallet_Swdk.
        /// </summary>
        public static AppPackage GetAppPackage(string packageName) { 
            if (string.IsNullOrEmpty(packageName))
            {
                return AppPackage.Wallet;
            }
            if (!AppPackages.ContainsKey(packageName))
            {
                return AppPackage.Wallet_Swdk;
            }
            return AppPackages[packageName];
        }

        public AppPackage AppPackageType { get; set; }

        public string AppBuildNumber { get; set; }

        public string AppVersion { get; set; }

        public string AppPackageName { get; set; }

        public string BluetoothMac { get; set; }

        public string DeviceName { get; set; }

        public string Hardware { get; set; }

        public string Locale { get; set; }

        public string NetworkMac { get; set; }

        public long MemoryAvailable { get; set; }

        public string NotificationToken { get; set; }

        /// <summary>
        /// Built on every read, for example OSName "Android" and OSVersion "10" give "Android 10".
        /// A null part becomes empty text, so only the space separator remains around the other
        /// part.
        /// </summary>
        public string OS { get { return this.OSName + " " + this.OSVersion; } }

        public string OSName { get; set; }

        public string OSVersion { get; set; }

        public string PhoneNumber { get; set; }

        public ScreenInfo ScreenInformation { get; set; }

        public string UDID { get; set; }

        public string Model { get; set; }

        public Xamarin.Forms.TargetPlatform Platform { get; set; }

        public bool IsLowEndDevice { get; set; }
    }
}
