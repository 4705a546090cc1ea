/*
 * Platform capabilities that shared code calls. They cover OS version and orientation, Bluetooth,
 * NFC, location and notification requests, file and cache handling, and sharing logs and messages.
 * They also cover screen securing, location lookup, adding credentials to an external wallet, and
 * checks on the app and device.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Cyteno.Core.Services;
#nullable enable
namespace Platform
{
    public interface IPlatformService
    {
        bool isSupportOsVersion(int major, int minor);
        LaunchState GetVersionTrackingInfo();
        void ChangeOrientation(int orientation);
        void CheckLocation();
        bool CheckBluetoothPermission();
        bool CheckNoInternetException(Exception ex);
        void CloseApp();
        bool DeleteDirectory(string path);
        bool ClearCache();
        IList<string> GetFiles(string path, string extension);
        /// <summary>
        /// The overload adds a DeviceFolder to choose the base folder.
        /// </summary>
        IList<string> GetFiles(string path, DeviceFolder folder, string extension);
        string GetResourceContent(string name);
        void GoPhoneSetting();
        void RequestBluetooth();
        void RequestNfc();
        bool IsSupportNfc();
        void RequestNotifications();
        bool IsBluetoothEnabled();
        void ShowLoadingStatus(bool val);
        void UpdateTracking();
        string UnZip(string path);
        bool IsLocationGrant();
        bool IsLocationAlways();
        bool IsInBackground();
        void SecureScreen();
        Task GetSecureScreenShowingTask();
        Task ShareLog(string fileName, string title);

        Task ShareSupportLog(string fileName, string title);
        Task ShareAdvancedTestingLog(string fileName, string title);
        /// <summary>
        /// The token comes back through the onResult callback, not as a return value.
        /// </summary>
        void GetGoogleIdToken(string token, Action<string> onResult);
        Task ShareMessage(string logs, string title);
        Task CloseShareDialogue();

        /// <summary>
        /// Yields an untyped object; the overload looks the location up from an address.
        /// </summary>
        Task<object> getLocation();
        Task<object> getLocation(string address);
        void LogEssentialsInfo();
        /// <summary>
        /// Returns a Xamarin.Forms Point for the view's position on screen.
        /// </summary>
        Point GetPointOnScreen(View view);

        Task<ReaderType> AddCredentialToExternalWallet(string base64Content);
        Task<string?> ProcessLoginByUrl(string url);
        Task<Action?> ShowValidateBioUI();
        /// <summary>
        /// Takes a challenge string and yields a string that may be null.
        /// </summary>
        Task<string?> getSecurityData(string challenge);
        /// <summary>
        /// These checks return bool synchronously; isRootedByTrustProcess is the only one of them
        /// that must be awaited.
        /// </summary>
        bool validateSignature();
        bool validateDexCrc();
        bool validateStores();
        bool isDebugMode();
        bool isSimulator();
        bool isFoundDangerousProps();
        Task<bool> isRootedByTrustProcess();
     }
}
