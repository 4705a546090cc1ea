/*
 * Exposes access-control settings through one lazily created shared instance. Most setters only
 * write a field on the object returned by Configuration.Get(), and the rest call the native worker
 * held in the bluetooth field. Callback-style native calls are turned into awaitable tasks by
 * asAsync, and their JSON results are parsed into SWDKErrorCode values. getAuthMode and
 * setBleAuthMode share the three configuration flags LeashingMode, OpenAuto and HybridMode, so a
 * mode written by one is read back by the other.
 */
using System;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using static Access.Sdk.ErrorCodeMapper;
using static Access.Sdk.JsonParser;

namespace AccessControl
{
    internal class AccessControlService : CancellableSessionBase, IAccessControlService, ISessionService
    {
        private static AccessControlService singleton;

        public static IAccessControlService instance() => singleton ?? (singleton = new AccessControlService());

        public Configuration getConfig() => Configuration.Get();

        /// <summary>
        /// Only Android calls the native timeout setter, and other platforms report success without
        /// doing anything. On Android, a native return of 1 is the only success.
        /// </summary>
        public bool changeLeashingPower(int power)
        {
            if (Device.RuntimePlatform != Device.Android) return true;

            var result = bluetooth.SetTimeoutValue(power);

            return result == 1;
        }

        private AutoAuthMode getAuthMode(bool leashingMode, bool openAuto, bool hybridMode)
        {
            Log.Debug($"getAuthMode", string.Format("leashingMode ({0}), hybridMode({1}), isopenAuto({2})", leashingMode, openAuto, hybridMode));

            // Order matters: hybrid needs all three flags, and leashing alone wins over openAuto,
            // so leashing + openAuto without hybrid gives Leashing.
            if (leashingMode && openAuto && hybridMode)
                return AutoAuthMode.LeashingAndScanning;

            if (leashingMode)
                return AutoAuthMode.Leashing;

            if (openAuto)
                return AutoAuthMode.Scanning;

            return AutoAuthMode.Off;
        }

        /// <summary>
        /// Each flag comes from a fresh getConfig() call. For example, LeashingMode true, OpenAuto
        /// true and HybridMode false give Leashing, because hybrid needs all three flags.
        /// </summary>
        public AutoAuthMode getAuthMode()
        {
            return getAuthMode(getConfig().LeashingMode, getConfig().OpenAuto, getConfig().HybridMode);
        }


        /// <summary>
        /// This setting is only stored in the configuration; no native call is made.
        /// </summary>
        public void enableLocalNotification(bool enabled) => getConfig().LocalPushNotification = enabled;

        public void enableNotificationOnBeaconWakeup(bool enabled) => bluetooth.SetShowNotificationWhenWakeup(enabled, null);

        public void enableNotificationOnMeshAuthentication(bool enabled) => bluetooth.SetShowNotificationForHelper(enabled, null);

        public void enableBeaconAutoStart(bool enabled) => bluetooth.SetAutoStartLocation(enabled, null);

        public bool getBluetoothAdapterStatus() => bluetooth.IsBluetoothOn();

        public bool isRequiredPasscode()
        {
            return bluetooth.IsPasscodeEnabled();
        }

        /// <summary>
        /// If the result fails to parse, the error is logged and the callback is skipped. With a
        /// null callback the listener is still installed, but it only parses and discards each
        /// passcode.
        /// </summary>
        public void registerPasscodeEvent(Action<string> callback = null)
        {
            bluetooth.SetPasscodeListener((result) =>
            {
                var (passcode, error) = parseData<string>(result);
                if (error != null)
                {
                    Log.Debug($"getAuthMode", string.Format("registerPasscodeEvent error: {0}", error));
                    return;
                }

                callback?.Invoke(passcode);
            });
        }

        /// <summary>
        /// Seconds pass to the native layer unchanged, with no range check.
        /// </summary>
        public void chagneBleConnectionTimeout(int seconds) => bluetooth.SetBleConnectionTimeout(seconds);

        /// <summary>
        /// Parse errors fail the task with that error; otherwise only SWDKErrorCode.SUCCESS maps to
        /// true.
        /// </summary>
        public async Task<bool> setMaxLeashingConnection(int count) => await asAsync<bool>((completeAction) =>
        {
            // The native result arrives through this callback, and the task completes only when it
            // runs.
            bluetooth.SetAntiPassbackLimit(count, (result) =>
            {
                var (r,e) = parseData<SWDKErrorCode>(result);
                if (e != null)
                {
                    completeAction(false, e);
                    return;
                }

                completeAction(r == SWDKErrorCode.SUCCESS, null);
            });
        });

        /// <summary>
        /// The parse error e is not passed to completeAction, so the task completes with whatever
        /// code parseData returned in r. setMaxLeashingConnection instead completes with false and
        /// the error.
        /// </summary>
        public async Task<SWDKErrorCode> shareLog(string title = "", bool clearLogFiles=false) => await asAsync<SWDKErrorCode>((completeAction) =>
        {
            bluetooth.ToggleOption(clearLogFiles, (result) =>
            {
                var (r, e) = parseData<SWDKErrorCode>(result);
                completeAction?.Invoke(r, null);
            });
        });

        /// <summary>
        /// Same pattern as shareLog, but through the native notify variant.
        /// </summary>
        public async Task<SWDKErrorCode> shareSupportLog(string title = "", bool clearLogFiles=false) => await asAsync<SWDKErrorCode>((completeAction) =>
        {
            bluetooth.ToggleOptionAndNotify(clearLogFiles, (result) =>
            {
                var (r, e) = parseData<SWDKErrorCode>(result);
                completeAction?.Invoke(r, null);
            });
        });

        /// <summary>
        /// Same pattern as shareLog, but through the native async variant.
        /// </summary>
        public async Task<SWDKErrorCode> shareAdvancedLog(string title = "", bool clearLogFiles=false) => await asAsync<SWDKErrorCode>((completeAction) =>
        {
            bluetooth.ToggleOptionAsync(clearLogFiles, (result) =>
            {
                var (r, e) = parseData<SWDKErrorCode>(result);
                completeAction?.Invoke(r, null);
            });
        });

        /// <summary>
        /// Parse errors are dropped here too, and the task completes with the parsed code.
        /// </summary>
        public async Task<SWDKErrorCode> clearLog() => await asAsync<SWDKErrorCode>((completeAction) =>
        {
            bluetooth.ClearLogFilesAsync((result) =>
            {
                var (r, e) = parseData<SWDKErrorCode>(result);

                completeAction?.Invoke(r, null);
            });
        });

        /// <summary>
        /// The native return value is passed through unmapped, unlike accessFeedback and
        /// enableShake, which turn it into a bool.
        /// </summary>
        public int updateAntiPassback(double duration)
        {
            return bluetooth.SetReopenDoor(duration);
        }
        public bool accessFeedback(int mode)
        {
            int result = bluetooth.SetBackgroundAccessFeedback(mode);
            // Success is the numeric value of SWDKErrorCode.SUCCESS, so the native layer and the
            // enum must share that value.
            return result == (int)SWDKErrorCode.SUCCESS;
        }

        /// <summary>
        /// Success follows the same rule as accessFeedback: the native result must equal the
        /// numeric value of SWDKErrorCode.SUCCESS.
        /// </summary>
        public bool enableShake(bool enable)
        {
            int result = bluetooth.WriteFlag(enable);
            return result == (int)SWDKErrorCode.SUCCESS;
        }

        public void setLeashingV3Interval(int ms) => getConfig().LeashingV3Interval = ms;

        /// <summary>
        /// The orientation is stored before it is applied, so the configuration holds the new value
        /// even while the platform changes it.
        /// </summary>
        public void changeAppOrientation(int orientation)
        {
            getConfig().Orientation = orientation;
            global::Platform.ApplicationService.ChangeOrientation(orientation);
        }

        public void enableAnalyticLog(bool enabled) => getConfig().analyticLog = enabled;

        public void enableAdvertiseSapLocalName(bool enabled) => getConfig().AdvertiseSapLocalName = enabled;

        public void changeScanningSensitive(int value) => getConfig().ProximityLevelToAutoActivateCredential = value;

        public void changeTapInValue(int value) => getConfig().TapIn = value;

        public void changeTapOutValue(int value) => getConfig().TapOut = value;

        public void changeBleFailedAttempts(int count) => getConfig().BleFailedAttempts = count;

        public void enableAuthV2(bool enabled) => getConfig().EnableAuthV2 = enabled;

        public void enableAuthV2Notification(bool enabled) => getConfig().EnableAuthV2Noti = enabled;

        public void enableAuthTime(bool value) => getConfig().EnableAuthTime = value;

        /// <summary>
        /// The level is stored as its integer value, and the method reports true whatever is
        /// stored.
        /// </summary>
        public bool enableDebugLog(LogLevel level)
        {
            getConfig().LogLevel = (int)level;
            return true;
        }

        /// <summary>
        /// Stores the setting, then reports it; needResyncData syncs the credentials again first.
        /// </summary>
        public async void enableUniversalCredential(bool enabled, bool activeUserChanged, Action<bool> completeAction, bool needResyncData = false)
        {
            getConfig().EnableUniversalCredential = enabled;
            if (needResyncData)
            {
                // The callback runs only after the sync finishes. Because the method is async
                // void, an exception from SyncAll cannot be caught by the caller.
                await WalletClient.GetInstance().SyncAll(false);
            }

            // The value is read back from the configuration rather than taken from the enabled
            // argument.
            completeAction?.Invoke(getConfig().EnableUniversalCredential);
        }

        /// <summary>
        /// Sets the three flags getAuthMode reads so that it gives the mode back.
        /// </summary>
        public Task<AutoAuthMode> setBleAuthMode(AutoAuthMode mode, Action<ErrorCodes, string> error)
        {
            // Example: Scanning sets LeashingMode false, OpenAuto true and HybridMode false, and
            // getAuthMode then returns Scanning. Off clears all three flags and reads back as Off.
            getConfig().LeashingMode = mode == AutoAuthMode.LeashingAndScanning || mode == AutoAuthMode.Leashing;
            getConfig().OpenAuto = mode == AutoAuthMode.LeashingAndScanning || mode == AutoAuthMode.Scanning;
            getConfig().HybridMode = mode == AutoAuthMode.LeashingAndScanning;
            // The result is an already completed task that holds the mode re-derived from the
            // stored flags.
            return Task.FromResult(getAuthMode());
        }

        /// <summary>
        /// The native worker instance is fetched once, when this service is constructed, and every
        /// native call in the class goes through it.
        /// </summary>
        private readonly App.Logging.AsyncWorker bluetooth = App.Logging.AsyncWorker.GetInstance();
    }
}
