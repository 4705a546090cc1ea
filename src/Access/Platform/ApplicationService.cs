/*
 * Exposes platform features through static methods that forward to one IPlatformService
 * implementation, which Xamarin.Forms DependencyService supplies when the type is first used. Most
 * members pass their arguments straight through and return whatever the platform returns. A few
 * add their own logic: GetVersionTracking asks the platform to build the tracking data when it is
 * missing, UnZip filters out empty paths, and TryWaitSecureScreen tolerates a null task. The class
 * also keeps a small list of objects keyed by runtime type. Callers can check whether the list has
 * room, add to it, test whether a type is present, and remove the newest entry of a type. One lock
 * object guards both the service lookup and that list.
 */
using Cyteno.Core.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.Generic;
using Platform2;
using Cyteno.Core.Extensions;
using Messages;
namespace Platform
{
    /// <summary>
    /// Static facade over the IPlatformService registered with DependencyService; every call goes
    /// through the single instance resolved once by the static constructor.
    /// </summary>
    public static class ApplicationService
    {
        /// <summary>
        /// Assigned only in the static constructor. Every forwarding method uses it without a null
        /// check and relies on the constructor having thrown if no service was found.
        /// </summary>
        private static IPlatformService platformService = null;
        /// <summary>
        /// Also taken by every navigatingItems method, so the list operations and the service
        /// lookup share one monitor.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Starts false and changes only through the one-argument TestModeEnabled overload. It is
        /// read and written without taking syncRoot.
        /// </summary>
        private static Boolean testModeEnabled = false;


        /// <summary>
        /// The two TestModeEnabled overloads differ only by parameter: the one without an argument
        /// reads the flag, and the one with an argument sets it.
        /// </summary>
        public static Boolean TestModeEnabled()
        {
            return testModeEnabled;
        }

        public static void TestModeEnabled(Boolean value)
        {
            testModeEnabled = value;
        }

        /// <summary>
        /// Static constructors run once per type and are thread-safe in the runtime, so the lock
        /// and double null check only guard against re-entry. If no implementation is registered
        /// this throws, and the type is unusable afterwards (TypeInitializationException on every
        /// later access).
        /// </summary>
        static ApplicationService()
        {
            if (platformService == null)
            {
                lock (syncRoot)
                {
                    if (platformService == null)
                    {
                        // DependencyService.Get yields null when no implementation is registered,
                        // and the following check turns that case into an exception.
                        platformService = DependencyService.Get<IPlatformService>();
                    }
                    
                    // This check sits outside the inner if, so it runs whether or not the
                    // assignment just happened, and a null lookup result always aborts type
                    // initialization.
                    if (platformService == null) throw new Exception(LogMessages.aW());
                }
            }
        }

        public static void ChangeOrientation(int orientation)
        {
            platformService.ChangeOrientation(orientation);
        }

        public static void CheckLocation()
        {
            platformService.CheckLocation();
        }

        /// <summary>
        /// Despite the name, this forwards to the Bluetooth permission check.
        /// </summary>
        public static bool CheckLocationPermission()
        {
            return platformService.CheckBluetoothPermission();
        }

        public static bool IsInBackground()
        {
            return platformService.IsInBackground();
        }

        public static bool CheckNoInternetException(Exception ex)
        {
            return platformService.CheckNoInternetException(ex);
        }

        public static void CloseApp()
        {
            platformService.CloseApp();
        }

        public static bool DeleteDirectory(string path)
        {
            return platformService.DeleteDirectory(path);
        }

        public static bool ClearCache()
        {
            return platformService.ClearCache();
        }

        /// <summary>
        /// If tracking is not yet available, UpdateTracking is asked to build it once and the
        /// result is read again; it can still be null if the platform hook does nothing.
        /// </summary>
        public static LaunchState GetVersionTracking()
        {
            // Returns the platform's stored tracking object directly when it exists. Nothing is
            // cached in this class, so every call asks the platform again.
            var tracking = platformService.GetVersionTrackingInfo();
            if (tracking != null) return tracking;
            Log.Debug(LogMessages.aw(), LogMessages.aX());
            Log.Debug(LogMessages.aw(), LogMessages.ax());
            // This is the only path from this class that asks the platform to create tracking
            // data. With PlatformServiceBase's empty doUpdateTracking, versionTracking stays null
            // and the second read below also yields null.
            platformService.UpdateTracking();
            return platformService.GetVersionTrackingInfo();
        }

        /// <summary>
        /// Passes an empty extension; with the base doGetFiles that means all files.
        /// </summary>
        public static IList<string> GetFiles(string path)
        {
            return platformService.GetFiles(path, string.Empty);
        }

        public static IList<string> GetFiles(string path, string extension)
        {
            return platformService.GetFiles(path, extension);
        }

        /// <summary>
        /// The folder overloads resolve the path against the given folder. The two overloads
        /// without a folder resolve it against the service's GetDeviceFolder, which
        /// PlatformServiceBase sets to MyDocuments unless a platform overrides it.
        /// </summary>
        public static IList<string> GetFiles(string path, DeviceFolder folder)
        {
            return platformService.GetFiles(path, folder, string.Empty);
        }

        public static IList<string> GetFiles(string path, DeviceFolder folder, string extension)
        {
            return platformService.GetFiles(path, folder, extension);
        }

        public static string GetResourceContent(string name)
        {
            return platformService.GetResourceContent(name);
        }

        public static void GoPhoneSetting()
        {
            platformService.GoPhoneSetting();
        }

        public static void RequestBluetooth()
        {
            platformService.RequestBluetooth();
        }

        public static void RequestNfc()
        {
            platformService.RequestNfc();
        }

        public static bool IsSupportNfc()
        {
            return platformService.IsSupportNfc();
        }
        public static void RequestNotifications()
        {
            platformService.RequestNotifications();
        }

        public static bool IsBluetoothEnabled()
        {
            return platformService.IsBluetoothEnabled();
        }

        public static bool IsLocationGrant()
        {
            return platformService.IsLocationGrant();
        }

        public static bool IsLocationAlways()
        {
            return platformService.IsLocationAlways();
        }

        /// <summary>
        /// Defaults to showing the indicator; pass false to hide it.
        /// </summary>
        public static void ShowLoadingStatus(bool val = true)
        {
            platformService.ShowLoadingStatus(val);
        }

        /// <summary>
        /// Debug helper that writes the whole version/build history to the log. Returns early when
        /// tracking is unavailable, so nothing past the first message is logged then.
        /// </summary>
        public static void TestVersionTracking()
        {
            // Going through GetVersionTracking means this call may itself trigger UpdateTracking
            // before anything is logged.
            var version = GetVersionTracking();
            if (version == null)
            {
                Log.Debug(LogMessages.aw(), LogMessages.aY());
                return;
            }
            // The build-history list is logged first, then the individual current,
            // first-installed, launch-flag and previous values, and finally the version-history
            // list. Both lists are framed by the same header, prefix and suffix messages.
            IList<string> previousVersions = version.GetBuildHistory();
            Log.Debug(LogMessages.aw(), LogMessages.ay());
            foreach (string v in previousVersions)
            {
                Log.Debug(LogMessages.aw(), LogMessages.aZ() + v + LogMessages.az());
            }

            Log.Debug(LogMessages.aw(), LogMessages.BA() + version.GetCurrentBuild());
            Log.Debug(LogMessages.aw(), LogMessages.Ba() + version.GetCurrentVersion());
            Log.Debug(LogMessages.aw(), LogMessages.BB() + version.GetFirstInstalledBuild());
            Log.Debug(LogMessages.aw(), LogMessages.Bb() + version.GetFirstInstalledVersion());
            Log.Debug(LogMessages.aw(), LogMessages.BC() + version.GetIsFirstLaunchEver().ToString());
            Log.Debug(LogMessages.aw(), LogMessages.Bc() + version.GetIsFirstLaunchForBuild().ToString());
            Log.Debug(LogMessages.aw(), LogMessages.BD() + version.GetIsFirstLaunchForVersion().ToString());
            Log.Debug(LogMessages.aw(), LogMessages.Bd() + version.GetPreviousBuild());
            Log.Debug(LogMessages.aw(), LogMessages.BE() + version.GetPreviousVersion());
            Log.Debug(LogMessages.aw(), LogMessages.Be());
            IList<string> builds = version.GetVersionHistory();
            Log.Debug(LogMessages.aw(), LogMessages.ay());
            foreach (string b in builds)
            {
                Log.Debug(LogMessages.aw(), LogMessages.aZ() + b + LogMessages.az());
            }
        }

        /// <summary>
        /// Null or empty paths return an empty string without reaching the platform, matching the
        /// base hook's result.
        /// </summary>
        public static string UnZip(string path)
        {
            // The check runs here, so an empty path never reaches the platform's doUnZip.
            if (path.IsNullOrEmpty()) return string.Empty;
            return platformService.UnZip(path);
        }

        public static void SecureScreen()
        {
            platformService.SecureScreen();
        }

        /// <summary>
        /// Awaits the platform's secure-screen task only when one is provided; a null task is
        /// treated as nothing to wait for.
        /// </summary>
        public static async Task TryWaitSecureScreen()
        {
            // PlatformServiceBase returns Task.CompletedTask, so this await finishes at once
            // unless a platform hands back a task that is still pending.
            var screenshowing = platformService.GetSecureScreenShowingTask();
            if (screenshowing != null)
                await screenshowing;
        }

        public static Task ShareLog(string fileName, string title)
        {
            return platformService.ShareLog(fileName, title);
        }

        public static Task ShareSupportLog(string fileName, string title)
        {
            return platformService.ShareSupportLog(fileName, title);
        }

        public static Task ShareAdvancedTestingLog(string fileName, string title)
        {
            return platformService.ShareAdvancedTestingLog(fileName, title);
        }

        public static Task ShareMessage(string logs, string title)
        {
            return platformService.ShareMessage(logs, title);
        }

        public static async Task CloseShareDialogue()
        {
            // Awaited rather than returned, so any fault from the platform task surfaces through
            // this method's own task.
            await platformService.CloseShareDialogue();
        }

        public static async Task<object> getLocation()
        {
            // The result is an untyped object that callers must cast. Platforms that do not
            // override getLocation complete with null.
            return await platformService.getLocation();
        }

        public static async Task<object> getLocation(string address)
        {
            return await platformService.getLocation(address);
        }

        public static void LogEssentialsInfo()
        {
            platformService.LogEssentialsInfo();
        }

        public static Point GetPointOnScreen(View view)
        {
            return platformService.GetPointOnScreen(view);
        }

        /// <summary>
        /// The result comes back through onResult rather than a return value. With the base
        /// implementation the callback is never invoked.
        /// </summary>
        public static void GetGoogleIdToken(string token, Action<string> onResult)
        {
            platformService.GetGoogleIdToken(token, onResult);
        }

        public static Task<ReaderType> AddCredentialToExternalWallet(string base64Content)
        {
            return platformService.AddCredentialToExternalWallet(base64Content);
        }

        public static Task<string> ProcessLoginByUrl(string url)
        {
            return platformService.ProcessLoginByUrl(url);
        }

        public static Task<Action> ShowValidateBioUI()
        {
            return platformService.ShowValidateBioUI();
        }

        public static async Task<string> getSecurityData(String challenge)
        {
            return await platformService.getSecurityData(challenge);
        }

        public static bool isSupportOsVersion(int major, int minor)
        {
            return platformService.isSupportOsVersion(major, minor);
        }

        /// <summary>
        /// These integrity checks only relay the platform's answer. Nothing here combines or caches
        /// them, so each call runs the platform check again.
        /// </summary>
        public static bool validateSignature()
        {
            return platformService.validateSignature();
        }

        public static bool validateStores()
        {
            return platformService.validateStores();
        }

        public static bool isDebugMode()
        {
            return platformService.isDebugMode();
        }

        public static bool isFoundDangerousProps()
        {
            return platformService.isFoundDangerousProps();
        }

        public static Task<bool> isRootedByTrustProcess()
        {
            return platformService.isRootedByTrustProcess();
        }

        public static bool isSimulator()
        {
            return platformService.isSimulator();
        }

        public static bool validateDexCrc(){
            return platformService.validateDexCrc();
        }

        // The pages pushed through ContentPage.PushAsync: a page of a type kept here is handed
        // back (and taken off) when that type is pushed again.
        private const int MAX_NAVIGATING_ITEMS = 10;
        /// <summary>
        /// Items are kept in insertion order. popNavigatingItems relies on that order to pick the
        /// most recently added item of a type, and the same type may appear more than once.
        /// </summary>
        private static readonly List<object> navigatingItems = new List<object>();

        public static bool inNavigatingStack(object item)
        {
            lock (syncRoot)
            {
                // Matches on exact runtime type, so an instance of a subclass does not match an
                // entry of its base type. A null item returns false without the lambda comparing
                // anything.
                return item != null && navigatingItems.Exists(i => i.GetType() == item.GetType());
            }
        }

        public static object popNavigatingItems(object item)
        {
            lock (syncRoot)
            {
                // For example, with the list [A1, B1, A2], popping any A instance returns A2 and
                // leaves [A1, B1]. Popping a C instance removes nothing and returns the argument
                // itself.
                int index = navigatingItems.FindLastIndex(i => i.GetType() == item.GetType());
                if (index < 0) return item;
                var found = navigatingItems[index];
                navigatingItems.RemoveAt(index);
                return found;
            }
        }

        public static bool isNavigationStackExpandable()
        {
            lock (syncRoot)
            {
                // With MAX_NAVIGATING_ITEMS at 10, a count of 9 gives true and a count of 10 gives
                // false.
                return navigatingItems.Count < MAX_NAVIGATING_ITEMS;
            }
        }

        public static void pushNavigatingItems(object item)
        {
            lock (syncRoot)
            {
                // Adds unconditionally, so the size limit holds only when callers first check
                // isNavigationStackExpandable.
                navigatingItems.Add(item);
            }
        }
    }
}
