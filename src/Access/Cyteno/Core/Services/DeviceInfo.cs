/*
 * Describes the running device and app: identifiers, OS, hardware, locale, memory, screen and
 * Xamarin.Forms platform. AppPackageType, AppPackageName and NotificationToken are the only
 * settable members, so they can be assigned after the object exists. Every other value is
 * read-only to callers.
 */
using Xamarin.Forms;

namespace Cyteno.Core.Services
{
    public interface DeviceInfo
    {
        AppPackage AppPackageType { get; set; }
        string AppBuildNumber { get; }
        string AppVersion { get; }
        string AppPackageName { get; set; }
        string BluetoothMac { get; }
        string DeviceName { get; }
        string Hardware { get; }
        string Locale { get; }
        string NetworkMac { get; }
        long MemoryAvailable { get; }
        string NotificationToken { get; set; }
        string OS { get; }
        string OSName { get; }
        string OSVersion { get; }
        string PhoneNumber { get; }
        ScreenInfo ScreenInformation { get; }
        string UDID { get; }
        string Model { get; }
        TargetPlatform Platform { get; }
        bool IsLowEndDevice { get; }
    }
}
