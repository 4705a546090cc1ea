/*
 * Implements the platform hooks of DeviceServiceImpl for Android. File and directory work goes
 * through System.IO, and most writing or deleting methods return a bool by checking existence
 * again after they act. doGetDeviceInformation builds a DeviceInfoImpl snapshot. It wraps each
 * Android query in its own try block, so a failing call is logged and its field keeps a default
 * instead of aborting the snapshot. The device identifier comes from the IDeviceServiceAndroid
 * resolved in the constructor. doPath relies on toSpecialFolder to turn a DeviceFolder into a .NET
 * special folder before asking the runtime for its path.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Bluetooth;
using Android.Content.Res;
using Android.OS;
using Xamarin.Forms;
using Cyteno.Core.Extensions;
using Math = System.Math;
using Timer = System.Timers.Timer;

namespace Cyteno.Core.Android.Services
{
	/// <summary>
	/// Each protected do-prefixed method overrides a hook of the base service, and ValidImage is a
	/// public override; exceptions from the System.IO calls are not caught here and reach the base
	/// caller.
	/// </summary>
	public class DeviceServiceAndroid :Cyteno.Core.Services.DeviceServiceImpl
	{
private const string ASSET_PATH = "file:///android_asset/";
/// <summary>
/// The full type name is passed as the tag on every log line this class writes.
/// </summary>
private static readonly string Tag = typeof (DeviceServiceAndroid).FullName;
private const string DEVICE_SERVICE_ANDROID_TAG = "Device Service Android";

/// <summary>
/// Used by doGetDeviceInformation to turn the model and android_id pair into the UDID value.
/// </summary>
private readonly IDeviceServiceAndroid deviceServiceAndroid;

public DeviceServiceAndroid()
{
    // GlobalInstance makes DependencyService hand back one shared instance, so every
    // DeviceServiceAndroid talks to the same implementation.
    this.deviceServiceAndroid =
        DependencyService.Get<IDeviceServiceAndroid>(DependencyFetchTarget.GlobalInstance);
}

protected override bool doDirectoryCreate(string path)
{
    // Create is only called when the directory is missing, so an existing directory counts as
    // success.
    var DirectoryInfo = new DirectoryInfo(path);
    if (!DirectoryInfo.Exists) DirectoryInfo.Create();
    // The result comes from a fresh existence check, not from Create, so the caller learns whether
    // the directory is really there.
    return this.doDirectoryExists(path);
}

protected override bool doDirectoryExists(string path)
{
    return new DirectoryInfo(path).Exists;
}

protected override bool doDirectoryRemove(string path)
{
    var DirectoryInfo = new DirectoryInfo(path);
    // DirectoryInfo.Delete without arguments is not recursive and throws if the directory still
    // holds entries; a missing directory simply reports true.
    if (DirectoryInfo.Exists) DirectoryInfo.Delete();
    return !this.doDirectoryExists(path);
}

protected override bool doFileAppend(string path, System.Collections.Generic.IList<string> content)
{
    // AppendAllLines creates the file if it does not exist and adds a line terminator after every
    // entry; the method reports true whenever no exception is thrown.
    File.AppendAllLines(path, (System.Collections.Generic.IEnumerable<string>) content);
    return true;
}

protected override bool doFileAppend(string path, string content)
{
    // Unlike the list overload, the text is appended exactly as given, with no line terminator
    // added.
    File.AppendAllText(path, content);
    return true;
}

protected override void doFileCopy(string src, string dest, bool allowOverride)
{
    // With allowOverride false, an existing destination makes File.Copy throw rather than replace
    // it.
    File.Copy(src, dest, allowOverride);
}

protected override bool doFileDelete(string path)
{
    File.Delete(path);
    // File.Delete does not throw for a missing file, so deleting an absent path still returns true
    // through this second check.
    return !FileExists(path);
}

protected override bool doFileExists(string path)
{
    return File.Exists(path);
}

protected override void doFileMove(string src, string dest)
{
    File.Move(src, dest);
}

protected override string doFileRead(string path)
{
    // Setting the attributes to Normal before reading clears flags such as read-only; this call
    // throws if the path does not exist, so the read fails early.
    File.SetAttributes(path, FileAttributes.Normal);
    return File.ReadAllText(path);
}

protected override StreamReader doFileReader(string path)
{
    // The caller owns the returned reader and must dispose it to release the file handle.
    return File.OpenText(path);
}

protected override byte[] doFileReadBytes(string path)
{
    File.SetAttributes(path, FileAttributes.Normal);
    return File.ReadAllBytes(path);
}

protected override System.Collections.Generic.IList<string> doFileReadToList(string path)
{
    File.SetAttributes(path, FileAttributes.Normal);
    // Each line of the file becomes one list entry with its terminator removed; an empty file
    // yields an empty list.
    return File.ReadAllLines(path).ToList<string>();
}

protected override bool doFileWrite(string path, System.Collections.Generic.IList<string> content)
{
    File.WriteAllLines(path, (System.Collections.Generic.IEnumerable<string>) content);
    // Attributes are reset only after the write succeeds; the bool reflects whether the file
    // exists afterwards.
    File.SetAttributes(path, FileAttributes.Normal);
    return FileExists(path);
}

protected override bool doFileWrite(string path, string content)
{
    File.WriteAllText(path, content);
    File.SetAttributes(path, FileAttributes.Normal);
    return FileExists(path);
}

protected override bool doFileWrite(string path, byte[] content)
{
    File.WriteAllBytes(path, content);
    File.SetAttributes(path, FileAttributes.Normal);
    return FileExists(path);
}

protected override Cyteno.Core.Services.DeviceInfo doGetDeviceInformation()
{
    // The system resource metrics are used, so the values come from the default display rather
    // than from a particular activity window.
    var displayMetrics = global::Android.Content.Res.Resources.System.DisplayMetrics;
    // Mode is Landscape only when the width is strictly larger, so a square display counts as
    // Portrait. Size is in density-independent units: 1080 by 1920 pixels at density 3.0 gives 360
    // by 640.
    var screenInfoImpl = new Cyteno.Core.Services.ScreenInfoImpl()
        .SetMode(displayMetrics.WidthPixels > displayMetrics.HeightPixels
            ? Cyteno.Core.Services.ScreenMode.Landscape
            : Cyteno.Core.Services.ScreenMode.Portrait)
        .SetSize(new Size(displayMetrics.WidthPixels / displayMetrics.Density,
            displayMetrics.HeightPixels / displayMetrics.Density));
    string appBuildNumber = "";
    try
    {
        // Build number and version name are read in two separate lookups, so a failure in one
        // still leaves the other filled in.
        appBuildNumber = Xamarin.Forms.Forms.Context.PackageManager
            .GetPackageInfo(Xamarin.Forms.Forms.Context.PackageName, 0)
            .VersionCode.ToString();
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device app build number: " + ex);
    }

    string appVersion = "";
    try
    {
        appVersion = Xamarin.Forms.Forms.Context.PackageManager
            .GetPackageInfo(Xamarin.Forms.Forms.Context.PackageName, 0)
            .VersionName;
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device app version number: " + ex);
    }

    string appPackageName = "";
    try
    {
        // The package name is read before the device name and MAC blocks because both of them
        // branch on it.
        appPackageName = global::Android.App.Application.Context.PackageName;
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Exception(Tag, "Cannot get app name", ex);
    }

    string deviceName = "";
    try
    {
        // For a package listed in AppPackages with any type other than the one excluded here, the
        // name comes from the default Bluetooth adapter. Every other package, including one
        // missing from the dictionary, reads the global device_name setting.
        if (Cyteno.Core.Services.DeviceInfoImpl.AppPackages.ContainsKey(appPackageName)
            && Cyteno.Core.Services.DeviceInfoImpl.AppPackages[appPackageName] !=
            Cyteno.Core.Services.AppPackage.Huawei)
        {
            deviceName = global::Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Name;
            // When the adapter reports this particular literal name, the global device_name
            // setting is read instead.
            if (deviceName == "SAP_1")
                deviceName = global::Android.Provider.Settings.Global.GetString(
                    CytenoActivity.GetContext().ContentResolver, "device_name");
        }
        else
        {
            deviceName = global::Android.Provider.Settings.Global.GetString(CytenoActivity.GetContext().ContentResolver,
                "device_name");
        }

        // Whatever branch ran, an empty or null name falls back to the build model. An exception
        // earlier in this block skips the fallback and leaves the name empty.
        if (Extensions.StringExtension.IsNullOrEmpty(deviceName)) deviceName = global::Android.OS.Build.Model;
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device name : " + ex);
    }

    string hardware = "";
    try
    {
        hardware = global::Android.OS.Build.Manufacturer + " " + global::Android.OS.Build.Model;
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device hardware: " + ex);
    }

    string locale = "";
    try
    {
        // The underscore separator of the Java locale string is swapped for a hyphen, so en_US
        // becomes en-US.
        locale = CytenoActivity.GetContext().Resources.Configuration.Locale.ToString().Replace("_", "-");
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device locale: " + ex);
    }

    string networkMac = "";
    string bluetoothMac = "";
    try
    {
        // Uses the same package test as the device name. In the other case, both MAC fields stay
        // empty strings.
        if (Cyteno.Core.Services.DeviceInfoImpl.AppPackages.ContainsKey(appPackageName)
            && Cyteno.Core.Services.DeviceInfoImpl.AppPackages[appPackageName] !=
            Cyteno.Core.Services.AppPackage.Huawei)
        {
            bluetoothMac = global::Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Address;
            // When the adapter returns this fixed address, the value is read from the secure
            // bluetooth_address setting instead.
            if (string.Equals(bluetoothMac, "02:00:00:00:00:00"))
                bluetoothMac =
                    global::Android.Provider.Settings.Secure.GetString(CytenoActivity.GetContext().ContentResolver,
                        "bluetooth_address");
            // The network MAC is not queried on its own; it always mirrors the Bluetooth value
            // found above.
            networkMac = bluetoothMac;
        }
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device mac address: " + ex);
    }

    // -1 marks that the free space could not be measured.
    long memoryAvailable = -1;
    try
    {
        var statFs = new global::Android.OS.StatFs(global::Android.OS.Environment.DataDirectory.AbsolutePath);
        // Free bytes on the data partition are available blocks times block size, so 1,000,000
        // blocks of 4096 bytes gives 4,096,000,000. The Long variants avoid overflow of 32-bit
        // counts.
        memoryAvailable = statFs.AvailableBlocksLong * statFs.BlockSizeLong;
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device memory available: " + ex);
    }

    // The token is a fixed placeholder here; no notification service is queried.
    string notificationToken = "not-available";
    string model = "";
    try
    {
        model = global::Android.OS.Build.Model;
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device model: " + ex);
    }

    string udid = "";
    try
    {
        udid = global::Android.Provider.Settings.Secure.GetString(CytenoActivity.GetContext().ContentResolver,
            "android_id");
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device UDID: " + ex);
    }

    // android_id is upper-cased only when present, so an empty or null value passes through
    // unchanged into the JSON object.
    if (!string.IsNullOrEmpty(udid))
        udid = udid.ToUpper();
    var jsonObject = new Cyteno.Core.JSON.JSONObject().Put("model_name", model)
        .Put("android_id", udid);
    // GenerateUDID sits outside any try block, so an exception from it ends doGetDeviceInformation
    // instead of being logged.
    var id = this.deviceServiceAndroid.GenerateUDID(jsonObject);
    var osName = "";
    try
    {
        // The SDK level is written as the text of the BuildVersionCodes enum value, joined to the
        // Android prefix.
        osName = "Android " + global::Android.OS.Build.VERSION.SdkInt.ToString();
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device OS Name: " + ex);
    }

    string osVersion = "";
    try
    {
        osVersion = global::Android.OS.Build.VERSION.Release;
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device OS Version: " + ex);
    }

    // Starting at true means any failure below reports the device as low end.
    bool isLowEndDevice = true;
    try
    {
        // If the cast yields null, the GetMemoryInfo call throws, the catch logs it, and the
        // default of true is kept.
        var systemService =
            CytenoActivity.GetContext().GetSystemService("activity") as global::Android.App.ActivityManager;
        var outInfo = new global::Android.App.ActivityManager.MemoryInfo();
        systemService.GetMemoryInfo(outInfo);
        if (outInfo != null)
        {
            var flag = global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.O;
            // In C#, < binds tighter than | and | tighter than ||, so this is an OR of three
            // tests. Total memory under 1,000,000,000 bytes, available memory under 500,000,000
            // bytes, or an SDK older than O each makes it true. A device with 3,000,000,000 total
            // and 800,000,000 available on a newer SDK gives false.
            isLowEndDevice = outInfo.TotalMem < 1000000000L || outInfo.AvailMem < 500000000L | flag;
        }
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get device ram: " + ex);
    }

    // AppPackageType is derived again from the package name by the base class helper rather than
    // from the AppPackages lookups above.
    return new Cyteno.Core.Services.DeviceInfoImpl()
    {
        AppBuildNumber = appBuildNumber,
        AppVersion = appVersion,
        AppPackageName = appPackageName,
        AppPackageType = Cyteno.Core.Services.DeviceInfoImpl.GetAppPackage(appPackageName),
        BluetoothMac = bluetoothMac,
        DeviceName = deviceName,
        Hardware = hardware,
        Locale = locale,
        NetworkMac = networkMac,
        MemoryAvailable = memoryAvailable,
        NotificationToken = notificationToken,
        ScreenInformation = screenInfoImpl,
        UDID = id,
        Model = model,
        OSName = osName,
        OSVersion = osVersion,
        Platform = TargetPlatform.Android,
        IsLowEndDevice = isLowEndDevice
    };
}

protected override TimeSpan doGetUptime()
{
    // A default TimeSpan is zero, and that is what is returned when the uptime call fails.
    TimeSpan timeSpan = new TimeSpan();
    try
    {
        // SystemClock.UptimeMillis counts milliseconds since boot, leaving out time the device
        // spent in deep sleep.
        timeSpan = TimeSpan.FromMilliseconds((double) SystemClock.UptimeMillis());
    }
    catch (Exception ex)
    {
        Cyteno.Core.Services.Log.Error(Tag, "Cannot get uptime: " + ex);
    }

    return timeSpan;
}

protected override bool doIsFormat24h()
{
    // The answer follows the user's system clock setting for the current context.
    return global::Android.Text.Format.DateFormat.Is24HourFormat(CytenoActivity.GetContext());
}

protected override string doPath(Cyteno.Core.Services.DeviceFolder folder)
{
    // A folder with no special-folder mapping gives null here, and the method returns an empty
    // string instead of a path.
    var nullable = this.toSpecialFolder(folder);
    if (nullable.HasValue)
        return System.Environment.GetFolderPath(nullable.Value);
    return string.Empty;
}

protected override bool doStartTrackingPowerMode()
{
    return false;
}

protected override void doStopTrackingPowerMode()
{
}

protected override string doPathCombine(params string[] paths)
{
    // Path.Combine restarts at any later absolute segment, so combining a/b with /c returns /c.
    return System.IO.Path.Combine(paths);
}

protected override string doFileName(string path)
{
    return System.IO.Path.GetFileName(path);
}

protected override int doThreadId()
{
    // The managed thread id identifies the calling .NET thread, not an Android native thread id.
    return Thread.CurrentThread.ManagedThreadId;
}

/// <summary>
/// Each DeviceFolder case returns the SpecialFolder member with the same name. Many of these are
/// desktop folders, and what GetFolderPath returns for them on this platform depends on the
/// runtime.
/// </summary>
protected System.Environment.SpecialFolder? toSpecialFolder(
    Cyteno.Core.Services.DeviceFolder folder)
{
    switch (folder)
    {
        case Cyteno.Core.Services.DeviceFolder.AdminTools:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.AdminTools);
        case Cyteno.Core.Services.DeviceFolder.ApplicationData:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.ApplicationData);
        case Cyteno.Core.Services.DeviceFolder.CDBurning:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CDBurning);
        case Cyteno.Core.Services.DeviceFolder.CommonAdminTools:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonAdminTools);
        case Cyteno.Core.Services.DeviceFolder.CommonApplicationData:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonApplicationData);
        case Cyteno.Core.Services.DeviceFolder.CommonDesktopDirectory:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonDesktopDirectory);
        case Cyteno.Core.Services.DeviceFolder.CommonDocuments:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonDocuments);
        case Cyteno.Core.Services.DeviceFolder.CommonMusic:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonMusic);
        case Cyteno.Core.Services.DeviceFolder.CommonOemLinks:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonOemLinks);
        case Cyteno.Core.Services.DeviceFolder.CommonPictures:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonPictures);
        case Cyteno.Core.Services.DeviceFolder.CommonProgramFiles:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonProgramFiles);
        case Cyteno.Core.Services.DeviceFolder.CommonProgramFilesX86:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonProgramFilesX86);
        case Cyteno.Core.Services.DeviceFolder.CommonPrograms:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonPrograms);
        case Cyteno.Core.Services.DeviceFolder.CommonStartMenu:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonStartMenu);
        case Cyteno.Core.Services.DeviceFolder.CommonStartup:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonStartup);
        case Cyteno.Core.Services.DeviceFolder.CommonTemplates:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonTemplates);
        case Cyteno.Core.Services.DeviceFolder.CommonVideos:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.CommonVideos);
        case Cyteno.Core.Services.DeviceFolder.Cookies:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Cookies);
        case Cyteno.Core.Services.DeviceFolder.Desktop:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Desktop);
        case Cyteno.Core.Services.DeviceFolder.DesktopDirectory:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.DesktopDirectory);
        case Cyteno.Core.Services.DeviceFolder.Favorites:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Favorites);
        case Cyteno.Core.Services.DeviceFolder.Fonts:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Fonts);
        case Cyteno.Core.Services.DeviceFolder.History:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.History);
        case Cyteno.Core.Services.DeviceFolder.InternetCache:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.InternetCache);
        case Cyteno.Core.Services.DeviceFolder.LocalApplicationData:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.LocalApplicationData);
        case Cyteno.Core.Services.DeviceFolder.LocalizedResources:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.LocalizedResources);
        case Cyteno.Core.Services.DeviceFolder.MyComputer:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.MyComputer);
        case Cyteno.Core.Services.DeviceFolder.MyDocuments:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.MyDocuments);
        case Cyteno.Core.Services.DeviceFolder.MyMusic:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.MyMusic);
        case Cyteno.Core.Services.DeviceFolder.MyPictures:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.MyPictures);
        case Cyteno.Core.Services.DeviceFolder.MyVideos:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.MyVideos);
        case Cyteno.Core.Services.DeviceFolder.NetworkShortcuts:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.NetworkShortcuts);
        case Cyteno.Core.Services.DeviceFolder.Personal:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Personal);
        case Cyteno.Core.Services.DeviceFolder.PrinterShortcuts:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.PrinterShortcuts);
        case Cyteno.Core.Services.DeviceFolder.ProgramFiles:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.ProgramFiles);
        case Cyteno.Core.Services.DeviceFolder.ProgramFilesX86:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.ProgramFilesX86);
        case Cyteno.Core.Services.DeviceFolder.Programs:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Programs);
        case Cyteno.Core.Services.DeviceFolder.Recent:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Recent);
        case Cyteno.Core.Services.DeviceFolder.Resources:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Resources);
        case Cyteno.Core.Services.DeviceFolder.SendTo:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.SendTo);
        case Cyteno.Core.Services.DeviceFolder.StartMenu:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.StartMenu);
        case Cyteno.Core.Services.DeviceFolder.Startup:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Startup);
        case Cyteno.Core.Services.DeviceFolder.System:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.System);
        case Cyteno.Core.Services.DeviceFolder.SystemX86:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.SystemX86);
        case Cyteno.Core.Services.DeviceFolder.Templates:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Templates);
        case Cyteno.Core.Services.DeviceFolder.UserProfile:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.UserProfile);
        case Cyteno.Core.Services.DeviceFolder.Windows:
            return new System.Environment.SpecialFolder?(System.Environment.SpecialFolder.Windows);
        default:
            // An unmapped value yields an empty nullable, which doPath turns into an empty string.
            return new System.Environment.SpecialFolder?();
    }
}

protected override string doMineType(string filename)
{
    // The extension is taken by URL rules, so characters that are not valid in a URL can stop any
    // extension from being found.
    var extensionFromUrl = global::Android.Webkit.MimeTypeMap.GetFileExtensionFromUrl(filename);
    // A null extension short-circuits to null, and an extension the map does not know also gives
    // null, so callers must handle a null MIME type.
    return extensionFromUrl != null
        ? global::Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(extensionFromUrl)
        : null;
}

public override bool ValidImage(string filePath)
{
    var flag = false;
    try
    {
        // InJustDecodeBounds makes BitmapFactory read only the header dimensions without
        // allocating pixel memory, so large files can be checked cheaply.
        var options = new global::Android.Graphics.BitmapFactory.Options()
        {
            InJustDecodeBounds = true
        };
        global::Android.Graphics.BitmapFactory.DecodeFile(filePath, options);
        // Both dimensions must be positive. A file that cannot be decoded leaves non-positive
        // values and yields false.
        flag = options.OutHeight > 0 && options.OutWidth > 0;
    }
    catch (Exception)
    {
    }

    // Exceptions thrown while decoding are swallowed, so a bad path or unreadable file returns
    // false and does not throw.
    return flag;
}
}
}
