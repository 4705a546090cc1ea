// Stand-in for the reader SDK's Java library that Access.Droid/Com/Cyrodor/Swdk binds
// (com/cyrodor/swdk/..., the maker's own library, which no registry serves), as a phone on which no
// reader is in range answers: leashing is not supported, a scan runs and finds nothing, the logger
// and config calls succeed, and the NFC listener the app gives is kept. Only the Java classes and
// members the app's jobs reach, each under the Java name and JNI signature the binding looks up
// (Java.Interop's JniClasses); the binding assembly names this library with
// [assembly: AssemblyMetadata("JavaLibrary", "ReaderSdk")].
//
// Entry point: ReaderSdk.Nfc.Tap(serial, sensorName, credentialSystemId, credentialId, error), a
// reader tapping the phone: it hands the kept NFC listener one card emulation transaction.
using System;
using Android.Runtime;
using Java.Interop;

namespace ReaderSdk
{
    /// <summary>A reader taps the phone (NFC card emulation).</summary>
    public static class Nfc
    {
        static long lastId;
        static int successCount;

        /// <summary>
        /// Hands the NFC listener the app gave (AuthDesfireServiceKit.setNfcDelegate) one
        /// transaction of the reader serial/sensorName with the credential: onConnected, then
        /// onSuccess (error null) or onError, then onClosed. False when no listener is kept.
        /// </summary>
        public static bool Tap(string serial, string sensorName, long credentialSystemId, long credentialId, string error)
        {
            var listener = AuthDesfireServiceKit.Delegate;
            if (listener == IntPtr.Zero) return false;
            if (error == null) successCount++;
            var info = JniEnvironment.NewObject(new TransactionInfo(++lastId, serial, sensorName, credentialSystemId, credentialId, error, successCount));
            try
            {
                const string Info = "(Lcom/cyrodor/swdk/desfire/models/TransactionInfo;)V";
                JniEnvironment.CallVoidMethod(listener, "onConnected", Info, new JniArgumentValue(info));
                JniEnvironment.CallVoidMethod(listener, error == null ? "onSuccess" : "onError", Info, new JniArgumentValue(info));
                JniEnvironment.CallVoidMethod(listener, "onClosed", "()V");
            }
            finally
            {
                JNIEnv.DeleteLocalRef(info);
            }
            return true;
        }
    }

    /// <summary>
    /// The kit's card emulation entry: keeps the app's DESFire delegate. No generated binding names
    /// this class: its Java name is the one the binding's Addition (AuthDesfireServiceKit) calls, a
    /// guess from the Addition's own name and the kit package
    /// Access.Droid/com/cyrodor/wallet/authV2/Droid imports.
    /// </summary>
    [Register("com/cyrodor/swdk/authv2kit/AuthDesfireServiceKit")]
    class AuthDesfireServiceKit
    {
        internal static IntPtr Delegate;

        [Register("setNfcDelegate", "(Lcom/cyrodor/swdk/desfire/contracts/IDesfireDelegate;)V", "")]
        static void SetNfcDelegate(IntPtr listener) => Delegate = Callback.Keep(Delegate, listener);
    }

    [Register("com/cyrodor/swdk/desfire/models/TransactionInfo")]
    class TransactionInfo
    {
        readonly long id, credentialSystemId, credentialId;
        readonly string serial, sensorName, error;
        readonly int successCount;

        [Register(".ctor", "(JLjava/lang/String;Ljava/lang/String;JJLjava/lang/String;I)V", "")]
        TransactionInfo(long id, IntPtr serial, IntPtr sensorName, long credentialSystemId, long credentialId, IntPtr error, int successCount)
            : this(id, JNIEnv.GetString(serial, JniHandleOwnership.DoNotTransfer), JNIEnv.GetString(sensorName, JniHandleOwnership.DoNotTransfer),
                  credentialSystemId, credentialId, JNIEnv.GetString(error, JniHandleOwnership.DoNotTransfer), successCount) { }

        internal TransactionInfo(long id, string serial, string sensorName, long credentialSystemId, long credentialId, string error, int successCount)
        {
            this.id = id; this.serial = serial; this.sensorName = sensorName; this.credentialSystemId = credentialSystemId;
            this.credentialId = credentialId; this.error = error; this.successCount = successCount;
        }

        [Register("getId", "()J", "")] long GetId() => id;
        [Register("getSerial", "()Ljava/lang/String;", "")] IntPtr GetSerial() => JNIEnv.NewString(serial);
        [Register("getSensorName", "()Ljava/lang/String;", "")] IntPtr GetSensorName() => JNIEnv.NewString(sensorName);
        [Register("getCredentialSystemId", "()J", "")] long GetCredentialSystemId() => credentialSystemId;
        [Register("getCredentialId", "()J", "")] long GetCredentialId() => credentialId;
        [Register("getError", "()Ljava/lang/String;", "")] IntPtr GetError() => JNIEnv.NewString(error);
        [Register("getSuccessCount", "()I", "")] int GetSuccessCount() => successCount;
    }

    [Register("com/cyrodor/swdk/authv2kit/config/ConfigService")]
    class ConfigService
    {
        IntPtr onLogger;

        [Register(".ctor", "()V", "")] ConfigService() { }

        [Register("getVersion", "()Ljava/lang/String;", "")]
        IntPtr GetVersion() => JNIEnv.NewString(typeof(ConfigService).Assembly.GetName().Version.ToString());

        /// <summary>Keeps the app's log listener (no SDK log line is written here) and completes.</summary>
        [Register("initLogger", "(ZZLjava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void InitLogger(bool forceSet, bool enableDebug, IntPtr logLevelName, IntPtr logger, IntPtr completion)
        {
            onLogger = Callback.Keep(onLogger, logger);
            Callback.Done(completion);
        }

        [Register("enableDebugLog", "(ZLjava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void EnableDebugLog(bool enabled, IntPtr logLevelName, IntPtr completion) => Callback.Done(completion);
    }

    /// <summary>Leashing: this phone does not support it, and it never runs.</summary>
    [Register("com/cyrodor/swdk/authv2kit/ble/LeashingService")]
    class LeashingService
    {
        IntPtr onLeashingResult;

        [Register(".ctor", "()V", "")] LeashingService() { }

        [Register("isSupportLeashing", "()Z", "")] bool IsSupportLeashing() => false;

        [Register("initialize", "(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void Initialize(IntPtr context, IntPtr completion) => Callback.Done(completion);

        [Register("getBleStatus", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void GetBleStatus(IntPtr completion) => Callback.Result(completion, Callback.BluetoothOn);

        [Register("getLeashingStatus", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void GetLeashingStatus(IntPtr completion) => Callback.Result(completion, false);

        [Register("stopLeashingService", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void StopLeashingService(IntPtr completion) => Callback.Result(completion, false);

        [Register("registerLeashingResultEvent", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void RegisterLeashingResultEvent(IntPtr completion) => onLeashingResult = Callback.Keep(onLeashingResult, completion);
    }

    /// <summary>Scanning for readers: a scan runs and finds none (the result listener is never called).</summary>
    [Register("com/cyrodor/swdk/authv2kit/ble/ScanningService")]
    class ScanningService
    {
        IntPtr onScanningResult, onBluetoothState;
        bool scanning;

        [Register(".ctor", "()V", "")] ScanningService() { }

        [Register("initialize", "(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void Initialize(IntPtr context, IntPtr completion) => Callback.Done(completion);

        [Register("getBleStatus", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void GetBleStatus(IntPtr completion) => Callback.Result(completion, Callback.BluetoothOn);

        [Register("getScanningStatus", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void GetScanningStatus(IntPtr completion) => Callback.Result(completion, scanning);

        /// <summary>The delay the SDK adds before an LF request; none is set on this phone.</summary>
        [Register("getScanningLfDelay", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void GetScanningLfDelay(IntPtr completion) => Callback.Result(completion, 0L);

        [Register("onBluetoothStateChanged", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void OnBluetoothStateChanged(IntPtr completion) => onBluetoothState = Callback.Keep(onBluetoothState, completion);

        [Register("registerScanningResultEvent", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void RegisterScanningResultEvent(IntPtr completion) => onScanningResult = Callback.Keep(onScanningResult, completion);

        [Register("performScanning", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void PerformScanning(IntPtr completion)
        {
            scanning = true;
            Callback.Done(completion);
        }

        [Register("stopScanning", "(ZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void StopScanning(bool isClearSensors, IntPtr completion)
        {
            scanning = false;
            Callback.Done(completion);
        }
    }

    /// <summary>Beacon monitoring: it runs, and no beacon is ranged (the delegate is never called).</summary>
    [Register("com/cyrodor/swdk/authv2kit/ble/BeaconService")]
    class BeaconService
    {
        IntPtr onRanging;

        [Register(".ctor", "()V", "")] BeaconService() { }

        [Register("initialize", "(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void Initialize(IntPtr context, IntPtr completion) => Callback.Done(completion);

        [Register("registerDelegate", "(ZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void RegisterDelegate(bool isLeashing, IntPtr completion) => onRanging = Callback.Keep(onRanging, completion);

        [Register("startMonitoring", "(ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void StartMonitoring(bool isStartRanging, bool isAutoStartBaseOnLocation, IntPtr completion) => Callback.Done(completion);

        [Register("stopMonitoring", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void StopMonitoring(IntPtr completion) => Callback.Done(completion);

        [Register("stopAll", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void StopAll(IntPtr completion) => Callback.Done(completion);

        /// <summary>Location is granted on this phone (the Android stand-in grants each permission).</summary>
        [Register("isEnableAccuracyAuthorization", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
        void IsEnableAccuracyAuthorization(IntPtr completion) => Callback.Result(completion, true);
    }

    /// <summary>Reader management and the access helper: made with the app's services; each of their calls needs a reader.</summary>
    [Register("com/cyrodor/swdk/authv2kit/ble/ManagementService")]
    class ManagementService
    {
        [Register(".ctor", "()V", "")] ManagementService() { }
    }

    [Register("com/cyrodor/swdk/authv2kit/helper/AccessHelperService")]
    class AccessHelperService
    {
        [Register(".ctor", "()V", "")] AccessHelperService() { }
    }
}
