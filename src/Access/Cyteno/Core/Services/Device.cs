/*
 * Static entry point to the platform device service: file and directory operations, path helpers,
 * uptime, clock format, power-mode tracking and device information. Every member forwards to one
 * DeviceService object. That object is fetched from the Xamarin.Forms DependencyService on first
 * use and cached, or it is injected beforehand with SetDeviceService. The two events attach
 * handlers directly to that service's events, so the service must be resolvable before anyone
 * subscribes. When the registered service derives from DeviceServiceImpl, any overload without a
 * DeviceFolder resolves the name against that class's DefaultFolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cyteno.Core;
using Xamarin.Forms;

namespace Cyteno.Core.Services
{
    public static class Device
    {
        //--------------------------------------------------------------------------------------------------------------
        // Define
        //--------------------------------------------------------------------------------------------------------------
        public const string NOTIFICATION_TOKEN = "not-available"; // Notification Token
        /// <summary>
        /// Holds the same text as NOTIFICATION_TOKEN. Nothing in this class reads either constant.
        /// </summary>
        public const string PHONE = "not-available";             // Phone number
        /// <summary>
        /// The two lock objects serialize adding and removing handlers, one lock per event. They do
        /// not guard resolving the service instance.
        /// </summary>
        private static readonly object bluetoothLock = new object();
        private static readonly object powerModeLock = new object();

        //--------------------------------------------------------------------------------------------------------------
        //  EVENT
        //--------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Bluetooth state change event handle
        /// </summary>
        public static event EventHandler BluetoothStateChanged
        {
            add
            {
                // Reading Service here resolves the platform service. Subscribing before the
                // platform Init has registered a DeviceService therefore throws the exception from
                // the Service getter.
                lock (bluetoothLock)
                {
                    Service.BluetoothStateChanged += value;
                }
            }

            remove
            {
                lock (bluetoothLock)
                {
                    Service.BluetoothStateChanged -= value;
                }
            }
        }

        /// <summary>
        /// Power mode change event handle
        /// </summary>
        public static event EventHandler PowerModeChanged
        {
            add
            {
                lock (powerModeLock)
                {
                    Service.PowerModeChanged += value;
                }
            }

            remove
            {
                lock (powerModeLock)
                {
                    Service.PowerModeChanged -= value;
                }
            }
        }
        
        /// <summary>
        /// Device Infomation Properties
        /// </summary>
        public static DeviceInfo Info { get { return Service.DeviceInformation; } }
        
        //--------------------------------------------------------------------------------------------------------------
        // Member variables
        //--------------------------------------------------------------------------------------------------------------
        static DeviceService ServiceInstance = null;

        //--------------------------------------------------------------------------------------------------------------
        // Methods
        //--------------------------------------------------------------------------------------------------------------
        private static DeviceService Service
        {
            get 
            {
                // The getter has no lock, so two threads that both see null can each call
                // DependencyService.Get. The later assignment is the one that stays.
                if (ServiceInstance == null)
                {
                    // Get returns null when no DeviceService implementation is registered, which
                    // the check below turns into an exception.
                    ServiceInstance = DependencyService.Get<DeviceService>();

                    if (ServiceInstance == null)
                    {
                        // Fails fast with a setup message, so no caller ever receives a null
                        // service.
                        throw new Exception("Must call Cyteno.Core.(Platform).Assembly.Init() before using this service ...");
                    }
                }                

                return ServiceInstance;
            }
        }
        /// <summary>
        /// Replaces the cached service, which bypasses DependencyService entirely, for example to
        /// inject a test double. Passing null makes the next call resolve through DependencyService
        /// again.
        /// </summary>
        public static void SetDeviceService(DeviceService deviceService)
        {
            ServiceInstance = deviceService;
        }

        /// <summary>
        /// With no folder given, DeviceServiceImpl resolves the name against its DefaultFolder,
        /// which is MyDocuments unless a subclass overrides it.
        /// </summary>
        public static bool DirectoryCreate(string name) { return Service.DirectoryCreate(name); }

        public static bool DirectoryCreate(string name, DeviceFolder folder)
        {
            return Service.DirectoryCreate(name, folder);
        }

        public static bool DirectoryExists(string name)
        {
            return Service.DirectoryExists(name);
        }

        public static bool DirectoryExists(string name, DeviceFolder folder)
        {
            return Service.DirectoryExists(name, folder);
        }

        public static bool DirectoryRemove(string name)
        {
            return Service.DirectoryRemove(name);
        }

        public static bool DirectoryRemove(string name, DeviceFolder folder)
        {
            return Service.DirectoryRemove(name, folder);
        }

        public static bool FileAppend(string name, IList<string> content)
        {
            return Service.FileAppend(name, content);
        }

        public static bool FileAppend(string name, IList<string> content, DeviceFolder folder)
        {
            return Service.FileAppend(name, content, folder);
        }

        public static bool FileAppend(string name, string content)
        {
            return Service.FileAppend(name, content);
        }

        public static bool FileAppend(string name, string content, DeviceFolder folder)
        {
            return Service.FileAppend(name, content, folder);
        }

        /// <summary>
        /// allowOverride decides whether an existing destination file may be replaced. Both paths
        /// are relative to the service's default folder.
        /// </summary>
        public static void FileCopy(string src, string dest, bool allowOverride)
        {
            Service.FileCopy(src, dest, allowOverride);
        }

        /// <summary>
        /// The source and destination may sit under different base folders. DeviceServiceImpl turns
        /// each into an absolute path before copying.
        /// </summary>
        public static void FileCopy(string src, DeviceFolder srcFolder, string dest, DeviceFolder destFolder, bool allowOverride)
        {
            Service.FileCopy(src, srcFolder, dest, destFolder, allowOverride);
        }

        public static bool FileDelete(string name)
        {
            return Service.FileDelete(name);
        }

        public static bool FileDelete(string name, DeviceFolder folder)
        {
            return Service.FileDelete(name, folder);
        }

        public static bool FileExists(string name)
        {
            return Service.FileExists(name);
        }

        public static bool FileExists(string name, DeviceFolder folder)
        {
            return Service.FileExists(name, folder);
        }

        public static void FileMove(string src, string dest)
        {
            Service.FileMove(src, dest);
        }

        public static void FileMove(string src, DeviceFolder srcFolder, string dest, DeviceFolder destFolder)
        {
            Service.FileMove(src, srcFolder, dest, destFolder);
        }

        public static string FileRead(string name)
        {
            return Service.FileRead(name);
        }

        public static string FileRead(string name, DeviceFolder folder)
        {
            return Service.FileRead(name, folder);
        }

        /// <summary>
        /// Returns the reader exactly as the service opened it. This facade neither reads from it
        /// nor closes it.
        /// </summary>
        public static StreamReader FileReader(string name)
        {
            return Service.FileReader(name);
        }

        public static StreamReader FileReader(string name, DeviceFolder folder)
        {
            return Service.FileReader(name, folder);
        }
        public static byte[] FileReadBytes(string name)
        {
            return Service.FileReadBytes(name);
        }

        public static byte[] FileReadBytes(string name, DeviceFolder folder)
        {
            return Service.FileReadBytes(name, folder);
        }

        public static IList<string> FileReadToList(string name)
        {
            return Service.FileReadToList(name);
        }

        public static IList<string> FileReadToList(string name, DeviceFolder folder)
        {
            return Service.FileReadToList(name, folder);
        }

        public static bool FileWrite(string name, IList<string> content)
        {
            return Service.FileWrite(name, content);
        }

        public static bool FileWrite(string name, IList<string> content, DeviceFolder folder)
        {
            return Service.FileWrite(name, content, folder);
        }

        public static bool FileWrite(string name, string content)
        {
            return Service.FileWrite(name, content);
        }

        public static bool FileWrite(string name, string content, DeviceFolder folder)
        {
            return Service.FileWrite(name, content, folder);
        }

        public static bool FileWrite(string name, byte[] content)
        {
            return Service.FileWrite(name, content);
        }

        public static bool FileWrite(string name, byte[] content, DeviceFolder folder)
        {
            return Service.FileWrite(name, content, folder);
        }

        public static TimeSpan GetUptime()
        {
            return Service.GetUptime();
        }

        public static bool IsFormat24h()
        {
            return Service.IsFormat24h();
        }

        /// <summary>
        /// In DeviceServiceImpl, DeviceFolder.None yields an empty string instead of a platform
        /// path.
        /// </summary>
        public static string Path(DeviceFolder folder)
        {
            return Service.Path(folder);
        }

        /// <summary>
        /// In DeviceServiceImpl, an empty base path returns relativePath unchanged. Otherwise the
        /// base path and relativePath are combined, for example MyDocuments plus "logs/a.txt".
        /// </summary>
        public static string Path(DeviceFolder folder, string relativePath)
        {
            return Service.Path(folder, relativePath);
        }

        /// <summary>
        /// Passes every segment, in order, to the platform combine implementation.
        /// </summary>
        public static string PathCombine(params string[] paths)
        {
            return Service.PathCombine(paths);
        }

        public static string FileName(string path) {
            return Service.FileName(path);
        }

        /// <summary>
        /// Returns the MIME type the service derives from the file name.
        /// </summary>
        public static string MineType(string filename)
        {
            return Service.MineType(filename);
        }

        /// <summary>
        /// Starts the tracking power mode for a device
        /// </summary>
        /// <returns>True when the service start successfully</returns>
        public static bool StartTrackingPowerMode()
        {
            // After a successful start, changes are reported through the PowerModeChanged event
            // above. DeviceServiceImpl returns false unless a subclass overrides the tracking
            // hook.
            return Service.StartTrackingPowerMode();
        }

        /// <summary>
        /// Stops the tracking power mode for a device
        /// </summary>
        public static void StopTrackingPowerMode()
        {
            Service.StopTrackingPowerMode();
        }

        /// <summary>
        /// Get current process and thread ID
        /// </summary>
        /// <returns>Process and thread ID</returns>
        public static int ThreadId()
        {
            // DeviceServiceImpl returns -1 unless a subclass supplies a real id.
            return Service.ThreadId();
        }

        /// <summary>
        /// Forwards to the service's own check of the image file at filePath.
        /// </summary>
        public static bool ValidImage(string filePath)
        {
            return Service.ValidImage(filePath);
        }
    }
}
