// Stand-in for Android.OS, Android.Manifest, Android.Provider, Android.Bluetooth and Android.Webkit's MimeTypeMap
// (Mono.Android): the build this stand-in implements, this machine's storage, clock and settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Android.Content;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        SV2 = 32,
        Tiramisu = 33,
    }

    /// <summary>The build as this stand-in has it: the API level it implements; nothing names a device.</summary>
    public static class Build
    {
        public const string Unknown = "unknown";
        public static string Model => Unknown;
        public static string Manufacturer => Unknown;
        public static string Brand => Unknown;
        public static string Device => Unknown;
        public static string Product => Unknown;
        public static string Hardware => Unknown;
        public static string Fingerprint => Unknown;

        public static class VERSION_CODES
        {
            public const int M = 23;
            public const int N = 24;
            public const int O = 26;
            public const int P = 28;
            public const int Q = 29;
            public const int R = 30;
            public const int S = 31;
            public const int Tiramisu = 33;
        }

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
            public static string Release => "13";
        }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle b) { PutAll(b); }
        public int Size() => values.Count;
        public bool IsEmpty => values.Count == 0;
        public void PutString(string key, string value) => values[key] = value;
        public void PutBoolean(string key, bool value) => values[key] = value;
        public void PutInt(string key, int value) => values[key] = value;
        public void PutLong(string key, long value) => values[key] = value;
        public void PutParcelable(string key, IParcelable value) => values[key] = value;
        public void PutParcelableArray(string key, IParcelable[] value) => values[key] = value;
        public void PutAll(Bundle bundle) { foreach (var pair in bundle.values) values[pair.Key] = pair.Value; }
        public void Remove(string key) => values.Remove(key);
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public bool GetBoolean(string key) => values.TryGetValue(key, out var v) && v is bool b && b;
        public int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public long GetLong(string key) => values.TryGetValue(key, out var v) && v is long l ? l : 0L;
        public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? (v == null ? null : new Java.Lang.String(v.ToString())) : null;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public ICollection<string> KeySet() => values.Keys;
    }

    /// <summary>This machine has no vibrator: the service is there and nothing vibrates.</summary>
    public class Vibrator : Java.Lang.Object
    {
        internal Vibrator() { }
        public bool HasVibrator => false;
        public void Vibrate(long milliseconds) { }
        public void Cancel() { }
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    /// <summary>Space on the file system that holds path.</summary>
    public class StatFs : Java.Lang.Object
    {
        const long BlockSize = 4096;
        readonly DriveInfo drive;

        public StatFs(string path)
        {
            drive = new DriveInfo(System.IO.Path.GetFullPath(path));
        }

        public long BlockSizeLong => BlockSize;
        public long AvailableBlocksLong => drive.AvailableFreeSpace / BlockSize;
        public long BlockCountLong => drive.TotalSize / BlockSize;
    }

    public static class Environment
    {
        /// <summary>The app's data folder on this machine.</summary>
        public static Java.IO.File DataDirectory => new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create));
    }

    public static class SystemClock
    {
        /// <summary>Milliseconds since this machine started.</summary>
        public static long UptimeMillis() => System.Environment.TickCount64;
        public static long ElapsedRealtime() => System.Environment.TickCount64;
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessBackgroundLocation = "android.permission.ACCESS_BACKGROUND_LOCATION";
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AddVoicemail = "com.android.voicemail.permission.ADD_VOICEMAIL";
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string BluetoothAdmin = "android.permission.BLUETOOTH_ADMIN";
            public const string BluetoothAdvertise = "android.permission.BLUETOOTH_ADVERTISE";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
            public const string CallPhone = "android.permission.CALL_PHONE";
            public const string Camera = "android.permission.CAMERA";
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
            public const string ProcessOutgoingCalls = "android.permission.PROCESS_OUTGOING_CALLS";
            public const string ReadCallLog = "android.permission.READ_CALL_LOG";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string UseSip = "android.permission.USE_SIP";
            public const string WriteCallLog = "android.permission.WRITE_CALL_LOG";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.OS
{
    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        /// <summary>Ends the process with that id; for this process's own id, this process.</summary>
        public static void KillProcess(int pid)
        {
            if (pid == System.Environment.ProcessId) System.Environment.Exit(0);
            try { System.Diagnostics.Process.GetProcessById(pid).Kill(); } catch (ArgumentException) { }
        }
    }
}

namespace Android.Provider
{
    /// <summary>The settings store: nothing has been stored in it here, so each name reads as null.</summary>
    public static class Settings
    {
        public const string ActionManageUnknownAppSources = "android.settings.MANAGE_UNKNOWN_APP_SOURCES";
        public const string ActionNfcSettings = "android.settings.NFC_SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

        public static class Global
        {
            public static string GetString(ContentResolver resolver, string name) => null;
        }

        public static class Secure
        {
            public static string GetString(ContentResolver resolver, string name) => null;
        }

        public static class System
        {
            /// <summary>The default notification sound (content://settings/system/notification_sound).</summary>
            public static readonly Android.Net.Uri DefaultNotificationUri = Android.Net.Uri.Parse("content://settings/system/notification_sound");

            public static string GetString(ContentResolver resolver, string name) => null;
        }
    }
}

namespace Android.Bluetooth
{
    public class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
        public const string ExtraState = "android.bluetooth.adapter.extra.STATE";

        BluetoothAdapter() { }

        static readonly BluetoothAdapter phone = new BluetoothAdapter();

        /// <summary>The phone's Bluetooth adapter: it is on, named as this machine, with a fixed address.</summary>
        public static BluetoothAdapter DefaultAdapter => phone;

        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";
        public const int StateOff = 10;
        public const int StateTurningOn = 11;
        public const int StateOn = 12;
        public const int StateTurningOff = 13;

        public string Name => global::System.Environment.MachineName;
        public string Address => "02:00:00:00:00:01";
        public bool IsEnabled => true;
    }
}

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        static readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            ["png"] = "image/png", ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["gif"] = "image/gif",
            ["bmp"] = "image/bmp", ["webp"] = "image/webp", ["svg"] = "image/svg+xml", ["pdf"] = "application/pdf",
            ["txt"] = "text/plain", ["htm"] = "text/html", ["html"] = "text/html", ["csv"] = "text/comma-separated-values",
            ["xml"] = "text/xml", ["json"] = "application/json", ["zip"] = "application/zip", ["mp3"] = "audio/mpeg",
            ["wav"] = "audio/x-wav", ["mp4"] = "video/mp4", ["apk"] = "application/vnd.android.package-archive",
            ["bin"] = "application/octet-stream",
        };

        MimeTypeMap() { }

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        /// <summary>The extension of the file a URL names, without query or fragment; empty when the name holds other than URL-safe characters.</summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return "";
            var end = url.IndexOfAny(new[] { '#', '?' });
            if (end >= 0) url = url.Substring(0, end);
            var fileName = url.Substring(url.LastIndexOf('/') + 1);
            if (fileName.Length == 0 || !Regex.IsMatch(fileName, @"^[a-zA-Z_0-9.\-()%]+$")) return "";
            var dot = fileName.LastIndexOf('.');
            return dot >= 0 ? fileName.Substring(dot + 1) : "";
        }

        public string GetMimeTypeFromExtension(string extension)
        {
            return extension != null && types.TryGetValue(extension.ToLowerInvariant(), out var type) ? type : null;
        }
    }
}
