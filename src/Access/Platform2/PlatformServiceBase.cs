/*
 * Gives platform-specific services a shared base in which nearly every public IPlatformService
 * member either forwards to a protected virtual do… hook or is itself virtual. The defaults are
 * harmless: empty actions, fixed booleans, empty strings, completed tasks or null results. A
 * derived class overrides only the hooks its platform supports. File listing first checks, through
 * the core Device helper, that the directory exists in the chosen device folder, then builds the
 * path and passes it to doGetFiles.
 */
using Cyteno.Core.Services;
using System;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Cyteno.Core.Extensions;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Platform;
using Messages;

namespace Platform2
{
    public abstract class PlatformServiceBase : IPlatformService
    {
        /// <summary>
        /// GetVersionTrackingInfo returns this as is; nothing here assigns it, so it keeps its
        /// default until a subclass stores a value.
        /// </summary>
        protected LaunchState versionTracking;

        public abstract bool IsLocationGrant();

        public abstract bool IsLocationAlways();

        public abstract bool IsInBackground();

        public abstract void LogEssentialsInfo();

        /// <summary>
        /// The GetFiles overload without a folder argument uses this hook, so overriding it moves
        /// the existence check and the path base together.
        /// </summary>
        protected virtual DeviceFolder GetDeviceFolder()
        {
            return DeviceFolder.MyDocuments;
        }

        public LaunchState GetVersionTrackingInfo()
        {
            return versionTracking;
        }
        public void ChangeOrientation(int orientation)
        {
            doChangeOrientation(orientation);
        }

        public void CheckLocation()
        {
            doCheckLocation();
        }

        public bool CheckBluetoothPermission()
        {
            return doCheckBluetoothPermission();
        }

        public bool CheckNoInternetException(Exception ex)
        {
            // A WebException counts as a network failure on every platform. Only other exception
            // types reach the platform hook, which answers false by default.
            if (ex is WebException) return true;
            return doCheckNoInternetException(ex);
        }

        public void CloseApp()
        {
            doCloseApp();
        }

        public bool DeleteDirectory(string path)
        {
            return doDeleteDirectory(path);
        }
        public bool ClearCache()
        {
            return doClearCache();
        }

        /// <summary>
        /// The orientation and location hooks do nothing by default, so the public calls are silent
        /// no-ops on platforms that do not override them.
        /// </summary>
        protected virtual void doChangeOrientation(int orientation) { }

        protected virtual void doCheckLocation() { }

        protected virtual bool doCheckBluetoothPermission()
        {
            return true;
        }

        protected virtual bool doCheckNoInternetException(Exception ex)
        {
            return false;
        }

        protected virtual void doCloseApp()
        {
            // Closing the app has no default: without an override, CloseApp throws rather than
            // doing nothing.
            throw new Exception(LogMessages.Dy());
        }

        protected virtual bool doDeleteDirectory(string path)
        {
            return false;
        }

        /// <summary>
        /// Defaults to success, so callers see a cleared cache on platforms that do nothing.
        /// </summary>
        protected virtual bool doClearCache()
        {
            return true;
        }

        /// <summary>
        /// Directory.GetFiles with only a path lists the files directly in that directory, not in
        /// its subdirectories.
        /// </summary>
        protected virtual IList<string> doGetFiles(string path, string extension)
        {
            return Directory.GetFiles(path).ToList();
        }

        protected virtual string doGetResourceContent(string name)
        {
            return string.Empty;
        }

        protected virtual void doRequestBluetooth() { }

        protected virtual void doRequestNfc() { }
        protected virtual bool hasNfc() { return false; }

        protected virtual void doRequestNotifications() { }
       
        protected virtual bool doCheckBluetooth()
        {
            return false;
        }

        protected virtual void doShowLoadingStatus(bool val)
        {
        }

        protected virtual void doUpdateTracking()
        {
        }

        protected virtual string doUnZip(string path) { return string.Empty; }

        public IList<string> GetFiles(string path, string extension)
        {
            // Returns null, not an empty list, when the directory is absent, so callers must check
            // for null. For example, a missing relative path under MyDocuments yields null and
            // doGetFiles is never called.
            if (Cyteno.Core.Services.Device.DirectoryExists(path, GetDeviceFolder()))
            {
                // The hook receives the path built from the folder and the relative path, not the
                // caller's relative path alone.
                var fullpath = Cyteno.Core.Services.Device.Path(GetDeviceFolder(), path);
                return doGetFiles(fullpath, extension);
            }
            return null;
        }

        /// <summary>
        /// Works the same as the overload above, but the caller chooses the device folder instead
        /// of GetDeviceFolder.
        /// </summary>
        public IList<string> GetFiles(string path, DeviceFolder folder, string extension)
        {
            if (Cyteno.Core.Services.Device.DirectoryExists(path, folder))
            {
                var fullpath = Cyteno.Core.Services.Device.Path(folder, path);
                return doGetFiles(fullpath, extension);
            }
            return null;
        }

        public string GetResourceContent(string name)
        {
            return doGetResourceContent(name);
        }

        public virtual void GoPhoneSetting()
        {
        }

        public void RequestBluetooth()
        {
            doRequestBluetooth();
        }
        public void RequestNfc()
        {
            doRequestNfc();
        }
        public bool IsSupportNfc()
        {
            return hasNfc();
        }

        public void RequestNotifications()
        {
            doRequestNotifications();
        }
      
        public bool IsBluetoothEnabled()
        {
            return doCheckBluetooth();
        }

        /// <summary>
        /// This method is public and virtual, so it can be overridden directly. GetPointOnScreen
        /// only forwards to it, and the default result is the zero point.
        /// </summary>
        public virtual Point doGetPointOnScreen(View view)
        {
            return new Point();
        }

        public void ShowLoadingStatus(bool val)
        {
            doShowLoadingStatus(val);
        }

        public void UpdateTracking()
        {
            doUpdateTracking();
        }

        public string UnZip(string path)
        {
            return doUnZip(path);
        }

        public virtual void SecureScreen()
        {
        }

        public virtual Task GetSecureScreenShowingTask()
        {
            return Task.CompletedTask;
        }

        public virtual Task ShareLog(string fileName, string title)
        {
            return Task.CompletedTask;
        }

        public virtual Task ShareMessage(string logs, string title)
        {
            return Task.CompletedTask;
        }

        public virtual Task CloseShareDialogue()
        {
            return Task.CompletedTask;
        }

        public virtual Task<object> getLocation()
        {
            return Task.FromResult<object>(null);
        }

        public virtual Task<object> getLocation(String address)
        {
            return Task.FromResult<object>(null);
        }

        public Point GetPointOnScreen(View view)
        {
            return doGetPointOnScreen(view);
        }

        public virtual void GetGoogleIdToken(string token, Action<string> onResult)
        {
        }

        /// <summary>
        /// Returns default(ReaderType) and ignores the content unless a subclass overrides it.
        /// </summary>
        public virtual Task<ReaderType> AddCredentialToExternalWallet(string base64Content)
        {
            return Task.FromResult(default(ReaderType));
        }

        public virtual Task<string> ProcessLoginByUrl(string url)
        {
            return Task.FromResult<string>(null);
        }

        public virtual Task<Action> ShowValidateBioUI()
        {
            return Task.FromResult<Action>(null);
        }

        /// <summary>
        /// Returns null for any challenge unless a subclass overrides it.
        /// </summary>
        public virtual Task<string> getSecurityData(String challenge){
            return Task.FromResult<string>(null);
        }

        public virtual bool isSupportOsVersion(int major, int minor)
        {
            return true;
        }

        public virtual Task ShareSupportLog(string fileName, string title)
        {
            return Task.CompletedTask;
        }

        public virtual Task ShareAdvancedTestingLog(string fileName, string title)
        {
            return Task.CompletedTask;
        }
        /// <summary>
        /// The integrity checks from here down default to passing results: the validations report
        /// true and the detection checks report false, so a platform without overrides passes all
        /// of them.
        /// </summary>
        public virtual bool validateSignature(){
            return true;
        }

        public virtual bool validateDexCrc() {
            return true;
        }

        public virtual bool validateStores(){
            return true;
        }

        public virtual bool isDebugMode(){
            return false;
        }

        public virtual bool isSimulator(){
            return false;
        }

        public virtual bool isFoundDangerousProps(){
            return false;
        }

        /// <summary>
        /// Completes synchronously with false; overrides can run real asynchronous work.
        /// </summary>
        public virtual Task<bool> isRootedByTrustProcess(){
            return Task.FromResult<bool>(false);
        }

    }
}
