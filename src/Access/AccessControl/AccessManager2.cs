/*
 * Coordinates app-wide access tasks from one lazily created instance. It hooks token callbacks
 * into the main server client, clears local storage, runs emulator and jailbreak checks, syncs
 * server data in a fixed order under a retry policy, resends queued reports, reacts to beacon
 * power changes and deletes stored users. The token, login and device settings services are
 * created on first request and kept in fields for later calls. Most methods log and swallow
 * failures, while SyncData rethrows so that its retry policy can run the sequence again.
 */
using AccessUtilities;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.BL.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using Messages;
using Newtonsoft.Json;
using Platform;
using Polly;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace AccessControl
{
    /// <summary>
    /// Shared through GetInstance; besides the cached services it keeps the counter that
    /// AdjustProximityLevel updates across beacon power events.
    /// </summary>
    public class AccessManager2
    {

        private readonly string TAG = typeof(AccessManager2).FullName;
        const int TIMEOUT_RETRIEVING_TOKEN = 5;
        private Task<bool> _serviceDiscoveredTask;
        private UserTokenService accountTokenHandler;
        private UserLoginService authenticationHandler;
        private DeviceSettingsService deviceSettingsHandler;
        private static AccessManager2 instance;
        private static bool isProcessDone;
        private EventHandler connectionChanged;
        /// <summary>
        /// Exposes _serviceDiscoveredTask for reading; only this class can assign it.
        /// </summary>
        public Task<bool> PendingCheck { get => _serviceDiscoveredTask; private set => _serviceDiscoveredTask = value; }
        public EventHandler ConnectionChanged { get => connectionChanged; set => connectionChanged = value; }
        /// <summary>
        /// Counts consecutive beacon-on events. A beacon-off event resets it to 0, and it is set
        /// back to 1 each time AdjustProximityLevel reports a restart.
        /// </summary>
        int wwanSignalFailCounter;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static AccessManager2 GetInstance()
        {
            if (instance == null)
            {
                instance = new AccessManager2();
            }
            return instance;
        }

        /// <summary>
        /// Creates the settings service on first use and returns the cached one afterwards.
        /// </summary>
        public DeviceSettingsService GetDeviceSettingsHandler()
        {
            if (deviceSettingsHandler == null)
            {
                deviceSettingsHandler = new DeviceSettingsService();
            }

            return deviceSettingsHandler;
        }


        /// <summary>
        /// Created lazily like the settings service and kept for every later call.
        /// </summary>
        public UserLoginService GetAuthenticationHandler()
        {
            if (authenticationHandler == null)
            {
                authenticationHandler = new UserLoginService();
            }

            return authenticationHandler;
        }


        /// <summary>
        /// Creates the token service only once, but sets both server client callbacks on every
        /// call.
        /// </summary>
        public void InitAccountTokenHandler()
        {
            if (accountTokenHandler == null)
            {
                accountTokenHandler = new UserTokenService();
            }
            // The server client asks here for a user's token and hands each new account token here.
            global::App.Auth.ClientRegistry.GetOrRegisterMain().SetOnAccountTokenChange(UpdateUserTokenForAccountWithPolicy);
            global::App.Auth.ClientRegistry.GetOrRegisterMain().SetOnAccountTokenRetrieve(RetrievingAccountToken);
        }

        private void WriteLog(string log)
        {
            // Prefixes each message with the managed thread id, so lines from background tasks can
            // be told apart.
            Log.Debug(TAG, string.Format(LogMessages.Coordinator_WriteLog_ThreadFormat, Thread.CurrentThread.ManagedThreadId, log));
        }

        /// <summary>
        /// Clears the local database, the manager caches, the utility store and the saved app
        /// state, in that order. A JSON serialization error only repeats the utility clear and
        /// returns normally. Any other error is reported as a crash, then awaits onException if one
        /// is given, and then closes the app.
        /// </summary>
        public async Task ClearDB(Func<Task> onException = null)
        {
            WriteLog(LogMessages.Coordinator_ClearDB_ClearDBStarted);
            try
            {
                LocalDatabase.getInstance().ClearAll();
                ManagerRegistry.ClearAllCache();
                UtilsHelper.ClearDB(false);
                AppState.Delete();

                WriteLog(LogMessages.Coordinator_ClearDB_ClearDBCompleted);
            }
            catch (JsonSerializationException e)
            {
                Log.Exception(TAG, LogMessages.Coordinator_ClearDB_RemovingDB, e);
                // The try block stops at the failing step, so the steps after it, such as
                // AppState.Delete, do not run on this path.
                UtilsHelper.ClearDB(false);
            }
            catch (Exception e)
            {
                WriteLog($"{LogMessages.Coordinator_ClearDB_ExceptionClearDB}{e}");

                CrashReporter.SendReport(LogMessages.Coordinator_ClearDB_HasException, e, ErrorLevel.Crash);
                if (onException != null)
                {
                    await onException();
                }

                // onException has already finished by now, because it is awaited before the app
                // closes.
                ApplicationService.CloseApp();
            }
        }

        /// <summary>
        /// Returns true when an emulator or jailbreak is detected, otherwise false. The completion
        /// source is set before it is awaited, so the result is known at once.
        /// </summary>
        public async Task<bool> CheckJailbroken(Action showError = null)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            if (UtilsHelper.IsEmu() || UtilsHelper.isJailbroken())
            {
                Log.Debug(TAG, LogMessages.Coordinator_CheckJailbroken_isJailbroken);

                ExceptionLog log = new ExceptionLog
                {
                    Tag = "Jailbreak_Event",
                    Message = "Jailbreak detected",
                    StackTrace = "N/A"
                };

                var sentLogResult = false;
                try
                {
                    // If the post throws, sentLogResult stays false and the local data is kept.
                    sentLogResult = await ReportExceptionService.GetInstance().PostAsyncAfter(log);
                }
                catch (Exception e)
                {
                    Log.Debug(TAG, $"{e}");
                }

                // The error is shown whether or not the report reached the server. The database is
                // cleared only when the post returned true.
                showError?.Invoke();

                if (sentLogResult)
                {
                    await ClearDB();
                }

                taskCompletionSource.TrySetResult(true);
            }
            else
            {
                taskCompletionSource.TrySetResult(false);
            }

            return await taskCompletionSource.Task;
        }

        async Task<bool> UpdateUserTokenForAccountWithPolicy(long accountId, string token)
        {
            // If the service is missing, InitAccountTokenHandler creates it and also sets both
            // callbacks again.
            if (accountTokenHandler == null) InitAccountTokenHandler();
            return await accountTokenHandler.UpdateToken(accountId, token);
        }

        async Task<string> RetrievingAccountToken(long accountId)
        {
            if (accountTokenHandler == null) InitAccountTokenHandler();
            return await accountTokenHandler.RetrieveUserTokenForAccount(accountId);
        }


        /// <summary>
        /// Returns true on an emulator or a jailbroken device and false otherwise, including when a
        /// check throws. On a real device the task completes only when the callback passed to
        /// UtilsHelper.isJailbroken runs, so the await lasts until then.
        /// </summary>
        public async Task<bool> RegisterEventsAndJailbrokenChecking(Action showJailbrokenError = null)
        {
            var checkJailBrokenTask = new TaskCompletionSource<bool>();

            string securityWarningMsg;
            bool isEmu, isJailBroken;

            try
            {
                securityWarningMsg = LogMessages.SwdkLocationPage_securityWarningMsg;
                isEmu = UtilsHelper.IsEmu();

            }
            catch (Exception)
            {
                Log.Debug(TAG, $"{LogMessages.Coordinator_RegisterEventsAndJailbrokenChecking_securityWarningMsgIsNull}");
                checkJailBrokenTask.TrySetResult(false);
                // Reading the message or the emulator flag failed, so the result is false and no
                // error is shown.
                return await checkJailBrokenTask.Task;
            }

            try
            {
                if (isEmu)
                {
                    showJailbrokenError?.Invoke();
                    checkJailBrokenTask.TrySetResult(true);
                    // An emulator is treated as compromised without running the jailbreak check.
                    // Unlike the jailbreak path, ConnectionChanged is not raised here.
                    return await checkJailBrokenTask.Task;
                }

                UtilsHelper.isJailbroken(checkJailbroken =>
                {
                    isJailBroken = checkJailbroken;
                    if (isJailBroken)
                    {
                        // Raised with a null sender before the error is shown, so listeners react
                        // first.
                        ConnectionChanged?.Invoke(null, new EventArgs());
                        showJailbrokenError?.Invoke();
                        checkJailBrokenTask.TrySetResult(true);
                    }
                    else
                    {
                        checkJailBrokenTask.TrySetResult(false);
                    }
                });
            }
            catch (Exception e)
            {
                Log.Exception(TAG, $"{LogMessages.Coordinator_RegisterEventsAndJailbrokenChecking_FailGetJailBroken}", e);
                // If the callback has already set a result, TrySetResult leaves it unchanged.
                checkJailBrokenTask.TrySetResult(false);
            }

            return await checkJailBrokenTask.Task;
        }

        public async Task SyncData(User user = null, bool isSdk = false)
        {
            const int retryCount = 3;
            // Three retries give up to four attempts in all. Every failed attempt is logged, and
            // each retry runs the whole sequence again from SetVersion.
            var policy = Policy.Handle<Exception>()
                .RetryAsync(retryCount, (exception, retryAttempt) =>
                {
                    Log.Exception(TAG, LogMessages.Coordinator_NoInterNetToSyncData, exception);
                });

            await policy.ExecuteAsync(async () =>
            {
                global::App.Auth.ClientRegistry.GetOrRegisterMain().SetVersion(Configuration.Get().EndpointVersion);
                // This call sits outside the inner try, so its failures skip the server-sync log
                // but are still retried by the policy.
                await ApiDispatcher.SyncAccessHistories();

                try
                {
                    DeviceSettings generatedConfiguration = null;

                    // The generated configuration is read once per attempt. Contacts are synced
                    // only when it exists and its LeashingMode is false.
                    if (Configuration.Get().GeneratedConfigurationModel != null)
                    {
                        generatedConfiguration = Configuration.Get().GeneratedConfigurationModel;
                    }

                    await ApiDispatcher.SyncSite(user);
                    await ManagerRegistry.BuildingAccesses.SyncAll(false, default, false, false);
                    await ApiDispatcher.SyncCompany();
                    await ApiDispatcher.SyncUnit();

                    // The notification token is pushed only when a device token exists and differs
                    // from OldDeviceToken.
                    if (!Configuration.Get().DeviceToken.IsNullOrEmpty() && !string.Equals(Configuration.Get().OldDeviceToken, Configuration.Get().DeviceToken))
                        await ManagerRegistry.DeviceInfos.SyncNotificationToken(default);

                    await ApiDispatcher.SyncHistoryAccess();

                    if (generatedConfiguration != null && generatedConfiguration.LeashingMode == false)
                        await ManagerRegistry.Contacts.SyncAll(null, default);

                    await ApiDispatcher.SyncCardSystems();
                    await ApiDispatcher.SyncAccessRules();
                }
                catch (Exception e)
                {
                    Log.Exception(TAG, LogMessages.Coordinator_SyncDataService_SyncServerFail, e);
                    // Rethrowing hands the failure to the retry policy. Catching it here without
                    // rethrowing would stop all retries.
                    throw;
                }
            });
        }

        /// <summary>
        /// Resends the five queues one after another. The first one that throws stops the rest and
        /// passes the exception to the caller.
        /// </summary>
        private async Task ResendLog()
        {
            await ManagerRegistry.AccessReports.Resend();

            await ManagerRegistry.ApiEvents.Resend();

            await ManagerRegistry.BleEvents.Resend();

            await ManagerRegistry.AppUiEvents.Resend();

            await ManagerRegistry.Crashes.Resend();
        }

        public void ResendAccessReportAndDeviceSetting(bool isSdkMode = true, bool isRestorationFromBle = false, Action<Exception> onVerifyVersionException = null)
        {
            // Runs on the thread pool and returns to the caller at once. A failure in ResendLog
            // ends the task before VerifyVersion, and that failure is not passed to
            // onVerifyVersionException.
            Task.Run(async () =>
            {
                if (Configuration.Get().AutoStartBaseOnLocation)
                    await LeashingManager.GetBeaconDevice().On();

                await ResendLog();
                try
                {
                    await global::App.Auth.ClientRegistry.GetOrRegisterMain().VerifyVersion();
                }
                catch (Exception e)
                {
                    onVerifyVersionException?.Invoke(e);
                }
            }).Forget();
        }

        public async Task BeaconPowerChangedHandle(bool status, bool isWalletOrInstallerPage = true, bool isCentralModeOnly = false, bool isSwdk = false)
        {
            try
            {
                // Called on every event, on or off, so the counter always tracks consecutive
                // power-on events.
                var adjustProximityLevelResult = AdjustProximityLevel(status);

                if (status)
                {
                    Log.Debug(TAG, LogMessages.Coordinator_BeaconPower_Start);

                    // The platform is compared with a LogMessages constant. When it does not
                    // match, a repeated power-on restarts leashing, and any other power-on resets
                    // the app state and powers BLE on.
                    if (Xamarin.Forms.Device.RuntimePlatform != LogMessages.Coordinator_BeaconPower_Platform)
                    {
                        if (adjustProximityLevelResult)
                        {
                            Log.Debug(TAG, LogMessages.Coordinator_BeaconPower_RestartBeacon);
                            await LeashingManager.RestartLeashing();
                        }
                        else
                        {
                            if (AppManager.GetInstance().CurrentState == ConnectionState.Active || isSwdk)
                                await AppManager.GetInstance().ChangeAppStateBelongPage(isWalletOrInstallerPage, isCentralModeOnly);

                            await LeashingManager.CleanUpDirtyService();

                            await AppManager.GetInstance().BlePowerOn(ConnectionState.PowerOn);
                        }
                    }
                    else
                    {
                        // The connection device restarts when OpenAuto or HybridMode is set, or
                        // when auto-connect is off. It is skipped only when all three conditions
                        // for skipping hold.
                        if (!(!Configuration.Get().OpenAuto && !Configuration.Get().HybridMode && SessionState.GetIsAutoConnect()))
                        {
                            await LeashingManager.GetConnectionDevice().Restart();
                        }

                        // BLE is powered on before the connection device is switched on, and only
                        // when leashing is supported and enabled.
                        if (LeashingManager.IsSupportLeashing() && Configuration.Get().LeashingMode)
                        {
                            await AppManager.GetInstance().BlePowerOn(ConnectionState.PowerOn);

                            await LeashingManager.GetConnectionDevice().On();
                        }
                    }
                }
                else
                {
                    await AppManager.GetInstance().BlePowerOff(false, false);
                }
            }
            catch (Exception e)
            {
                Log.Exception(TAG, LogMessages.Coordinator_BeaconPower_ExecuteException, e);
            }
        }


        /// <summary>
        /// Example with the setting enabled: off sets 0; on sets 1 and returns false; on again sets
        /// 2, which is above 1, so it sets 1 and returns true; each further on returns true again.
        /// With the setting disabled it always returns false and the counter keeps rising.
        /// </summary>
        private bool AdjustProximityLevel(bool beaconOn)
        {
            Log.Debug(TAG, string.Format(LogMessages.Coordinator_AdjustProximityLevel_Called, beaconOn));

            if (beaconOn)
            {
                wwanSignalFailCounter += 1;
            }
            else wwanSignalFailCounter = 0;


            if (UtilsHelper.IsAdjustProximityLevel()
                && wwanSignalFailCounter > 1)
            {
                wwanSignalFailCounter = 1;
                return true;
            }

            return false;
        }

        public async Task<bool> DeleteUser(long userID)
        {
            // An unknown ID returns false and deletes nothing.
            var account = ManagerRegistry.Users.Get(userID);

            if (account != null)
            {
                // The universal user with the same AccountID is deleted first, with the flag
                // false. The account itself is deleted afterwards, with the flag true.
                var users = ManagerRegistry.Users.GetAll(c => c.AccountID == account.AccountID && c.IsUniversalUser);
                var universalUser = users?.FirstOrDefault();

                if (universalUser != null)
                    await ManagerRegistry.Users.DeleteUser(universalUser, false);

                await ManagerRegistry.Users.DeleteUser(account, true);

                return true;
            }

            return false;
        }

        public async Task<bool> DeleteAllUsers(params long[] specialAccountId)
        {
            try
            {
                IEnumerable<User> accounts = ManagerRegistry.Users.GetAll();
                // A null array deletes all users. An empty array matches no one, deletes nothing
                // and still returns true.
                if (specialAccountId != null)
                    accounts = accounts.Where(c => specialAccountId.Contains(c.AccountID));

                foreach (var account in accounts)
                    await ManagerRegistry.Users.DeleteUser(account, true);
            }
            catch (Exception)
            {
                // Users deleted before the exception stay deleted, even though the method returns
                // false.
                return false;
            }

            return true;
        }

        public async Task<bool> DeleteAllUsers(long specialAccountId = long.MinValue)
        {
            // long.MinValue means no filter, so for example DeleteAllUsers(long.MinValue) deletes
            // every user.
            return await DeleteAllUsers(specialAccountId == long.MinValue ? null : new long[] { specialAccountId });
        }


        public async Task StartUpdateLocation()
        {
            try
            {
                // A failure is logged at debug level only; the caller is never told that the sync
                // failed.
                await ManagerRegistry.BuildingAccesses.SyncAll(true);
            }
            catch (Exception e)
            {
                Log.Debug(TAG, $"C.StartUpdateLocation Exception: {e}");
            }
        }

        public async Task RequestLocationWhileUsingInApp(bool enable = true)
        {
            // Passing false returns without checking location or syncing.
            if (!enable)
                return;

            // The location check is made first, then building accesses are synced through
            // StartUpdateLocation.
            LocationService.Check(null);

            await StartUpdateLocation();
        }

        public async Task RequestBlePermission()
        {
            // Delegates with enable left at true, so the location check and the sync always run.
            await RequestLocationWhileUsingInApp();
        }

        public void InitBackgroundThread()
        {
            // Opens the local database on a background task. Neither this nor the two cache loads
            // below are awaited, so the method returns at once.
            Task.Factory.StartNew(LocalDatabase.getInstance);
            ManagerRegistry.CardTypes.CacheGetAsync();
            ManagerRegistry.BuildingSystems.CacheGetAsync();
        }

        public void TryShutdownBeacon()
        {
            _ = Configuration.Get().AutoStartBaseOnLocation;
        }

        /// <summary>
        /// Asks for a one-time code to the phone or e-mail, with the answer to the captcha when
        /// one is given. When the server wants a captcha solved first, the answer carries it.
        /// </summary>
        public async Task<com.cyrodor.wallet.sdk.lib.Internal.WRequestOTPResponse> RequestOTP(string phoneNumber, Captcha captcha, CancellationToken cancellationToken)
        {
            // Without a captcha the key is -1 and the code is null. Example: captcha null gives
            // RequestOTP(phone, -1, null, token).
            long captchaKey = captcha?.key ?? -1;
            var response = new com.cyrodor.wallet.sdk.lib.Internal.WRequestOTPResponse();
            if (!await ManagerRegistry.Authentication.RequestOTP(phoneNumber, captchaKey, captcha?.code, cancellationToken))
            {
                var required = await ManagerRegistry.Authentication.RequestCaptcha(phoneNumber, captchaKey, cancellationToken);
                if (required != null)
                {
                    // The captcha is filled in only when the OTP request failed and the server
                    // returned one. Otherwise the response is returned with no captcha set.
                    response.captcha = new com.cyrodor.wallet.sdk.lib.Models.Captcha { Base64Image = required.base64Image, Base64Voice = required.base64Voice, Key = required.key, Code = required.code };
                }
            }
            return response;
        }

    }
}
