/*
 * Static helpers for the access app: they sort network and server exceptions, gather and zip
 * diagnostic logs, point the app at a server and store its BLE UUIDs, work out a reader's
 * anti-passback state, map feedback and passcode settings to values, and build card images and
 * activity-log rows. Most UI builders forward to the object from
 * SessionState.GetInstance().GetPrimaryCredentials(), so that session must be set up before they
 * are called. Zipping runs in a fixed order: optional pruning, then device and app details are
 * written through Log, then the folder's files are archived. Shared state lives in
 * Configuration.Get(), the ManagerRegistry stores and SessionState; this part of the class holds
 * only constants.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using Platform;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Heper.Models;
using com.cyrodor.Access.HelperUtils;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Newtonsoft.Json;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Log = Cyteno.Core.Services.Log;

namespace com.cyrodor.Access.Utils
{
    public static partial class UtilsHelper
    {
        /// <summary>
        /// These exception type names are matched by simple name only, so a type with the same name
        /// in any namespace counts, and this file needs no reference to the assemblies that define
        /// them.
        /// </summary>
        private const string HTTP_REQUEST_EXCEPTION = "HttpRequestException";
        private const string WEB_EXCEPTION = "WebException";
        private const string TIMEOUT_EXCEPTION = "TimeoutException";
        private const string SERVER_EXCEPTION = "ServerException";
        private const string TAG = "[com.cyrodor.Access.Utils.UtilsHelper]";

        public const string INVALID_BEACON_UUID = "INVALID_BEACON_UUID";
        public const int CHANGE_PICKER_OK = int.MinValue;
        public const string IMG_HID_CARD_BG = "hid_card_bg.png";
        public const string IMG_FARPOINTE_CARD_BG = "far_pointe_card_bg.png";
        public const string IMG_INDALA_CARD_BG = "indala_card_bg.png";
        public const string IMG_PKI_CARD_BG = "pki_card_bg.png";
        /// <summary>
        /// Cell padding as left, top, right, bottom: 15 on the left, 5 on the top and right, none
        /// at the bottom.
        /// </summary>
        public static readonly Thickness ANDROID_PADDING_CELL = new Thickness(15, 5, 5, 0);

        /// <summary>
        /// A network failure (by its type name, a NetworkException or no internet) or a server
        /// failure (a ServerException or the server's ApiException) is shown to the user and
        /// counts as handled; any other exception is left to the caller.
        /// </summary>
        public static bool NetworkAndServerExceptHandle(Exception ex)
        {
            if (ex == null)
            {
                return false;
            }

            // The type's own Name is compared, not its base types, so a subclass of one of the
            // named exceptions with a different name isn't matched by these string checks.
            var name = ex.GetType().Name;
            bool isNetwork = name == HTTP_REQUEST_EXCEPTION || name == WEB_EXCEPTION || name == TIMEOUT_EXCEPTION
                || ex is Cyteno.Core.Webs.NetworkException || ApplicationService.CheckNoInternetException(ex);
            bool isServer = name == SERVER_EXCEPTION || ex is com.cyrodor.Access.Server.ApiException;
            if (!isNetwork && !isServer)
            {
                return false;
            }

            // Only exceptions that pass one of the two checks reach here; the primary credentials
            // object handles them with its flag set to true, and the caller sees true and should
            // not report the error again.
            SessionState.GetInstance().GetPrimaryCredentials().ExceptionHandled(ex, true);
            return true;
        }

        private static void doClearLogFiles(string logPath)
        {
            // GetFiles can return bare file names or full paths, so each entry is checked for
            // logPath before deleting.
            var listF = ApplicationService.GetFiles(logPath);
            Log.Debug("LogFiles", $"Count of log files = {listF.Count}");

            // One try wraps the whole loop: the first file that fails to delete stops the
            // remaining deletions in this folder, and the error is only logged.
            try
            {
                foreach (var strF in listF)
                {
                    File.Delete(strF.Contains(logPath) ? strF : logPath + "/" + strF);
                }

                // The folder is listed again after deleting so the log shows how many files
                // survived, which helps when a delete failed partway.
                var list = ApplicationService.GetFiles(logPath);
                Log.Debug("LogFiles", $"Count of log files after clearing = {list.Count}");
            }
            catch (Exception e)
            {
                Log.Exception("LogUtils", "ClearLogFiles exception", e);
            }
        }

        /// <summary>
        /// Each of the three folders is cleared in its own doClearLogFiles call, so a failure in
        /// one folder doesn't prevent the others from being cleared.
        /// </summary>
        public static void ClearLogFiles()
        {
            // main log files
            doClearLogFiles(Log.GetLogPath());
            // support log files
            doClearLogFiles(Log.GetSupportLogPath());
            // testing log files
            doClearLogFiles(Log.GetAdvancedTestingLogPath());
        }

        /// <summary>
        /// Separator line written before and after each block of diagnostic output, so the blocks
        /// are easy to find in a zipped log.
        /// </summary>
        private const string LINE = "-----------------------------------------------------------------";
        private const int MAX_RETRY_COUNT = 3;
        /// <summary>
        /// isSupport drops the leashing line for support logs; the advanced-testing and main zips
        /// pass false and include it.
        /// </summary>
        private static void showDeviceInfoLog(bool isSupport)
        {
            TaskRunner.RunAndSuppressError(() =>
            {
                var info = Cyteno.Core.Services.Device.Info;
                Log.Debug("Device", LINE);
                Log.Debug("-", $"OS: {info.OS}");
                Log.Debug("-", $"OSVersion: {info.OSVersion}");
                Log.Debug("-", $"Hardware: {info.Hardware}");
                Log.Debug("-", $"AppBuildNumber: {info.AppBuildNumber}");
                Log.Debug("-", $"Model: {info.Model}");
                Log.Debug("-", $"BatteryLevel: {Xamarin.Essentials.Battery.ChargeLevel}");
                Log.Debug("-", $"NetworkAccess: {Xamarin.Essentials.Connectivity.NetworkAccess}");
                Log.Debug("-", "NetworkAccessType:");
                // ConnectionProfiles is null-guarded, so when the platform reports no profiles
                // only the heading line is written.
                Xamarin.Essentials.Connectivity.ConnectionProfiles?.ForEach(profile => { Log.Debug("-", $"     {profile}"); });

                if (!isSupport)
                {
                    Log.Debug("-", $"Leashing: {Configuration.Get().LeashingMode} - Leashing power: {Configuration.Get().LeashingModePower} - scanning: {Configuration.Get().HybridMode}");
                }

                Log.Debug("Device", LINE);
            });
        }

        private static void showSensorInfoLog()
        {
            TaskRunner.RunAndSuppressError(() =>
            {
                Log.Debug("Sensor", LINE);
                var lstSensors = ManagerRegistry.Readers.GetAll();
                foreach (var s in lstSensors)
                {
                    // GetName prefers the reader's friendly name and falls back to its Name when
                    // that one is empty.
                    Log.Debug("-", $"Name: {GetName(s)}, Version: {s.Version}, ActivationRange: {s.ActivationDistance}");
                }

                Log.Debug("Sensor", LINE);
            });
        }

        private static void showCredentialInfoLog()
        {
            Log.Debug("Credential", LINE);
            // Each credential's lookup runs in its own RunAndSuppressError call rather than one
            // call around the whole loop.
            foreach (var cre in ManagerRegistry.BuildingAccesses.GetAll())
            {
                TaskRunner.RunAndSuppressError(() =>
                {
                    // The lookup walks credential to card system to building system to company;
                    // each step is skipped with a null once a link is missing, so the line is
                    // still written with empty fields.
                    var cs = ManagerRegistry.CardSystems.Get(cre.CardSystemID);
                    var bs = cs != null ? ManagerRegistry.BuildingSystems.Get(cs.BuildingSystemID) : null;
                    var org = bs != null ? ManagerRegistry.Companies.Get(bs.CompanyID) : null;
                    var user = ManagerRegistry.Users.Get(cre.UserID);
                    var setting = ManagerRegistry.WalletCredentialSettings.Get(cre.ID);
                    var channels = string.Join(",", cs?.TransportChannels);
                    Log.Debug("-",
                        $"ID: {cre?.ID}, Username: {user?.UserName}, Org: {org?.Name}, IS: {bs?.Domain}, Auto-Authenticate: {setting?.AutoAuthenticateMode.Value}, AntiPassback: {setting?.AntiPassback.Value}, Channels: {channels}");
                });
            }

            Log.Debug("Credential", LINE);
        }

        private static void showUserInfoLog()
        {
            Log.Debug("User", LINE);
            // As with credentials, each user is logged in its own RunAndSuppressError call, and
            // the company is looked up from the user's CompanyID.
            foreach (var user in ManagerRegistry.Users.GetAll())
            {
                TaskRunner.RunAndSuppressError(() =>
                {
                    var org = ManagerRegistry.Companies.Get(user.CompanyID);
                    Log.Debug("-",
                        $"ID: {user?.ID}, Username: {user?.UserName}, Org: {org?.Name}, IsActive: {user?.IsActive}, IsInWorkingTime: {user?.IsInWorkingTime()}, IsUniversalUser: {user?.IsUniversalUser}");
                });
            }

            Log.Debug("User", LINE);
        }

        private static void showAppSetting()
        {
            TaskRunner.RunAndSuppressError(() =>
            {
                Log.Debug("Settings", LINE);
                Log.Debug("-", $"AutoStartBaseOnLocation: {Configuration.Get().AutoStartBaseOnLocation}");
                Log.Debug("-", $"PasscodeEnable: {Configuration.Get().PasscodeEnable}");
                Log.Debug("-", $"LeashingModePower: {Configuration.Get().LeashingModePower}");
                Log.Debug("-", $"EnableUniversalCredential: {Configuration.Get().EnableUniversalCredential}");
                Log.Debug("Settings", LINE);
            });
        }

        private static void showServiceStatus()
        {
            // The lambda is async because the advertising state is awaited; the two leashing
            // devices and the app manager's state are read synchronously before that.
            TaskRunner.RunAndSuppressError(async () =>
            {
                Log.Debug("Services", LINE);
                Log.Debug("-", $"Leashing StateOn: {LeashingManager.GetConnectionDevice().IsOn()}");
                Log.Debug("-", $"Scanning StateOn: {LeashingManager.GetScanningDevice().IsOn()}");
                Log.Debug("-", $"IsBleOn: {AppManager.GetInstance().IsAppActive}");
                Log.Debug("-", $"BleState: {AppManager.GetInstance().CurrentState}");
                var isAdvertising = await LeashingManager.isAdvertising();
                Log.Debug("-", $"IsAdvertising: {isAdvertising}");
                Log.Debug("Services", LINE);
            });
        }

        /// <summary>
        /// Prunes the support log folder before it is zipped; nothing happens if the folder doesn't
        /// exist.
        /// </summary>
        public static void MaintainSupportLogFiles()
        {
            var logPath = Log.GetSupportLogPath();
            bool existed = System.IO.Directory.Exists(logPath);
            if (!existed)
            {
                return;
            }

            // Cutoff is ten minutes before now by local time; only .txt files whose creation time
            // is earlier are deleted, so a file created five minutes ago stays in the zip.
            DateTime limit = DateTime.Now.AddMinutes(-10);
            var oldFiles = System.IO.Directory.EnumerateFiles(logPath, "*.txt").Where(file => new FileInfo(file).CreationTime < limit).ToArray();
            oldFiles?.ForEach(File.Delete);
        }

        /// <summary>
        /// Each name starts with a slash because it is appended straight onto a folder path in
        /// doZipLogFiles, with no Path.Combine.
        /// </summary>
        const string LOG_ZIP = "/log.zip";
        const string SUPPORT_LOG_ZIP = "/login_log.zip";
        const string ADVANCED_TESTING_LOG_ZIP = "/test_log.zip";
        /// <summary>
        /// Support logs are pruned to the last ten minutes first, then device details are written
        /// with isSupport set to true, then the folder is zipped; clearLogFiles removes each source
        /// file after it is archived.
        /// </summary>
        public static string ZipSupportLogFiles(bool clearLogFiles, string outPuthPath = null)
        {
            MaintainSupportLogFiles();
            string logPath = Log.GetSupportLogPath();
            string zipFileName = SUPPORT_LOG_ZIP;
            showDeviceInfoLog(true);

            return doZipLogFiles(logPath, zipFileName, clearLogFiles, outPuthPath);
        }

        public static string ZipAdvancedTestingLogFiles(bool clearLogFiles, string outPuthPath = null)
        {
            string logPath = Log.GetAdvancedTestingLogPath();
            string zipFileName = ADVANCED_TESTING_LOG_ZIP;
            showDeviceInfoLog(false);

            return doZipLogFiles(logPath, zipFileName, clearLogFiles, outPuthPath);
        }

        /// <summary>
        /// The main log zip gathers the most details: device, readers, credentials, users, service
        /// state and settings are written through Log in that order before the folder is archived.
        /// </summary>
        public static string ZipLogFiles(bool clearLogFiles, string outPuthPath = null)
        {
            string logPath = Log.GetLogPath();
            string zipFileName = LOG_ZIP;
            showDeviceInfoLog(false);
            showSensorInfoLog();
            showCredentialInfoLog();
            showUserInfoLog();
            showServiceStatus();
            showAppSetting();
            return doZipLogFiles(logPath, zipFileName, clearLogFiles, outPuthPath);
        }

        /// <summary>
        /// Zips every file of logPath into zipFileName, placed in outPuthPath or else beside the
        /// log folder. Returns the zip's full path, or null when nothing could be zipped.
        /// </summary>
        private static string doZipLogFiles(string logPath, string zipFileName, bool clearLogFiles, string outPuthPath)
        {
            // An empty or missing file list returns null without creating or deleting any zip.
            var files = ApplicationService.GetFiles(logPath);
            if (files == null || files.Count == 0)
            {
                return null;
            }

            // With no outPuthPath the zip goes in the log folder's parent: a logPath of
            // /data/logs/main and LOG_ZIP give /data/logs/log.zip.
            string destinationZipFullPath = (outPuthPath ?? Path.GetDirectoryName(logPath)) + zipFileName;
            // An existing zip of the same name is deleted first, because ZipArchiveMode.Create
            // needs a fresh file.
            if (File.Exists(destinationZipFullPath))
            {
                File.Delete(destinationZipFullPath);
            }

            // The caller gets the path only when QuickZip confirms the archive file exists; any
            // exception during zipping yields null.
            return QuickZip(logPath, files, destinationZipFullPath, clearLogFiles) ? destinationZipFullPath : null;
        }

        private static bool QuickZip(string logPath, IList<string> filesToZip, string destinationZipFullPath, bool clearLogFiles)
        {
            //Zipping the files
            try
            {
                using (ZipArchive archive =
                    System.IO.Compression.ZipFile.Open(destinationZipFullPath, ZipArchiveMode.Create))
                {
                    foreach (var strF in filesToZip)
                    {
                        // An entry that already contains logPath is used as the full path and
                        // stored in the zip by file name only; a bare name is joined to logPath
                        // with a slash and stored under that bare name.
                        string fullFilePath = strF.Contains(logPath) ? strF : logPath + "/" + strF;
                        string fileNameToSaveInZip = strF.Contains(logPath) ? Path.GetFileName(strF) : strF;
                        archive.CreateEntryFromFile(fullFilePath, fileNameToSaveInZip, CompressionLevel.Optimal);
                        if (clearLogFiles)
                        {
                            File.Delete(fullFilePath);
                        }
                    }
                }

                // The check runs after the using block has disposed the archive, so the zip has
                // been written out by then.
                return System.IO.File.Exists(destinationZipFullPath);
            }
            catch (Exception e)
            {
                Log.Exception("LogUtils", "QuickZip exception", e);
                return false;
            }
        }

        private static string GetName(Reader reader)
        {
            if (!string.IsNullOrEmpty(reader.FriendlyName))
            {
                return reader.FriendlyName;
            }

            return reader.Name;
        }

        /// <summary>
        /// Reads the portal settings, then either reconfigures the server URL and returns false
        /// when the server's latest app is not this app or its test variant, or configures the
        /// session token and starts authentication and returns true.
        /// </summary>
        public static async Task<bool> ConfigServerApi(string url, CancellationToken cancellationToken = default)
        {
            var portalSettings = await FSBServerApi.GetInstance().SettingApi()
                .SettingsGetPortalSettingsAsync(string.Empty, cancellationToken);

            // An empty url falls back to the root server API URL, so the reconfigure paths below
            // still have a target.
            string serverUrl =
                !string.IsNullOrEmpty(url) ? url : FSBServerApi.GetInstance().GetRootServerApiUrl();
            // The app name is read with ?. so a missing LatestAppVersion makes both comparisons
            // unequal and takes the reconfigure branch.
            if (portalSettings.LatestAppVersion?.AppName != AppInfo.APP_NAME &&
                portalSettings.LatestAppVersion?.AppName != AppInfo.APP_NAVE_TEST)
            {
                await ConfigServerUrl(serverUrl, default, obj => { });
                return false;
            }

            string valueEncrypted = portalSettings.LatestAppVersion?.Checksum;
            // The token is set up from the portal checksum and the latest version's version and
            // variant; the callback reconfigures the server URL when configureToken reports false.
            SessionState.GetInstance().configureToken(portalSettings.Checksum,
                portalSettings.LatestAppVersion?.Version,
                portalSettings.LatestAppVersion?.Variant,
                AppInfo.APP_NAME,
                AppInfo.APP_NAVE_TEST,
                result =>
                {
                    if (!result)
                    {
                        ConfigServerUrl(serverUrl, default, obj => { });
                    }
                });
            // Authentication is requested with the latest version's checksum, and the flag set
            // afterwards marks that the settings should be updated when that request task
            // completes.
            SessionState.GetInstance().doCheckAndRequestAuthentication(valueEncrypted);
            SessionState.GetInstance().requestAuthTaskCompleteUpdateSetting = true;
            return true;
        }

        public static async Task<bool> ConfigServerUrl(
            string url,
            CancellationToken cancellationToken = default,
            Action<string> onResult = null,
            Action<ErrorCodes> onError = null)
        {
            // The URL is stored and all stored device settings are removed before the new portal
            // settings are fetched, so no settings from the previous server remain.
            Configuration.Get().SetUse(url);
            await ManagerRegistry.DeviceSettings.DeleteAllAsync();
            var settings = await FSBServerApi.GetInstance()
                .SettingApi().SettingsGetPortalSettingsAsync(string.Empty, cancellationToken);
            Log.Debug(TAG, $"ConfigServerUrl settings: {JsonConvert.SerializeObject(settings)}");
            // A null response, or one with no BLE UUIDs, is replaced by a settings object holding
            // only the standard UUID, parsed as base-16 into an int, so something is always
            // persisted.
            if (settings == null || settings.BLEAccessUUIDs == null || settings.BLEAccessUUIDs.Length == 0)
            {
                var bleUUIDs = Convert.ToInt32(Configuration.STANDARD_BLE_UUID, 16);
                settings = new PortalSettings()
                {
                    BLEAccessUUIDs = new long[] { bleUUIDs }
                };
                // onResult gets the UUID as upper-case hex without a prefix: a value of 255 is
                // reported as FF.
                onResult?.Invoke(bleUUIDs.ToString("X"));
            }
            else
            {
                onResult?.Invoke(settings.BLEAccessUUIDs.FirstOrDefault().ToString("X"));
            }

            // PersistPortalSettings returns a tuple whose second item is the error code; only
            // ERROR_OK counts as success, and any other code is passed to onError and makes the
            // result false.
            var result = await Tasks.PersistPortalSettings(settings);
            bool retValue = result.Item2 == ErrorCodes.ERROR_OK;
            if (!retValue)
            {
                onError?.Invoke(result.Item2);
            }

            return retValue;
        }

        public static ImageSource Base64ToImage(string base64String)
        {
            // The Base64 text is decoded once here; the stream factory handed to ImageSource
            // returns that same MemoryStream.
            var data = base64String.Base64Bytes();
            System.IO.Stream stream = new System.IO.MemoryStream(data);
            return ImageSource.FromStream(() => stream);
        }

        public static Stream Base64ToByteStream(string base64String)
        {
            var data = base64String.Base64Bytes();
            return new System.IO.MemoryStream(data);
        }

        /// <summary>
        /// A buzzer setting turns on both flags, a vibrate setting turns on only vibrate, and any
        /// other value leaves both false; the int is cast to AccessFeedbackType without a range
        /// check.
        /// </summary>
        public static void GetAccessFeedback(int value, out bool vibrate, out bool buzzer)
        {
            vibrate = false;
            buzzer = false;
            var feedBackType = (AccessFeedbackType)value;
            buzzer = feedBackType == AccessFeedbackType.Buzzer;
            vibrate = buzzer || feedBackType == AccessFeedbackType.Vibrate;
        }

        /// <summary>
        /// The custom beacon UUID, when set, is appended after the built-in advertisement UUIDs;
        /// otherwise the built-in collection is returned as it is.
        /// </summary>
        public static string[] GetAdvertisementUUID()
        {
            string customBeaconUUID = Configuration.Get().GetBeaconUUID(true);
            return !string.IsNullOrEmpty(customBeaconUUID)
                ? STICKER.BLEAdvertisementServiceUUIDCollection.Concat(new[] { customBeaconUUID }).ToArray()
                : STICKER.BLEAdvertisementServiceUUIDCollection;
        }

        /// <summary>
        /// With getNew the custom UUID is returned as read, even when empty; otherwise an empty
        /// custom value falls back to the standard UUID declared below.
        /// </summary>
        public static string GetBeaconUUID(bool getNew = false)
        {
            const string STANDARD_BLE_UUID = "FCCF3FB0-4E1C-11E6-BEB8-9E71128CAE77";
            string customBeaconUUID = Configuration.Get().GetBeaconUUID(true);
            if (getNew)
            {
                return customBeaconUUID;
            }

            string serviceUUID = STANDARD_BLE_UUID;
            if (!string.IsNullOrEmpty(customBeaconUUID))
            {
                serviceUUID = customBeaconUUID;
            }

            return serviceUUID;
        }

        /// <summary>
        /// Works out whether a reader is still within its anti-passback window for the credential
        /// baID, and how many milliseconds remain.
        /// </summary>
        public static AntiPassbackInfo checkAndGetAntipassbackInfo(Reader reader, long baID)
        {
            // A null reader is reported as in anti-passback, so callers hold off rather than act
            // on a missing reader.
            if (reader == null)
            {
                return new AntiPassbackInfo()
                {
                    IsInAntipassbackState = true
                };
            }

            // DateTime.MinValue means the reader has not been used yet, so there is no window to
            // check.
            if (reader.LastAntipassbackTime == DateTime.MinValue)
            {
                return new AntiPassbackInfo()
                {
                    IsInAntipassbackState = false
                };
            }

            double antipassbackSetting =
                ManagerRegistry.WalletCredentialSettings.Get(baID)?.AntiPassbackValue ?? double.MinValue;
            // When no per-credential setting is stored, the value is double.MinValue, and the
            // app-wide ReopenDoor value is used instead.
            if (antipassbackSetting == double.MinValue)
            {
                antipassbackSetting = Configuration.Get().ReopenDoor;
            }

            // The reader's own anti-passback value wins when it is larger than the setting, except
            // when it equals 65280, which is ignored; a setting of 5 and a reader value of 10 give
            // a 10 second window.
            if (reader.AntiPassBack != 65280d && reader.AntiPassBack > antipassbackSetting)
            {
                antipassbackSetting = reader.AntiPassBack;
            }

            // LastAntipassbackTime is subtracted from UtcNow, so it has to be stored in UTC for
            // this gap to be right.
            double lastAccessDistanceMillis = DateTime.UtcNow.Subtract(reader.LastAntipassbackTime).TotalMilliseconds;
            double antiPassbackMillis = antipassbackSetting * 1000;
            var antipassbackInfo = new AntiPassbackInfo()
            {
                SensorAntiPassbackTime = reader.AntiPassBack,
                TimeMiniSecs = antiPassbackMillis
            };
            // A zero or negative gap means the stored time is now or later; it is reset to now and
            // the reader is treated as free.
            if (lastAccessDistanceMillis <= 0)
            {
                reader.LastAntipassbackTime = DateTime.UtcNow;
                antipassbackInfo.IsInAntipassbackState = false;
                antipassbackInfo.TimeRemainingMiniSecs = 0;
            }
            else
            {
                // Worked case: a 10 second window is 10000 ms; if the last access was 4000 ms ago
                // the reader is in anti-passback with 6000 ms left, and at 10000 ms or more it is
                // free with 0 left.
                var inAntipassback = lastAccessDistanceMillis < antiPassbackMillis;
                antipassbackInfo.IsInAntipassbackState = inAntipassback;
                antipassbackInfo.TimeRemainingMiniSecs = inAntipassback
                    ? antiPassbackMillis - lastAccessDistanceMillis
                    : 0;
            }

            Log.Debug(TAG, $"Anti-passback info: {antipassbackInfo}");
            return antipassbackInfo;
        }

        /// <summary>
        /// Whether the app runs on an emulator, as the platform service finds.
        /// </summary>
        public static bool IsEmu()
        {
            return ApplicationService.isSimulator();
        }

        /// <summary>
        /// Whether the platform service finds the device rooted by its system properties.
        /// </summary>
        public static bool isJailbroken()
        {
            return ApplicationService.isFoundDangerousProps();
        }

        /// <summary>
        /// The same check with the platform's trust-process check added; the answer comes through
        /// onResult.
        /// </summary>
        public static void isJailbroken(Action<bool> onResult)
        {
            // The property check gives an answer without waiting; only when it finds nothing is
            // the slower trust-process check awaited.
            if (isJailbroken())
            {
                onResult(true);
                return;
            }
            // onResult runs from a task continuation, so it may not run on the caller's thread;
            // task.Result rethrows if that check faulted.
            ApplicationService.isRootedByTrustProcess().ContinueWith(task => onResult(task.Result));
        }

        /// <summary>
        /// Debug mode is on for users with the advanced role, or for developers when the
        /// developer-mode setting is also on; ResetPelririo alone doesn't count here because
        /// IsDeveloper gets false.
        /// </summary>
        public static bool EnableDebugMode()
        {
            bool isAdvancedUser = ManagerRegistry.Users.isActiveUserHasAdvanceRole();
            bool isCyrodorDeveloper = IsDeveloper(false) && Configuration.Get().DeveloperMode;
            return isAdvancedUser || isCyrodorDeveloper;
        }

        public static bool IsDeveloperOrAdmin()
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            return IsDeveloper(true) || user.IsAdmin();
        }

        public static bool CanSeeAdvanceMenuInService()
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            return user.IsSensorSupport() || IsDeveloperOrAdmin();
        }

        /// <summary>
        /// A missing active user gives false, because both checks compare the nullable result with
        /// true.
        /// </summary>
        public static bool IsDeveloper(bool includeResetPelririoRole = true)
        {
            var user = ManagerRegistry.Users.GetActiveUser(false);
            return user?.IsDeveloper() == true || (includeResetPelririoRole && user?.ResetPelririo == true);
        }

        /// <summary>
        /// This and the picker builders below pass every argument unchanged to the primary
        /// credentials object and return what it builds, typed as object.
        /// </summary>
        public static object CreatePicker(string id, IDictionary<long, string> valueDict, long currentValue,
            Func<long, Task<long>> selectedChanged, IExceptionListener exceptionListener = null,
            bool setDefaultValue = true,
            string pickerPlaceholder = "", int pickerTextAligment = (int) TextAlignment.Center,
            string pickerTheme = "")
        {
            return SessionState.GetInstance().GetPrimaryCredentials().CreatePicker(id, valueDict, currentValue, selectedChanged,
                exceptionListener, setDefaultValue, pickerPlaceholder, pickerTextAligment, pickerTheme);
        }

        public static object CreateIntPicker(string id, IDictionary<int, string> valueDict, int currentValue,
            Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null,
            bool setDefaultValue = true,
            string pickerPlaceholder = "", int pickerTextAligment = (int) TextAlignment.Center,
            string pickerTheme = "")
        {
            return SessionState.GetInstance().GetPrimaryCredentials().CreateIntPicker(id, valueDict, currentValue, selectedChanged,
                exceptionListener, setDefaultValue, pickerPlaceholder, pickerTextAligment, pickerTheme);
        }

        public static object CreatePickerCell(string id, string label, IDictionary<int, string> valueDict,
            int currentValue, Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null,
            string style = null, bool setDefaultValue = true,
            string pickerPlaceholder = "", int pickerTextAligment = (int) TextAlignment.Center,
            string pickerTheme = "")
        {
            return SessionState.GetInstance().GetPrimaryCredentials().CreatePickerCell(id, label, valueDict, currentValue, selectedChanged,
                exceptionListener, style, setDefaultValue, pickerPlaceholder, pickerTextAligment, pickerTheme);
        }

        public static object CreatePickerFieldCell(string id, IDictionary<int, string> valueDict,
            int currentValue, Func<int, Task<int>> selectedChanged, IExceptionListener exceptionListener = null,
            string style = null, bool setDefaultValue = true,
            string pickerPlaceholder = "", int pickerTextAligment = (int) TextAlignment.Center,
            string pickerTheme = "")
        {
            return SessionState.GetInstance().GetPrimaryCredentials().CreatePickerFieldCell(id, valueDict, currentValue, selectedChanged,
                exceptionListener, style, setDefaultValue, pickerPlaceholder, pickerTextAligment, pickerTheme);
        }

        #region Anti-passback view

        /// <summary>
        /// Both anti-passback builders forward to the primary credentials object as well;
        /// hasUserManageVal is passed through as given.
        /// </summary>
        public static object BuildAntiPassbackValues(double current, bool hasUserManageVal = false)
        {
            return SessionState.GetInstance().GetPrimaryCredentials().BuildAntiPassbackValues(current, hasUserManageVal);
        }

        public static object GetAntiPassbackCell(double current, EventHandler selectIdxChanged, string style = null,
            bool hasUserManageVal = false,
            string pickerStyle = "")
        {
            return SessionState.GetInstance().GetPrimaryCredentials().GetAntiPassbackCell(current, selectIdxChanged, style, hasUserManageVal,
                pickerStyle);
        }

        #endregion

        /// <summary>
        /// A stored media file for the URL and user is loaded from disk; otherwise the image is
        /// loaded from the URL itself, which must then be a valid absolute URI.
        /// </summary>
        public static async Task<ImageSource> GetImageSource(string url, bool cache = false, string userPre = "",
            long userId = -1)
        {
            await Task.Delay(0);
            MediaFile media = ManagerRegistry.MediaFiles.GetMediaFile(url, userId);
            ImageSource result = media == null
                ? ImageSource.FromUri(new Uri(url))
                : ImageSource.FromFile(media.GetFullPath());

            return result;
        }

        /// <summary>
        /// Suffix match on the fixed mail domain, ignoring case; a null userName isn't handled
        /// here.
        /// </summary>
        public static bool IsCyrodorMail(string userName)
        {
            return userName.EndsWith("@company.example", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses the app-wide background feedback setting; a buzzer setting passes true so the
        /// buzzer sounds with the vibration, and 500 is the length passed to VibrationFacade.
        /// </summary>
        public static void vibrate()
        {
            GetAccessFeedback(Configuration.Get().BackgroundAcessFeedback, out bool vibrate, out bool buzzer);
            if (vibrate)
            {
                VibrationFacade.Start(buzzer, 500);
            }
        }

        /// <summary>
        /// Credential ids below 1 do nothing; a credential with no stored settings falls back to
        /// the app-wide feedback.
        /// </summary>
        public static void vibrate(long credentialId)
        {
            if (credentialId < 1)
            {
                return;
            }

            var setting = ManagerRegistry.WalletCredentialSettings.Get(credentialId);
            if (setting == null)
            {
                UtilsHelper.vibrate();
                return;
            }

            GetAccessFeedback((int)setting.AccessFeedback.Value, out bool vibrate, out bool buzzer);
            if (vibrate)
            {
                VibrationFacade.Start(buzzer, 500);
            }
        }

        /// <summary>
        /// Settings are backed up before both databases and the caches are cleared, then restored,
        /// so the order of these calls must be kept; without backupSettings only Configuration
        /// keeps the values that BackupExceptValues saves.
        /// </summary>
        public static void ClearDB(bool backupSettings = false)
        {
            if (backupSettings)
            {
                Configuration.Get().Backup();
                Passcode.Get().Backup();
            }
            else
            {
                Configuration.Get().BackupExceptValues();
            }

            global::AccessControl.LocalDatabase.getInstance().ClearAll();
            global::AccessUtilities.LocalDatabase.Clear();
            ManagerRegistry.ClearAllCache();
            Passcode.Get().Restore();
            Configuration.Get().Restore();
        }

        /// <summary>
        /// Case-insensitive substring match: the device's hardware name matches when it contains
        /// any list entry.
        /// </summary>
        private static bool checkSpecialAndroidDevice(IList<string> deviceList)
        {
            var deviceHardware = Cyteno.Core.Services.Device.Info.Hardware;
            var matches = deviceList.Where(device => deviceHardware.ToLower().Contains(device.ToLower()))
                .ToList();
            return (matches != null) && matches.Count() > 0;
        }

        /// <summary>
        /// HIGH unless the device's hardware is listed for a lower power: the ultra-low and medium
        /// model lists match the whole name, the similar-name list any part of it.
        /// </summary>
        public static LeashingPowerUIMode GetDefaultLeashingPower()
        {
            // The lowercased hardware name must equal an entry of the ultra-low or medium list;
            // ultra-low is checked first, so a device on both lists gets ULTRA_LOW.
            var deviceHardware = (Cyteno.Core.Services.Device.Info.Hardware ?? string.Empty).ToLower();
            if (STICKER.AdjustLeashingPowerToUltraLowDeviceList.Contains(deviceHardware))
            {
                return LeashingPowerUIMode.ULTRA_LOW;
            }
            if (STICKER.AdjustLeashingPowerToMediumDeviceList.Contains(deviceHardware)
                || checkSpecialAndroidDevice(STICKER.AdjustLeashingPowerToMediumBySimilarName))
            {
                return LeashingPowerUIMode.MEDIUM;
            }
            return LeashingPowerUIMode.HIGH;
        }

        /// <summary>
        /// Whether the current device's hardware is in the list of devices that need the proximity level adjusted.
        /// </summary>
        public static bool IsAdjustProximityLevel()
        {
            return checkSpecialAndroidDevice(STICKER.AdjustProximityLevelDeviceList);
        }

        #region Adjust CredentialInfo

        /// <summary>
        /// HID is the default image, so any type other than Indala, Farpointe or PKI gets the HID
        /// card background.
        /// </summary>
        public static string GetDefaultCardImage(BuildingAccess ba)
        {
            var url = IMG_HID_CARD_BG;
            switch (ba.Type)
            {
                case BuildingAccessType.Indala:
                    url = IMG_INDALA_CARD_BG;
                    break;
                case BuildingAccessType.Farpointe:
                    url = IMG_FARPOINTE_CARD_BG;
                    break;
                case BuildingAccessType.PKI:
                    url = IMG_PKI_CARD_BG;
                    break;
            }

            return url;
        }

        /// <summary>
        /// A stored front image file that FileValid accepts is used; otherwise the type's default
        /// background name is returned and isDefaultImage is set to true.
        /// </summary>
        public static string GetImageFullPath(CardData cd, out bool isDefaultImage)
        {
            var fileLocal = ManagerRegistry.MediaFiles.GetMediaFile(cd.FrontImageUrl, cd.Credential.UserID);
            var fileStr = string.Empty;
            if (fileLocal != null && fileLocal.FileValid())
            {
                fileStr = fileLocal.GetFullPath();
            }

            isDefaultImage = string.IsNullOrEmpty(fileStr);
            if (isDefaultImage)
            {
                fileStr = GetDefaultCardImage(cd.Credential);
            }

            return fileStr;
        }

        /// <summary>
        /// Same fallback as GetImageFullPath, but keyed on the credential's display URL and with no
        /// flag for the default image.
        /// </summary>
        public static string GetImageFullPathByBuildingAccess(BuildingAccess ba)
        {
            var url = ba.CardURLDisplay;
            var fileLocal = ManagerRegistry.MediaFiles.GetMediaFile(url, ba.UserID);
            return fileLocal == null || !fileLocal.FileValid()
                ? GetDefaultCardImage(ba)
                : fileLocal.GetFullPath();
        }

        /// <summary>
        /// Null or empty input gives a new empty list, never null; output keeps the input order,
        /// one CardData per credential with its image path filled in.
        /// </summary>
        public static IList<CardData> ToCardData(IList<BuildingAccess> credentials)
        {
            if (credentials == null || credentials.Count == 0)
            {
                return new List<CardData>();
            }

            IList<CardData> cardDatas = new List<CardData>(credentials.Count);
            for (int i = 0, count = credentials.Count; i < count; i++)
            {
                var cd = new CardData(credentials[i]);
                bool isDefaultImage = false;
                cd.FrontImageUrlFull = GetImageFullPath(cd, out isDefaultImage);
                cardDatas.Add(cd);
            }

            return cardDatas;
        }

        /// <summary>
        /// Scales the image to expectWidth, keeping its aspect ratio, then caps the height when
        /// expectHeight is positive; a missing path or an image without a size gives an empty Size.
        /// </summary>
        public static Size GetExpectImageSize(string filePath, double expectWidth, double expectHeight = -1)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                var imgSize = MediaService.Instance.GetImageSize(filePath);

                if (imgSize.Height > 0 && imgSize.Width > 0)
                {
                    var imgWidth = expectWidth;
                    var imgHeight = expectWidth;
                    // Any width other than expectWidth is rescaled: a 400 by 300 image with
                    // expectWidth 200 gets ratio 0.5 and height 150; an image already 200 wide
                    // keeps its own size.
                    if (imgSize.Width > imgWidth ||
                        imgSize.Width < imgWidth)
                    {
                        var ratio = expectWidth / (double)imgSize.Width;
                        imgHeight = imgSize.Height * ratio;
                    }
                    else
                    {
                        imgWidth = imgSize.Width;
                        imgHeight = imgSize.Height;
                    }

                    // The height cap keeps the ratio: with expectHeight 100 the 400 by 300 image
                    // becomes 100 high and 400 × 100 / 300 ≈ 133.3 wide.
                    if (expectHeight > 0 &&
                        imgHeight > expectHeight)
                    {
                        imgHeight = expectHeight;
                        imgWidth = (imgHeight * imgSize.Width) / imgSize.Height;
                    }

                    return new Size(imgWidth, imgHeight);
                }
            }

            return new Size();
        }

        #endregion

        #region Logs

        public static async Task<IEnumerable<AccessReport>> GetLocalReport(long userId, long fromTime, long toTime,
            long buildingAcessId = -1)
        {
            // All the user's reports are loaded, then filtered in memory; an empty result is
            // returned at once.
            var localLogs = await ManagerRegistry.AccessReports.GetAllAsync(report => report.UserID == userId);
            if (localLogs.Count == 0) return localLogs;

            // Both time bounds are inclusive, and a buildingAcessId of zero or less keeps every
            // credential; the filter is lazy and runs when the result is enumerated.
            var filteredItems = localLogs.Where(arg => arg.Timestamp >= fromTime && arg.Timestamp <= toTime
                                                                                 && (buildingAcessId <= 0 ||
                                                                                     arg.BuildingAccessID ==
                                                                                     buildingAcessId));
            return filteredItems;
        }

        /// <summary>
        /// Builds log rows newest first by reading the list from the end; a null list gives null
        /// instead of an empty collection.
        /// </summary>
        public static ObservableCollection<LogItem> ConvertToLogs(IList<AccessReport> reports, bool localLog = false)
        {
            if (reports != null)
            {
                var result = new ObservableCollection<LogItem>();
                for (int i = reports.Count - 1; i >= 0; i--)
                {
                    var report = reports[i];
                    var row = new LogItem();
                    row.Title = $"{report.Timestamp.FromJavaTicks().ToLocalTime():MMMM dd yyyy HH:mm:ss} - {report.Notes.ReaderName}";
                    // Reports with a negative ID are shown as pending, others as sent, after the
                    // response text.
                    var status = $"{report.Response} - {SessionState.GetInstance().GetConnectionState().TranslateKeyString(report.ID < 0 ? SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.LP_PENDING_STATUS) : SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.LP_SENT_STATUS))}";
                    // Computer-login and Windows Hello actions show the request text instead of
                    // the response and sync status.
                    if (string.Equals(report.Notes.Action, "COMPUTER_LOGIN") ||
                        string.Equals(report.Notes.Action, "WINDOW_HELLO"))
                    {
                        status = $"{ report.Request }";
                    }
                    row.Detail = $"{report.Notes.UserName} - {report.Notes.Location} - {status}";
                    if (localLog)
                    {
                        row.Type = LogItem.ItemType.local;
                    }
                    row.Status =
                        report.Status ? LogItem.StatusType.Success : LogItem.StatusType.Failure;
                    result.Add((row));
                }

                // if reach to maximum activity, show the detail of the rest activities
                if (result.Count >= 500 && !localLog)
                {
                    var morePassthrough = new LogItem();
                    morePassthrough.Type = LogItem.ItemType.noDetail;
                    morePassthrough.Title = SessionState.GetInstance().GetConnectionState()
                        .TranslateKeyString(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.LP_LIST_MORE_ITEM));
                    result.Add(morePassthrough);
                }

                return result;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Lowercases invariantly first, then applies the chosen case; UpperFirst capitalises the
        /// first character and lowers the rest, so "hELLO" gives "Hello".
        /// </summary>
        public static string StringConverter(this string str,
            StringConverterToCase key)
        {
            var lowered = str.ToLowerInvariant();
            switch (key)
            {
                case StringConverterToCase.Upper:
                    return lowered.ToUpper(CultureInfo.InvariantCulture);
                case StringConverterToCase.Lower:
                    return lowered.ToLower(CultureInfo.InvariantCulture);
                case StringConverterToCase.UpperFirst:
                    var upper = lowered[0].ToString().ToUpper(CultureInfo.InvariantCulture);
                    return upper + (str.Length > 1
                               ? str.Substring(1).ToLower(CultureInfo.InvariantCulture)
                               : string.Empty);
                default:
                    return str;
            }
        }

        #region UI builder

        /// <summary>
        /// The two values are treated as bit flags: mode 0b011 and responseType 0b010 share a bit
        /// and pass, while 0b001 and 0b010 don't.
        /// </summary>
        public static bool CheckResponseMode(Cyrodor.ZalleRix.CardSimLib.Proto.ResponseUIType mode,
            Cyrodor.ZalleRix.CardSimLib.Proto.ResponseUIType responseType)
        {
            var pass = (mode & responseType) != 0;
            return pass;
        }

        /// <summary>
        /// Both button builders forward to the primary credentials object and return what it
        /// builds.
        /// </summary>
        public static View CreateButton(string Id, string text, EventHandler eventHandler, string theme,
            string imageSource = null)
        {
            return SessionState.GetInstance().GetPrimaryCredentials().CreateButton(Id, text, eventHandler, theme, imageSource);
        }

        public static object CreatePopupButton(string id, string text, EventHandler clickHandler, bool isNegativeVisual = false)
        {
            return SessionState.GetInstance().GetPrimaryCredentials().CreatePopupButton(id, text, clickHandler, isNegativeVisual);
        }

        /// <summary>
        /// The value of obj's public property of that name; null when obj is null or has no such
        /// property.
        /// </summary>
        public static object GetPropertyValue(object obj, string propertyName)
        {
            if (obj == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            // Only public instance properties are found; a property missing from the type gives
            // null instead of an exception.
            return obj.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance)?.GetValue(obj);
        }

        /// <summary>
        /// Sets the Style, then also copies each setter's value by reflection onto a CLR property
        /// named like the bindable property, public or not; views without such a property are
        /// skipped.
        /// </summary>
        public static View ApplyStyle(this View view, Style style)
        {
            if (view != null && style != null)
            {
                view.Style = style;
                var setters = style.Setters;
                Type type = view.GetType();
                foreach (var setter in setters)
                {
                    // Each setter is wrapped on its own, so one value of the wrong type is logged
                    // and the rest are still applied.
                    try
                    {
                        var fiProperty = type.GetProperty(setter.Property.PropertyName,
                            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                        fiProperty?.SetValue(view, setter.Value);
                    }
                    catch (Exception e)
                    {
                        Log.Exception(TAG, "ApplyStyle exception: ", e);
                    }
                }
            }

            return view;
        }
        #endregion UI builder

        #region SETTING

        /// <summary>
        /// Four choices with values 0, 5, 10 and 20 and translated labels, listed in ascending
        /// order.
        /// </summary>
        public static IList<PickerValue> CreateTimeoutPickerValues()
        {
            var timeoutValues = new List<PickerValue>();
            timeoutValues.Add(new PickerValue(0L,
                SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_TIMEOUT_IMMEDIATELY)));
            timeoutValues.Add(new PickerValue(5L,
                SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_TIMEOUT_FIVE)));
            timeoutValues.Add(new PickerValue(10L,
                SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_TIMEOUT_TEN)));
            timeoutValues.Add(new PickerValue(20L,
                SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_TIMEOUT_TWENTY)));
            return timeoutValues;
        }

        /// <summary>
        /// Values 0 for none and 1 for passcode are always present; 2 for Touch ID is added only
        /// when biometrics are allowed.
        /// </summary>
        public static IList<PickerValue> CreatePasscodeEnableValues()
        {
            IList<PickerValue> availableSourceIdxChangedekipCache = new List<PickerValue>();
            availableSourceIdxChangedekipCache.Add(new PickerValue(0L,
                SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_PASSCODE_NONE)));
            availableSourceIdxChangedekipCache.Add(new PickerValue(1L,
                SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_PASSCODE_PASSCODE)));
            if (Biometrics.AllowTouchID())
            {
                availableSourceIdxChangedekipCache.Add(new PickerValue(2L,
                    SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_PASSCODE_TOUCH)));
            }

            return availableSourceIdxChangedekipCache;
        }

        /// <summary>
        /// Disabled gives 0, enabled without Touch ID gives 1, and enabled with Touch ID gives 2
        /// while biometrics are allowed and 0 when they are not.
        /// </summary>
        public static long GetPasscodeEnableIndex()
        {
            var passcode = Configuration.Get().Passcode;
            var enable = passcode.Enabled;
            var touchAllowed = passcode.TouchIDAllowed;
            return !enable ? 0 : (!touchAllowed ? 1 : (Biometrics.AllowTouchID() ? 2 : 0));
        }

        public static Task UpdatePasscodeEnableValue(long index)
        {
            return SessionState.GetInstance().GetPrimaryCredentials().UpdatePasscodeEnableValue(index);
        }

        public static Task<AuthResult> ChangePassCode()
        {
            return SessionState.GetInstance().GetPrimaryCredentials().ChangePassCode();
        }

        /// <summary>
        /// A user whose CompanyID is -1 is returned without syncing; a null user is synced with
        /// account and user ids of -1.
        /// </summary>
        public static async Task<User> SyncAllUserData(User user, CancellationToken cancellationToken = default,
            bool throwException = false, bool isStartup = false)
        {
            if (user != null && user.CompanyID == -1)
            {
                return user;
            }
            
            // User data and card systems sync at the same time; Task.WhenAll throws if either
            // fails, and only the user sync's result is returned.
            var syncUserDataTask =  ManagerRegistry.Users.SyncAllData(user?.AccountID ?? -1, user?.ID ?? -1, cancellationToken, throwException);
            var syncBuildingAccesses = ManagerRegistry.CardSystems.SyncAll(user, isStartup,cancellationToken);
            await Task.WhenAll(syncUserDataTask, syncBuildingAccesses);
            return syncUserDataTask.Result;
        }
        #endregion

        /// <summary>
        /// A new list is built on each call, so callers may change it; the rates are in ascending
        /// order.
        /// </summary>
        public static IList<int> GetBaudrateSupportValues()
        {
            return new List<int>()
            {
                9600,
                14400,
                19200,
                28800,
                38400,
                57600,
                115200,
                230400
            };
        }
    }
}
