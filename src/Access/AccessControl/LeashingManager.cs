/*
 * Coordinates the app's BLE leashing, scanning and beacon modes over one shared leashing service
 * and three on/off gates created once in the static constructor. The higher-level methods combine
 * gate switches, the stored auto-authenticate flags in Configuration and app-state changes made
 * through AppManager, so settings and connection state move together. The SWDK helpers at the end
 * return a bool for success and report failures through an optional error callback rather than by
 * throwing, with only UIException caught on that path. Authentication results from the service
 * reach subscribers through the Changed event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AccessUtilities;
using Platform;
using Messages;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Exceptions;
using Cyteno.Core.Services;

namespace AccessControl {
	public static partial class LeashingManager {
        /// <summary>
        /// Raised with the leashing service's original sender whenever that service completes an
        /// authentication; subscribe via AddChanged or directly.
        /// </summary>
        public static event EventHandler<AuthenticationEventArgs> Changed;

        /// <summary>
        /// Plain flags: in this class they are only read and written through the accessors below,
        /// and nothing here acts on them.
        /// </summary>
        private static bool isLeashingPaused;
        private static bool isScanningPaused;

        public static bool IsLeashingPaused() => isLeashingPaused;
        public static void SetLeashingPaused(bool value) => isLeashingPaused = value;
        public static bool IsScanningPaused() => isScanningPaused;
        public static void SetScanningPaused(bool value) => isScanningPaused = value;

        public static void AddChanged(EventHandler<AuthenticationEventArgs> handler) => Changed += handler;
        public static void RemoveChanged(EventHandler<AuthenticationEventArgs> handler) => Changed -= handler;

        private static readonly string TAG;
        private static readonly LeashingService _leashingService;
        private static readonly App.Ble.ToggleGate _connectionDevice;
        private static readonly App.Ble.ToggleGate _scanningDevice;
        private static readonly App.Ble.ToggleGate _beaconDevice;

        /// <summary>
        /// One leashing service for the app; its results are handed on to Changed. Leashing,
        /// scanning and beacon monitoring each sit behind a gate that only switches on a change.
        /// </summary>
        static LeashingManager()
        {
            TAG = nameof(LeashingManager);
            _leashingService = new LeashingService();
            // The null-conditional invoke means a completed authentication with no subscribers is
            // simply dropped.
            _leashingService.AuthenticationCompleted += (sender, e) => Changed?.Invoke(sender, e);
            _connectionDevice = new App.Ble.ToggleGate(StartLeashingMode, _leashingService.StopLeashing);
            // The engine is looked up from SessionState on every switch, so the gate always drives
            // whichever engine the session holds at that moment rather than one captured here.
            _scanningDevice = new App.Ble.ToggleGate(() => SessionState.GetInstance().GetPelririoEngine().StartScanning(true), () => SessionState.GetInstance().GetPelririoEngine().StartScanning(false));
            _beaconDevice = new App.Ble.ToggleGate(() => SessionState.GetInstance().GetPelririoEngine().StartBeaconing(true), () => SessionState.GetInstance().GetPelririoEngine().StartBeaconing(false));
        }

        public static App.Ble.ToggleGate GetConnectionDevice() => _connectionDevice;
        public static App.Ble.ToggleGate GetScanningDevice() => _scanningDevice;
        public static App.Ble.ToggleGate GetBeaconDevice() => _beaconDevice;

        /// <summary>
        /// The access-rule check and the PKI-connected callback are fetched fresh on each start and
        /// passed to the service.
        /// </summary>
        private static async Task StartLeashingMode()
        {
            await _leashingService
                .StartLeashing(AccessRuleChecker.GetInstance().CheckAccessRule, SessionState.GetInstance().GetSecondaryCredentials().onLeashingPkiConnected);
        }

        /// <summary>
        /// The 500 ms pause after switching off gives the service time to settle before a caller
        /// starts it again.
        /// </summary>
        public static async Task CleanUpDirtyService()
        {
            await GetConnectionDevice().Off();
            await Task.Delay(500);
        }

        public static async Task RestartLeashing()
        {
            await GetConnectionDevice().Restart();
            await TryHandleUnableToAdvertise();
        }

        /// <summary>
        /// Stops scanning, waits two seconds, then starts it again; the whole call takes at least
        /// two seconds.
        /// </summary>
        public static async Task restartScanning()
        {
            await GetScanningDevice().Off();//For stop case scanning                
            await Task.Delay(2000);
            await GetScanningDevice().On();
        }

        public static Task<bool> isAdvertising()
        {
            return _leashingService.isAdvertising();
        }

        public static async Task TryHandleUnableToAdvertise()
        {
            // Only on the runtime platform matching LogMessages.v() is advertising checked;
            // elsewhere this returns at once.
            if(Xamarin.Forms.Device.RuntimePlatform == LogMessages.v())
            {
                // Waits 2.5 s before checking, then restarts the connection gate once if the
                // service is not advertising; there is no second check after that restart.
                await Task.Delay(2500);
                var isAdvertising = await LeashingManager.isAdvertising();
                if(!isAdvertising)
                {
                    Log.Debug(TAG, "Leashing cannot advertise at this time, trying to start it again!");
                    await GetConnectionDevice().Restart();
                }
            }
        }

        public static async Task LeashingOn()
        {
            await GetConnectionDevice().On();
            await TryHandleUnableToAdvertise();
        }

        public static bool CanConfigTxPower()
        {
            return _leashingService.canConfigTxPower();
        }

        public static async Task CheckAndStartMixedMode(bool isRestoration)
        {
            // Does nothing unless leashing is enabled in Configuration. For example, isRestoration
            // true with HybridMode false picks ConnectionState.C; any other combination picks
            // ConnectionState.A.
            if(Configuration.Get().LeashingMode)
            {
                var mode = (isRestoration && !Configuration.Get().HybridMode) ? ConnectionState.C : ConnectionState.A;
                await AppManager.GetInstance().ChangeAppState(mode);
            }
        }

        public static async Task StopLeashingAndStartBeaconMonitoring(bool turnOffLeashing = false)
        {
            // The PKI connection is checked before the state change. turnOffLeashing true selects
            // ConnectionState.B, false selects ConnectionState.A.
            _leashingService.checkPkiConnnected();
            var appState = turnOffLeashing ? ConnectionState.B : ConnectionState.A;
            await AppManager.GetInstance().ChangeAppState(appState);
        }

        public static bool IsInLeashingConnection(Reader reader = null)
        {
            return _leashingService.IsInConnection(reader);
        }

        public static bool IsSupportLeashing()
        {
            return _leashingService.IsSupportLeashing();
        }

        /// <summary>
        /// True when one of the stored credentials can be used over BLE.
        /// </summary>
        public static bool isSupportBleChannel()
        {
            // Returns false when there are no stored building accesses.
            return ManagerRegistry.BuildingAccesses.GetAll().Any(ManagerRegistry.BuildingAccesses.hasBleChannel);
        }

        public static bool isSupportBleAuthMode()
        {
            // Both conditions must hold: at least one BLE-capable credential, and an auto-auth
            // mode other than Off.
            return isSupportBleChannel() && WalletSettingHelper.doCheckAutoAuthMode() != AutoAuthMode.Off;
        }

        public static async Task WaitForStartingLeashingMode(bool showLoading = true)
        {
            // If the connection gate is already on, the state is set to A and nothing else runs.
            if(GetConnectionDevice().IsOn()) {
                await AppManager.GetInstance().ChangeAppState(ConnectionState.A);
                return;
            } else if(Configuration.Get().LeashingMode && IsSupportLeashing()) {
				try {
                    _leashingService.checkPkiConnnected();
                    // Runs the state change on the thread pool so the loading overlay can await it
                    // as a task.
                    var tasker = Task.Run(async () => await AppManager.GetInstance().ChangeAppState(ConnectionState.A));
					if(showLoading) {
						await LoadingExtensions.RunWithLoadingText(tasker, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.START_LEASHING));
					} else {
						await tasker;
					}
				} catch(UIException) {
					throw;
				} catch(Exception ex) {
					Log.Exception(TAG, "WaitForStartingBleMode()", ex);
				}
            }

            // Reached after the try block, or when leashing is disabled or unsupported, so state A
            // is requested even without a leashing start.
            await AppManager.GetInstance().ChangeAppState(ConnectionState.A);
        }

        #region Helper methods for directly improve simplcity when using SWDK
        /// <summary>
        /// Arguments map as leashingOn to LeashingMode, centralOn to OpenAuto and hybridOn to
        /// HybridMode; the callers below keep this order.
        /// </summary>
        public static void ChangeAutoAuthenticateSettings(bool leashingOn, bool centralOn, bool hybridOn)
        {
            Configuration.Get().OpenAuto = centralOn;
            Configuration.Get().LeashingMode = leashingOn;
            Configuration.Get().HybridMode = hybridOn;
        }

        public static Task<bool> StartLeashingHybridForSwdk(bool hybridOn, Action<ErrorCodes, string> onError = null)
        {
            // Keeps the current OpenAuto value, and runs without a loading overlay or settings
            // callback.
            bool centralOn = Configuration.Get().OpenAuto;
            return StartLeashingHybridMode(centralOn, hybridOn, onError, false, null);
        }

        public static async Task<bool> StartLeashingHybridMode(
            bool centralOn,
            bool hybridOn,
            Action<ErrorCodes, string> onError = null,
            bool showLoading = true, 
            Action<bool, bool, bool> onChangeAutoAuthenticateSettings = null
        ) {
			var result = false;
			// The previous three flags are saved so that a UIException can restore both
			// Configuration and the caller's copy of the settings.
			var oldLeashingMode = Configuration.Get().LeashingMode;
			var oldOpenAuto = Configuration.Get().OpenAuto;
			var oldHybridMode = Configuration.Get().HybridMode;

			try {
				if(IsSupportLeashing()) {
					ChangeAutoAuthenticateSettings(true, centralOn, hybridOn);
                    onChangeAutoAuthenticateSettings?.Invoke(true, centralOn, hybridOn);

					// With hybrid or notifications on, the mixed-mode path runs; with
					// isRestoration false it always requests state A. Otherwise the leashing start
					// runs, with optional loading text.
					if(hybridOn || SessionState.GetIsNotificationsOn()) {
						await CheckAndStartMixedMode(false);
					} else {
						await WaitForStartingLeashingMode(showLoading);
					}

					result = true;
				} else {
					// When leashing is unsupported, no settings change and the result stays false.
					onError?.Invoke(ErrorCodes.START_LEASHING_NOT_SUPPORT, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_LEASHING_NOT_SUPPORT));
				}
			} catch(UIException ex) {
				ChangeAutoAuthenticateSettings(oldLeashingMode, oldOpenAuto, oldHybridMode);
                onChangeAutoAuthenticateSettings?.Invoke(oldLeashingMode, oldOpenAuto, oldHybridMode);
				onError?.Invoke(ErrorCodes.START_LEASHING_EXCEPTIONS, ex.ErrorMessageConstant);
			}
			return result;
        }

        public static async Task<bool> StopLeashingHybridMode(Action<ErrorCodes, string> onError = null)
        {
            var result = false;
            try {
				// Stopping is refused while the connection gate is on and a PKI reader is
				// connected; the error callback fires and false is returned.
				if(GetConnectionDevice().IsOn() && ManagerRegistry.Readers.PKIReaderConnected != null) {
					onError?.Invoke(ErrorCodes.STOP_LEASHING_PKI_EXISTED_ERROR, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTING_LEASHING_ERROR_ONPKICONNECTION));
				} else {
					await StopLeashingAndStartBeaconMonitoring(true);
					result = true;
				}
			} catch(UIException ex) {
				onError?.Invoke(ErrorCodes.STOP_LEASHING_EXCEPTIONS, ex.ErrorMessageConstant);
			}

            return result;
        }

        public static async Task<bool> StartScanningMode(
            bool leashingOn,
            bool hybridOn,
            Action<ErrorCodes, string> onError = null,
            Action<bool, bool, bool> onChangeAutoAuthenticateSettings = null
        ) {
            var result = false;
            // Turning central scanning on with leashing kept needs no stop, so the result is true.
            // Otherwise leashing must stop first, and a refusal leaves the settings untouched.
            if(leashingOn) {
                result = true;
            } else {
				result = await StopLeashingHybridMode(onError);
            }

            if(result) {
                ChangeAutoAuthenticateSettings(leashingOn, true, hybridOn);
                onChangeAutoAuthenticateSettings?.Invoke(leashingOn, true, hybridOn);
            }

            return result;
        }

        public static async Task<bool> StopAllMode(
            Action<ErrorCodes, string> onError = null,
            Action<bool, bool, bool> onChangeAutoAuthenticateSettings = null
        )
        {
            // Settings are cleared only when the stop succeeded, so a refused stop with a PKI
            // connection leaves all three flags as they were.
            var result = await StopLeashingHybridMode(onError);
            if(result)
            {
                ChangeAutoAuthenticateSettings(false, false, false);
                onChangeAutoAuthenticateSettings?.Invoke(false, false, false);
            }

            return result;
        }
        #endregion

    }
}
