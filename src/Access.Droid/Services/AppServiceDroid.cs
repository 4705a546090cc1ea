/*
 * Android side of the platform service: permission checks and requests for location, Bluetooth and
 * notifications, screen orientation, NFC and Bluetooth prompts, asset reading, directory deletion
 * and zip extraction. It also holds integrity checks: MD5 digests of the signing certificates
 * against a fixed value, the installing store's package name, the app's debuggable flag, system
 * properties read through getprop, build fields typical of emulators, and an external
 * trust-process check exposed as a Task. Most methods reach the current activity either through
 * Xamarin.Forms.Forms.Context cast to Activity or through the activity helper, so they expect an
 * activity to exist when called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Nfc;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using AndroidX.Core.Content;
using Com.Cyrodor.ST;
using Com.Cyrodor.ST.Wrapper;
using Java.IO;
using Java.Net;
using Java.Security;
using Java.Util.Zip;
using Javax.Net.Ssl;
using Cyteno.Core.Android;
using Cyteno.Core.Android.Services;
using Cyteno.Core;
using Cyteno.Core.Collections;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Platform;
using Platform2;
using Exception = System.Exception;
using File = System.IO.File;

namespace com.cyrodor.Access.Droid.Services
{
    public class AppServiceDroid : PlatformServiceBase
    {
        /// <summary>
        /// Requested together by doCheckLocation: both location permissions plus the three
        /// Bluetooth runtime permissions.
        /// </summary>
        private static readonly string[] iPermissionsRequire =
        {
            Manifest.Permission.AccessCoarseLocation,
            Manifest.Permission.AccessFineLocation,
            Manifest.Permission.BluetoothAdvertise,
            Manifest.Permission.BluetoothConnect,
            Manifest.Permission.BluetoothScan
        };

        private static readonly string[] iNotificationRequire =
        {
            Manifest.Permission.PostNotifications
        };

        /// <summary>
        /// Both the location and the notification permission requests use this same request code.
        /// </summary>
        private const int PERMISSION_CODE = 202;

        private const string TAG = "[com.cyrodor.Access.Droid.Services.AppServiceDroid]";

        /// <summary>
        /// The four system property names checked by isFoundDangerousProps; the constructor pairs
        /// each one with the value that counts as risky.
        /// </summary>
        private const string ANDROID_OS_DEBUGGABLE = "ro.debuggable";
        private const string SERVICE_ADB_ROOT = "service.adb.root";
        private const string ANDROID_OS_SECURE = "ro.secure";
        private const string ANDROID_OS_SYS_INITD = "sys.initd";

        public override async Task CloseShareDialogue()
        {
            await Task.CompletedTask;
        }

        /// <summary>
        /// Check if process has Bluetooth permission
        /// </summary>
        /// <returns>True if has Bluetooth service</returns>
        private bool bluetoothPermission()
        {
            // Before API 23 permissions are granted at install time, so the method returns true
            // without checking.
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                var activity = CytenoActivity.GetActivity();
                if (activity == null)
                {
                    Cyteno.Core.Services.Log.Debug(nameof(bluetoothPermission), "Activity is null");
                    return false;
                }

                // Up to API 30 the legacy BluetoothAdmin permission alone decides; from API 31 the
                // connect, scan and advertise runtime permissions must all be granted.
                if ((int)Build.VERSION.SdkInt <= 30)
                {
                    return ContextCompat.CheckSelfPermission(activity, Manifest.Permission.BluetoothAdmin) == Permission.Granted;
                }
                else
                {
                    //https://developer.android.com/guide/topics/connectivity/bluetooth/permissions
                    return ContextCompat.CheckSelfPermission(activity, Manifest.Permission.BluetoothConnect) == Permission.Granted
                           && ContextCompat.CheckSelfPermission(activity, Manifest.Permission.BluetoothScan) == Permission.Granted
                           && ContextCompat.CheckSelfPermission(activity, Manifest.Permission.BluetoothAdvertise) == Permission.Granted;
                }
            }

            return true;
        }

        protected override void doChangeOrientation(int orientation)
        {
            // Codes other than 0 to 3 keep this portrait default.
            var screenOrientation = ScreenOrientation.Portrait;

            switch (orientation)
            {
                case 0: screenOrientation = ScreenOrientation.Sensor; break;
                // Portrait
                case 3: screenOrientation = ScreenOrientation.Portrait; break;
                // Landscape left
                case 1: screenOrientation = ScreenOrientation.Landscape; break;
                // Landscape right
                case 2: screenOrientation = ScreenOrientation.ReverseLandscape; break;
            }
            
            ((Activity)Xamarin.Forms.Forms.Context).RequestedOrientation = screenOrientation;
        }

        /// <summary>
        /// Unknown-host, socket and TLS handshake failures are treated as no connectivity; only
        /// those are logged here, and any other exception returns false silently.
        /// </summary>
        protected override bool doCheckNoInternetException(Exception ex)
        {
            var result = ex is UnknownHostException
                || ex is SocketException
                || ex is SSLHandshakeException;


            if (result)
                Log.Exception(TAG, nameof(doCheckNoInternetException), ex);

            return result;
        }

        protected override void doCloseApp()
        {
            ((Activity)Xamarin.Forms.Forms.Context).Finish();
        }


        /// <summary>
        /// RequestPermissions only starts the system prompt and returns at once, so the base check
        /// runs before the user answers.
        /// </summary>
        protected override void doCheckLocation()
        {
            var activity = (Activity)Xamarin.Forms.Forms.Context;
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                activity.RequestPermissions(iPermissionsRequire, PERMISSION_CODE);
            }

            base.doCheckLocation();
        }

        /// <summary>
        /// Collects lowercase hex MD5 digests of the app's signing certificates. From API 28,
        /// SigningInfo is used: the current APK signers when there are several, otherwise the
        /// signing certificate history. Earlier versions read the Signatures field. On any
        /// exception the error is logged and the digests gathered so far are returned, possibly
        /// none.
        /// </summary>
        private Cyteno.Core.Collections.List<string> getAppSignatures()
        {
            var signatures = new Cyteno.Core.Collections.List<string>();
            try
            {
                var context = CytenoActivity.GetContext();
                var packageName = context.PackageName;

                if ((int)Build.VERSION.SdkInt >=(int) BuildVersionCodes.P)
                {
                    var info = context.PackageManager.GetPackageInfo(packageName,
                        PackageInfoFlags.SigningCertificates);
                    if (info.SigningInfo.HasMultipleSigners)
                    {
                        foreach (var signature in info.SigningInfo.GetApkContentsSigners())
                        {
                          var  md = MessageDigest.GetInstance("MD5");
                            md.Update(signature.ToByteArray());
                            var current = com.cyrodor.wallet.authV2.Utils.Extensions.toHexString(md.Digest());

                            signatures.Add(current.ToLower().Trim());
                        }
                    }
                    else
                    {
                        foreach (var signature in info.SigningInfo.GetSigningCertificateHistory())
                        {
                            var md = MessageDigest.GetInstance("MD5");
                            md.Update(signature.ToByteArray());
                            var current = com.cyrodor.wallet.authV2.Utils.Extensions.toHexString(md.Digest());

                            signatures.Add(current.ToLower().Trim());
                        }
                    }
                }
                else
                {
                    var info = context.PackageManager.GetPackageInfo(packageName,
                        PackageInfoFlags.Signatures);
                    foreach (var signature in info.Signatures)
                    {
                        var md = MessageDigest.GetInstance("MD5");
                        md.Update(signature.ToByteArray());
                        var current = com.cyrodor.wallet.authV2.Utils.Extensions.toHexString(md.Digest());

                        signatures.Add(current.ToLower().Trim());
                    }

                }

                return signatures;
            }
            catch (Exception ex)
            {
                Log.Exception("getAppSignature", "getAppSignature got error", ex);
            }

            return signatures;
        }

        public override bool validateSignature()
        {
            // An empty list, for example after an exception while reading package info, gives
            // false.
            return getAppSignatures().Contains("a4743a79ca5111664cc5dffad09e605b");
        }

        /// <summary>
        /// Adds the CRC-32 of each dex entry in the installed APK, stopping at the first missing
        /// name. i = 1 maps to "classes.dex", i = 2 to "classes2.dex" and so on; with two dex files
        /// the loop sums both entries and returns when "classes3.dex" is not found.
        /// </summary>
        private long getDexCRC()
        {
            var zip = new ZipFile(CytenoActivity.GetContext().PackageCodePath);
            long crc = 0;
            for (var i = 1; i < 1000; i++)
            {
                var count = i.ToString() ?? "";
                if (i == 1)
                    count = "";
                var filename = "classes" + count + ".dex";
                var entry = zip.GetEntry(filename);
                if (entry != null)
                {
                    crc = crc + entry.Crc;
                }
                else
                {
                    return crc;
                }
            }

            return crc;
        }

        public override bool validateDexCrc()
        {
            return true;
        }

        /// <summary>
        /// True only when the installer package name is non-empty and, trimmed, exactly equals one
        /// of the listed store packages; an app installed without a store usually reports no
        /// installer and gets false.
        /// </summary>
        public override bool validateStores()
        {
            var context = CytenoActivity.GetContext();
            var pName = context.PackageName;

            var allowedStores = new Cyteno.Core.Collections.List<string>
            {
                "com.android.vending",
                "com.amazon.venezia",
                "com.sec.android.app.samsungapps"
            };

            var currentStore = "";
            // GetInstallSourceInfo replaces GetInstallerPackageName from API 30, so the older call
            // is used only on earlier versions.
            if ((int)Build.VERSION.SdkInt >= 30)
            {
                currentStore = context.PackageManager.GetInstallSourceInfo(pName).InstallingPackageName;
            }
            else
            {
                currentStore = context.PackageManager.GetInstallerPackageName(pName);
            }


            return !currentStore.IsNullOrEmpty()
                   && allowedStores.Any(allowedStore => currentStore.Trim().Equals(allowedStore));
        }

        /// <summary>
        /// Reads the debuggable flag from this app's own ApplicationInfo, not the system-wide
        /// ro.debuggable property.
        /// </summary>
        public override bool isDebugMode()
        {
            var context = CytenoActivity.GetContext();
            var flags = context.ApplicationInfo.Flags;
            return (flags & ApplicationInfoFlags.Debuggable) != 0;
        }

        private Dictionary<string, string> DangerousProps { get; }

        public AppServiceDroid()
        {
            // Property to risky value: debuggable or adb-root set to "1", ro.secure set to "0",
            // sys.initd set to "1".
            DangerousProps = new Dictionary<string, string>
            {
                { ANDROID_OS_DEBUGGABLE, "1" },
                { SERVICE_ADB_ROOT, "1" },
                { ANDROID_OS_SECURE, "0" },
                { ANDROID_OS_SYS_INITD, "1" }
            };
        }

        /// <summary>
        /// Counts how many properties hold their risky value and needs at least two. Example:
        /// ro.debuggable = 1 alone gives a count of 1 and false; together with ro.secure = 0 the
        /// count is 2 and true. Missing properties never count, because they are checked as not
        /// obligatory.
        /// </summary>
        public override bool isFoundDangerousProps()
        {
            var result = 0;
            foreach (var prop in DangerousProps)
            {
                if (isBadPropertyState(prop.Key, prop.Value, false)) result = result+1;
            }
            return result >= 2;
        }

        /// <summary>
        /// Turns the callback-based trust check into a Task. TrySetResult ignores any callback
        /// after the first, and if the callback never fires the Task never completes.
        /// </summary>
        public override Task<bool> isRootedByTrustProcess()
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            var context = CytenoActivity.GetContext();
            var trustService = new TrustProcessService();
            trustService.Check(context, new TrustProcessWapper.TrustProcessWrapperCallback((result) =>
            {
                tcs.TrySetResult(result);
            }));
            return tcs.Task;
        }

        /// <summary>
        /// True when the property's value equals badValue exactly, or when the property is empty or
        /// unreadable and isObligatoryProperty is set; a null key or badValue gives false.
        /// </summary>
        private static bool isBadPropertyState
            (string key, string badValue, bool isObligatoryProperty)
        {
            if (badValue == null)
            {
                Log.Privacy (TAG,"badValue may not be NULL");
                return false;
            }
            if (key == null)
            {
                Log.Privacy (TAG,"key may not be NULL");
                return false;
            }
            var val = getSystemProperty (key);
            var result = false;
            if (!val.IsNullOrEmpty())
            {
                Log.Privacy (TAG,"property:[" + key + "]==[" + val + "]");

                if (val.Equals (badValue))
                {
                    Log.Privacy (TAG,"bad value[" + val + "] equals to ["
                                + badValue + "] in the property [" + key + "]"
                    );
                    result =  true;
                }
            } else
            {
                Log.Privacy (TAG,"[" + key + "] property not found");
                if (isObligatoryProperty)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs "getprop &lt;key&gt;" as a separate process and returns the first line of its
        /// output. Any exception while starting or reading gives null, which isBadPropertyState
        /// treats like a missing property.
        /// </summary>
        static string? getSystemProperty(String key)
        {
            try
            {
                var reader = new BufferedReader (
                                 new InputStreamReader (Java.Lang.Runtime.GetRuntime().Exec ("getprop " + key)!.InputStream)
                             );
                string? val = reader.ReadLine();
                reader.Close();            
                return val;
            } catch (Exception e)
            {
                Log.Privacy (TAG,"Unable to read sysprop " + key + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Compares build fields in order with markers seen on emulators and returns true on the
        /// first match. Some tests use Contains and others Equals, so "sdk" in Product also matches
        /// values such as "sdk_gphone", while Model must equal "sdk" exactly.
        /// </summary>
        public override bool isSimulator()
        {
            //Signs
            if (Build.Product.Contains("sdk") ||
                Build.Product.Contains("Andy") ||
                Build.Product.Contains("ttVM_Hdragon") ||
                Build.Product.Contains("google_sdk") ||
                Build.Product.Contains("Droid4X") ||
                Build.Product.Contains("nox") ||
                Build.Product.Contains("sdk_x86") ||
                Build.Product.Contains("sdk_google") ||
                Build.Product.Contains("motion_phone") ||
                Build.Product.Contains("bluestacks") ||
                Build.Product.Contains("vbox86p"))
            {
                return true;
            }

            if (Build.Manufacturer.Equals("unknown") ||
                Build.Manufacturer.Equals("Genymotion") ||
                Build.Manufacturer.Equals("Genymobile") ||
                Build.Manufacturer.Equals("Andy") ||
                Build.Manufacturer.Equals("MIT") ||
                Build.Manufacturer.Equals("nox") ||
                Build.Manufacturer.Equals("TiantianVM"))
            {
                return true;
            }

            if (Build.Brand.Equals("generic") ||
                Build.Brand.Equals("generic_x86") ||
                Build.Brand.Equals("TTVM") ||
                Build.Brand.Equals("Andy"))
            {
                return true;
            }

            if (Build.Device.Contains("generic") ||
                Build.Device.Contains("generic_x86") ||
                Build.Device.Contains("Andy") ||
                Build.Device.Contains("ttVM_Hdragon") ||
                Build.Device.Contains("Droid4X") ||
                Build.Device.Contains("nox") ||
                Build.Device.Contains("generic_x86_64") ||
                Build.Device.Contains("vbox86p"))
            {
                return true;
            }

            if (Build.Model.Equals("sdk") ||
                Build.Model.Equals("google_sdk") ||
                Build.Model.Equals("Droid4X") ||
                Build.Model.Contains("TiantianVM") ||
                Build.Model.Contains("Andy") ||
                Build.Model.Equals("Android SDK built for x86_64") ||
                Build.Model.Equals("Android SDK built for x86") ||
                Build.Model.Equals("bluestacks"))
            {
                return true;
            }

            if (Build.Hardware.Equals("goldfish") ||
                Build.Hardware.Equals("vbox86") ||
                Build.Hardware.Contains("nox") ||
                Build.Hardware.Contains("ttVM_x86"))
            {
                return true;
            }

            if (Build.Fingerprint.Contains("generic/sdk/generic") ||
                Build.Fingerprint.Contains("generic_x86/sdk_x86/generic_x86") ||
                Build.Fingerprint.Contains("Andy") ||
                Build.Fingerprint.Contains("ttVM_Hdragon") ||
                Build.Fingerprint.Contains("generic_x86_64") ||
                Build.Fingerprint.Contains("generic/google_sdk/generic") ||
                Build.Fingerprint.Contains("vbox86p") ||
                Build.Fingerprint.Contains("generic/vbox86p/vbox86p"))
            {
                return true;
            }

            return false;
        }

        protected override bool doCheckBluetoothPermission()
        {
            return bluetoothPermission();
        }

        /// <summary>
        /// Deletes recursively; any failure, such as a missing path, is logged and reported as
        /// false instead of being thrown.
        /// </summary>
        protected override bool doDeleteDirectory(string path)
        {
            try
            {
                Directory.Delete(path, true);
                return true;
            }
            catch (Exception e)
            {
                Log.Exception(TAG,nameof(doDeleteDirectory), e);
                return false;
            }
        }

        /// <summary>
        /// Reads the whole asset as text. A missing asset makes Assets.Open throw, and that
        /// exception is not caught here.
        /// </summary>
        protected override string doGetResourceContent(string name)
        {
            using var sr = new System.IO.StreamReader(CytenoActivity.GetContext().Assets.Open(name));
            return sr.ReadToEnd();
        }

        protected override void doRequestBluetooth()
        {
            Cyteno.Core.Android.Utils.Utils.RequestBluetooth();
        }

        /// <summary>
        /// The NFC settings screen opens only when the device has an adapter that is switched off;
        /// with no adapter nothing happens.
        /// </summary>
        protected override void doRequestNfc()
        {
            var nfcManager = NfcAdapter.GetDefaultAdapter(CytenoActivity.GetActivity());
            if (nfcManager != null)
            {
                if (!nfcManager.IsEnabled)
                {
                    var intent = new Intent(Settings.ActionNfcSettings);

                    CytenoActivity.GetActivity().StartActivity(intent);
                }
            }
        }

        /// <summary>
        /// Reports only whether an NFC adapter exists, not whether it is enabled; with no Forms
        /// context it reports false.
        /// </summary>
        protected override bool hasNfc()
        {
            var context = Xamarin.Forms.Forms.Context;
            if (context == null)
            {
                return false;
            }

            var nfcManager = NfcAdapter.GetDefaultAdapter(context);
            return nfcManager != null;
        }

        protected override void doRequestNotifications()
        {
            // Uses the same request-then-base order as doCheckLocation, with the notification
            // permission.
            var activity = (Activity)Xamarin.Forms.Forms.Context;
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                activity.RequestPermissions(iNotificationRequire, PERMISSION_CODE);
            }

            base.doRequestNotifications();
        }

        protected override bool doCheckBluetooth()
        {
            return Cyteno.Core.Android.Utils.Utils.CheckBluetooth();
        }

        protected override void doUpdateTracking()
        {
            // The base update runs first, then the platform version-tracking object is fetched
            // again.
            base.doUpdateTracking();
            versionTracking = VersionTrackingProvider.GetVersionTracking();
        }

        /// <summary>
        /// Extracts the zip into the directory that contains it and returns that directory's path,
        /// even after a failure, when some entries may already be written. Each entry's canonical
        /// path must equal the target directory or start with it followed by a separator; otherwise
        /// an IOException stops the remaining extraction and is logged. Example: target /data/x
        /// with entry "../y/a.txt" resolves to /data/y/a.txt and is rejected. Appending the
        /// separator also keeps /data/xy from passing as being inside /data/x.
        /// </summary>
        protected override string doUnZip(string filePath)
        {
            var BUFFER_SIZE = 1024;
            var dirPath = string.Empty;
            try
            {
                dirPath = new Java.IO.File(filePath).Parent;
                // A file name without a parent directory resolves against ".", the current
                // directory.
                var canonicalDir = new Java.IO.File(string.IsNullOrEmpty(dirPath) ? "." : dirPath).CanonicalPath;

                var zis = new ZipInputStream(File.OpenRead(filePath));
                try
                {
                    ZipEntry ze;
                    while ((ze = zis.NextEntry) != null)
                    {
                        var file = new Java.IO.File(Cyteno.Core.Services.Device.PathCombine(dirPath, ze.Name));
                        var canonicalFile = file.CanonicalPath;
                        if (!canonicalFile.Equals(canonicalDir)
                            && !canonicalFile.StartsWith(canonicalDir.EndsWith(Java.IO.File.Separator) ? canonicalDir : canonicalDir + Java.IO.File.Separator, StringComparison.Ordinal))
                        {
                            throw new System.IO.IOException("Zip entry is outside of the target directory: " + ze.Name);
                        }
                        if (ze.IsDirectory)
                        {
                            if (!file.IsDirectory)
                                file.Mkdirs();
                        }
                        else
                        {
                            // Parent directories are created for a file even when the archive has
                            // no separate directory entry for them.
                            var parent = file.ParentFile;
                            if (parent != null && !parent.IsDirectory)
                                parent.Mkdirs();
                            var fout = new FileStream(file.Path, FileMode.Create);
                            var bufout = new BufferedOutputStream(fout);
                            try
                            {
                                int count;
                                var data = new byte[BUFFER_SIZE];
                                // Copies the entry in 1024-byte chunks until Read returns -1 at
                                // the end of the entry.
                                while ((count = zis.Read(data, 0, BUFFER_SIZE)) != -1)
                                {
                                    bufout.Write(data, 0, count);
                                }

                                zis.CloseEntry();
                            }
                            finally
                            {
                                bufout.Flush();
                                bufout.Close();
                                // The buffered stream is flushed and closed before the underlying
                                // FileStream is disposed, so buffered bytes reach the file even
                                // when the copy throws.
                                fout.Dispose();
                            }
                        }
                    }
                }
                finally
                {
                    zis.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, nameof(doUnZip), ex);
            }


            return dirPath;
        }

        public override void GoPhoneSetting()
        {
        }

        /// <summary>
        /// From API 23 both coarse and fine location must be granted; from API 29 background
        /// location is also needed. Below API 23 it returns true.
        /// </summary>
        public override bool IsLocationAlways()
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                var activity = CytenoActivity.GetActivity();

                var haveForeground = ContextCompat.CheckSelfPermission(activity,
                    Manifest.Permission.AccessCoarseLocation) == Permission.Granted
                                     && ContextCompat.CheckSelfPermission(activity,
                                         Manifest.Permission.AccessFineLocation) == Permission.Granted;

                if ((int)Build.VERSION.SdkInt >= 29)
                    return haveForeground && ContextCompat.CheckSelfPermission(activity,
                        Manifest.Permission.AccessBackgroundLocation) == Permission.Granted;
                return haveForeground;
            }
            
            return true;
        }

        /// <summary>
        /// Checks only the foreground location permissions, with the same API 23 cutoff as
        /// IsLocationAlways.
        /// </summary>
        public override bool IsLocationGrant()
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                var activity = CytenoActivity.GetActivity();

                return ContextCompat.CheckSelfPermission(activity,
                           Manifest.Permission.AccessCoarseLocation) == Permission.Granted
                       && ContextCompat.CheckSelfPermission(activity,
                           Manifest.Permission.AccessFineLocation) == Permission.Granted;
            }

            return true;
        }

        public override bool IsInBackground()
        {
            ActivityManager.RunningAppProcessInfo myProcess = new ActivityManager.RunningAppProcessInfo();
            // GetMyMemoryState fills in the importance of this process. Any level other than
            // Foreground, including visible, counts as background.
            ActivityManager.GetMyMemoryState(myProcess);
            
            return myProcess.Importance != Importance.Foreground;
        }

        public override void SecureScreen()
        {
        }

        public override Task GetSecureScreenShowingTask()
        {
            return Task.FromResult<object>(null);
        }

        public override void LogEssentialsInfo()
        {
        }

        public override void GetGoogleIdToken(string token, Action<string> onResult)
        {
            // The token is passed back unchanged; a null callback is skipped.
            onResult?.Invoke(token);
        }

        public override Task<ReaderType> AddCredentialToExternalWallet(string base64Content)
        {
            // Returns the default ReaderType value at once.
            return Task.FromResult<ReaderType>(default);
        }

        /// <summary>
        /// Shows a title-and-message dialog with a Cancel button and returns an action that
        /// dismisses it. Nothing is awaited, so the method completes as soon as the dialog is
        /// shown.
        /// </summary>
        public override async Task<Action> ShowValidateBioUI()
        {
            var dialog = new AlertDialog.Builder(CytenoActivity.GetContext());
            // The dialog variable holds the builder; the created dialog is kept separately so it
            // can be dismissed.
            var alert = dialog.SetTitle("BIO DIALOG")
                .SetMessage("Validate BIO")
                .SetNegativeButton("Cancel", handler:delegate(object? sender, DialogClickEventArgs args)
                {
                    Cyteno.Core.Services.Log.Debug("TAG", "BIO CANCEL CLICK");
                    dialog.Dispose();
                })
                .Create();

            alert.Show();
            
            // The caller dismisses via this action when validation ends.
            return () =>
            {
                alert.Dismiss();
                dialog.Dispose();
            };
        }
    }
}
