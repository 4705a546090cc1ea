/*
 * Gives the shared device service its platform behaviour. Device details come from LogMessages.
 * File and directory requests go straight to System.IO, and exceptions thrown there pass through
 * unchanged to the caller.
 */
using System;
using System.IO;
using Messages;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace AccessUtilities
{
    public class DeviceServiceProvider : Cyteno.Core.Services.DeviceServiceImpl
    {
        protected override DeviceInfo doGetDeviceInformation()
        {
            // The screen is reported as 0 by 0, so any code that scales to the screen size gets
            // zero.
            var info = new DeviceInfoImpl()
            {
                AppVersion = LogMessages.ApplicationVersion(),
                AppBuildNumber = LogMessages.ApplicationBuild(),
                Hardware = LogMessages.DeviceHardware(),
                AppPackageName = LogMessages.ApplicationBundlePackage(),
                AppPackageType = AppPackage.Enterprise,
                UDID = LogMessages.DeviceId(),
                ScreenInformation = new ScreenInfoImpl().SetSize(new Size(0, 0)),
            };
            return info;
        }

        /// <summary>
        /// The folder argument is not read, so every DeviceFolder resolves to the same storage
        /// path.
        /// </summary>
        protected override string doPath(DeviceFolder folder)
        {
            return LogMessages.UserStorage();
        }

        protected override string doPathCombine(params string[] paths)
        {
            return System.IO.Path.Combine(paths);
        }

        protected override string doFileName(string path)
        {
            return System.IO.Path.GetFileName(path);
        }

        protected override bool doDirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// CreateDirectory also succeeds when the directory already exists, so true is returned in
        /// both cases.
        /// </summary>
        protected override bool doDirectoryCreate(string path)
        {
            Directory.CreateDirectory(path);
            return true;
        }

        protected override bool doDirectoryRemove(string path)
        {
            // The delete is recursive and removes all contents. A missing directory throws rather
            // than returning false.
            Directory.Delete(path, true);
            return true;
        }

        protected override bool doFileExists(string path)
        {
            return File.Exists(path);
        }
        protected override TimeSpan doGetUptime()
        {
            // This is the current UTC time of day, not the time since start. At 14:30 UTC it
            // yields 14:30:00, and the value falls back to zero at midnight.
            return DateTime.UtcNow.TimeOfDay;
        }
    }
}
