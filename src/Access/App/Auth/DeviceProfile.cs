using Cyteno.Core.Services;

namespace App.Auth
{
    /// <summary>
    /// The device facts that the clients send, read from the platform's DeviceInfo.
    /// </summary>
    public class DeviceProfile
    {
        private readonly DeviceInfo iInfo;

        public DeviceProfile(DeviceInfo info)
        {
            iInfo = info;
        }

        public AppPackage GetAppPackage()
        {
            return iInfo.AppPackageType;
        }

        public AppPackage GetAppPackageType()
        {
            return iInfo.AppPackageType;
        }

        public void SetAppPackageType(AppPackage value)
        {
            iInfo.AppPackageType = value;
        }

        public string GetAppPackageName()
        {
            return iInfo.AppPackageName;
        }

        public string GetBluetoothMac()
        {
            return iInfo.BluetoothMac;
        }

        public string GetBuildVersion()
        {
            return iInfo.AppVersion;
        }

        public string GetDeviceId()
        {
            return iInfo.UDID;
        }

        public string GetDeviceInfo()
        {
            return iInfo.Model;
        }

        public string GetDeviceName()
        {
            return iInfo.DeviceName;
        }

        public string GetHardware()
        {
            return iInfo.Hardware;
        }

        public long GetMemoryAvailable()
        {
            return iInfo.MemoryAvailable;
        }

        public string GetOperatingSystem()
        {
            return iInfo.OSName;
        }

        public string GetOsVersion()
        {
            return iInfo.OSVersion;
        }

        public string GetWifiMac()
        {
            return iInfo.NetworkMac;
        }
    }
}
