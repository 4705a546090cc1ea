/*
 * Exposes a singleton facade over app settings, passcode handling and diagnostic logs. Synchronous
 * setters check CheckPrerequisites, write to Configuration.Get() and return the SWDKErrorCode as
 * an int. Callback-style methods run their work through RunGuardedAsync or RunGuarded and answer a
 * string handler with ReportErrorWithOptions or ReportError. The log methods zip files through
 * UtilsHelper, check the resulting path and open an email share on the main thread. All state
 * lives in the static instance, the logSink field and the shared Configuration object.
 */
using System;
using System.Collections.Generic;

using Cyteno.Core.Services;

using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;

using com.cyrodor.wallet.sdk.lib;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;

using App.Access;
using Credentials;
using Resources;

using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace App.Logging
{
    public partial class AsyncWorker : SecureWalletBase
	{
		#region Singleton
		/// <summary>
		/// Created on the first GetInstance call and kept for the life of the process.
		/// </summary>
		private static AsyncWorker instance;
		#endregion

		#region Constants
		private const int LogArchiveMax = 10;
		private const string LogArchiveFileName = "/log.zip";
		/// <summary>
		/// The three titles are placed in the "title" field of the JSON payload handed to the email
		/// share.
		/// </summary>
		private const string ShareLogTitle = "Share Log";
		private const string ShareSupportLogTitle = "Share Support Log";
		private const string AdvancedTestingReportTitle = "Advanced Testing Report";
		/// <summary>
		/// RunLoggedTask sets DebugLog true only when the stored LogLevel is exactly this value.
		/// For example, 1024 gives true, and 512 or 0 gives false.
		/// </summary>
		private const int DebugLogLevel = 1024;
		#endregion

		#region Constructor

		private AsyncWorker()
		{
			// scopeName takes the runtime type name, which is "AsyncWorker" here.
			scopeName = GetType().Name;
		}

		/// <summary>
		/// The object is built on the first call, and every later call returns that same object.
		/// </summary>
		public static AsyncWorker GetInstance()
		{
			if (instance == null)
			{
				instance = new AsyncWorker();
			}

			return instance;
		}
		#endregion

        #region Properties
		/// <summary>
		/// Null until ShareLog installs a forwarder. ResetLogSink sets it back to null.
		/// </summary>
		private System.Action<string> logSink;

		public void SetLogSink(System.Action<string> _sink)
		{
			logSink = _sink;
		}

		public System.Action<string> GetLogSink()
		{
			return logSink;
		}
		#endregion

		#region Display
		/// <summary>
		/// Gathers the current settings into one ConfigurationInfo and reports it to the handler.
		/// Leashing comes from ReadFlag, and the other fields are read from Configuration.
		/// </summary>
		public void RunLoggedTask(System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync(async () => {
				var values = GetAntiPassbackValues();

				// The list of allowed anti-passback values is copied into a double[] because
				// ConfigurationInfo takes an array. If the helper returns null, reading Count
				// throws inside the guarded lambda.
				double[] _values = new double[values.Count];
				for (int i = 0; i < values.Count; i++)
				{
					_values[i] = values[i];
				}

				ConfigurationInfo _info = new ConfigurationInfo()
				{
					Leashing = ReadFlag(),
					Shake = Configuration.Get().ShakeBackground,
					AccessFeedback = Configuration.Get().BackgroundAcessFeedback,
					AntiPassBack = Configuration.Get().ReopenDoor,
					LeashingPower = Configuration.Get().LeashingModePower,
					DebugLog = Configuration.Get().LogLevel == DebugLogLevel,
					AntiPassBackValues = _values,
					BleConnectionTimeout = Configuration.Get().BleConnectionTimeout,
					ShowNotificationForHelper = Configuration.Get().ShowNotificationForHelper,
					ShowNotificationWhenWakeupFromBeacon = Configuration.Get().ShowNotificationWhenWakeupFromBeacon,
					BleLeashingMaxConnections = Configuration.Get().BleLeashingMaxConnections
				};
				ReportErrorWithOptions(_info, _handler, methodCurrent, true);
			}, _handler, methodCurrent, true, false);
		}

		/// <summary>
		/// The registration key URL is checked first. _enable is only echoed back on success and is
		/// not stored anywhere.
		/// </summary>
		public void RunSimpleTask (bool _enable, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync(async () => {
				var reg = await Driver.GetInstance().CheckUrlRegisterKeyMobile();

				if (reg) {
					// ReloadHelper is set only after the URL check passes. A failed check leaves
					// it unchanged and reports REGISTERATION_URL_MOBILE_INVALID.
					Configuration.Get().ReloadHelper = true;

					ReportErrorWithOptions(_enable, _handler, methodCurrent, true);
				} else {
					ReportError(SWDKErrorCode.REGISTERATION_URL_MOBILE_INVALID, _handler, methodCurrent);
				}
			}, _handler, methodCurrent, false, false);
		}

		/// <summary>
		/// ShakeBackground is written only when CheckPrerequisites returns SUCCESS. The
		/// prerequisite code is returned either way. If an exception is thrown, the method logs it
		/// and returns the initial FAIL.
		/// </summary>
		public int WriteFlag (bool _enable)
		{
			var error = SWDKErrorCode.FAIL;

			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			try
			{
				var _error = CheckPrerequisites(false, false);

				if (_error == SWDKErrorCode.SUCCESS)
				{
					Configuration.Get().ShakeBackground = _enable;
				}
				error = _error;

			} catch (Exception e) {
				Log(methodCurrent + StringTable.GetString23() + e.Message + StringTable.GetString21() + e.StackTrace);
			}

			return (int) error;
		}

		/// <summary>
		/// Same pattern as WriteFlag. The int is stored as given, with no range check.
		/// </summary>
		public int SetBackgroundAccessFeedback (int _access_feedback)
		{
			var error = SWDKErrorCode.FAIL;

			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			try
			{
				var _error = CheckPrerequisites(false, false);

				if (_error == SWDKErrorCode.SUCCESS)
				{
					Configuration.Get().BackgroundAcessFeedback = _access_feedback;
				}
				error = _error;
			} catch (Exception e) {
				Log(methodCurrent + StringTable.GetString23() + e.Message + StringTable.GetString21() + e.StackTrace);
			}

			return (int) error;
		}

		/// <summary>
		/// No prerequisite check is made here. The list is reported as is, and any exception is
		/// logged and reported as FAIL.
		/// </summary>
		public void SendAntiPassbackValues(System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			try
			{
				var values = GetAntiPassbackValues();

				ReportErrorWithOptions(values, _handler, methodCurrent, true);

			} catch (Exception e) {

				Log(methodCurrent + StringTable.GetString23() + e.Message + StringTable.GetString21() + e.StackTrace);

				ReportError(SWDKErrorCode.FAIL, _handler, methodCurrent);
			}

		}

		/// <summary>
		/// The value must exactly equal one of the allowed doubles. With allowed values {0, 5, 10},
		/// passing 7 returns ANTIPASSBACK_INVALID. This check runs before CheckPrerequisites, so an
		/// invalid value wins even when the prerequisites would also fail.
		/// </summary>
		public int SetReopenDoor (double _secs)
		{
			var error = SWDKErrorCode.FAIL;

			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			try
			{
				var values = GetAntiPassbackValues();

				if (!values.Contains(_secs))
				{
					error = SWDKErrorCode.ANTIPASSBACK_INVALID;
					return (int)error;
				}

				var _error = CheckPrerequisites(false, false);

				if (_error == SWDKErrorCode.SUCCESS)
				{
					Configuration.Get().ReopenDoor = _secs;
				}
				error = _error;

			} catch (Exception e) {
				Log(methodCurrent + StringTable.GetString23() + e.Message + StringTable.GetString21() + e.StackTrace);
			}

			return (int) error;
		}

		public bool IsPasscodeEnabled ()
		{
			return Configuration.Get().Passcode.Enabled;
		}

		public bool IsAutoStartEnabled ()
		{
			return Configuration.Get().AutoStartBaseOnLocation;
		}

		/// <summary>
		/// Handles three cases. An empty old code sets a first passcode. An empty new code removes
		/// the passcode. Two non-empty codes replace the passcode. The result starts as SUCCESS and
		/// changes only on a rejected case or an exception, which gives FAIL.
		/// </summary>
		public int ChangePasscode (string _old, string _new)
		{
			var error = SWDKErrorCode.SUCCESS;

			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			try
			{
				// First-time set. It succeeds only when no secret is stored. For example, with
				// "1234" stored, old "" and new "9" give OLD_SECRET_INVALID, and old "" with new
				// "" gives NEW_SECRET_INVALID.
				if (string.IsNullOrEmpty(_old))
				{
					if (string.IsNullOrEmpty(_new)) {
						error = SWDKErrorCode.NEW_SECRET_INVALID;
					} else if (!string.IsNullOrEmpty(Configuration.Get().Passcode.Secret)) {
						error = SWDKErrorCode.OLD_SECRET_INVALID;
					} else {
						Configuration.Get().Passcode.Secret = _new;
						Configuration.Get().Passcode.Initialized = true;
					}
				}
				else if (string.IsNullOrEmpty(_new))
				{
					// Removal needs an exact, case-sensitive match with the stored secret. It
					// clears Enabled, Initialized and Secret together.
					if (string.Equals(_old, Configuration.Get().Passcode.Secret))
					{
						Configuration.Get().Passcode.Enabled = false;
						Configuration.Get().Passcode.Initialized = false;
						Configuration.Get().Passcode.Secret = string.Empty;
					}
					else
					{
						error = SWDKErrorCode.OLD_SECRET_INVALID;
					}
				}
				else
				{
					// Replacing the code sets Secret and Initialized but leaves Enabled as it was.
					if (string.Equals(_old, Configuration.Get().Passcode.Secret))
					{
						Configuration.Get().Passcode.Secret = _new;
						Configuration.Get().Passcode.Initialized = true;
					}
					else
					{
						error = SWDKErrorCode.OLD_SECRET_INVALID;
					}
				}
			} catch (Exception e) {

				Log(methodCurrent + StringTable.GetString23() + e.Message + StringTable.GetString21() + e.StackTrace);
				error = SWDKErrorCode.FAIL;
			}

			return (int) error;
		}

		public void RunTaskWithText (string _timeString, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync( async () => {
			}, _handler, methodCurrent, true, false);
		}
		#endregion

		#region Advanced Testing
		/// <summary>
		/// When enabling, the user is asked for when-in-use location permission, and then the
		/// always-permission status decides what is reported. When disabling, the state change is
		/// posted to the main thread and SUCCESS is reported right away, without waiting for it.
		/// </summary>
		public void SetAutoStartLocation (bool _enable, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync(async () => {

				if (_enable) {
					Log(string.Concat(methodCurrent, StringTable.GetString209()));

					// The when-in-use request runs on the main thread and is awaited, so the
					// always-permission status read next reflects the user's answer.
					await Device.InvokeOnMainThreadAsync(() => CrossPermissions.Current.RequestPermissionAsync<LocationWhenInUsePermission>());

					var status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationAlwaysPermission>();

					Log(string.Format(StringTable.GetString210(), methodCurrent, status));

					// The flag is stored as true even when the permission is denied.
					// CheckAutoStartPermission then reports Phase.End for that case.
					Configuration.Get().AutoStartBaseOnLocation = true;

					Device.BeginInvokeOnMainThread(RunNoOpVoid);

					// Only Granted maps to SUCCESS. Every other status is reported as
					// LOCATION_PERMISSION_DENIED.
					var error = status == PermissionStatus.Granted ? SWDKErrorCode.SUCCESS : SWDKErrorCode.LOCATION_PERMISSION_DENIED;

					ReportErrorWithOptions(error, _handler, methodCurrent, true);

				} else {
					Configuration.Get().AutoStartBaseOnLocation = false;

					Device.BeginInvokeOnMainThread(async () => await Driver.GetInstance().ApplyState(LeashingInternalState.STARTED_LOW));

					ReportErrorWithOptions(SWDKErrorCode.SUCCESS, _handler, methodCurrent, true);
				}

			}, _handler, methodCurrent, false, false);
		}

		/// <summary>
		/// Reports Begin when auto-start is off, Middle when it is on and always-location is
		/// granted, and End when it is on but not granted.
		/// </summary>
		public void CheckAutoStartPermission (System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync(async () => {
				var phase = Phase.Begin;

				if (Configuration.Get().AutoStartBaseOnLocation)
				{
					var status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationAlwaysPermission>();

					phase = status == PermissionStatus.Granted ? Phase.Middle : Phase.End;
				}

				ReportErrorWithOptions(phase, _handler, methodCurrent, true);

			}, _handler, methodCurrent, false, false);
		}

		/// <summary>
		/// The level is applied to the log service before it is saved in Configuration. Any
		/// exception is logged and reported as false, not as an error code.
		/// </summary>
		public void SetLogLevel (LogLevel _level, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync(async () => {
				bool result = true;

				try
				{
					Cyteno.Core.Services.Log.SetLevel(_level);
					Cyteno.Core.Services.Log.EnableLogFile(_level);

					Configuration.Get().LogLevel = (int)_level;
					// Any non-zero level turns file logging on, and level 0 turns it off.
					Configuration.Get().EnableLogFile = _level != 0;
				} catch (Exception e) {
					Log(string.Concat(methodCurrent, StringTable.GetString23(), e.Message, StringTable.GetString21(), e.StackTrace));
					result = false;
				}

				ReportErrorWithOptions(result, _handler, methodCurrent, true);

			}, _handler, methodCurrent, true, true);
		}
		#endregion

		#region Tools
		public bool IsServiceRunning ()
		{
			return Driver.GetInstance().IsAppActive();
		}
		#endregion

		#region Log
		/// <summary>
		/// Checks a zip path before it is shared. string.Empty means debug logging is off, and null
		/// means zipping failed. On false, the handler has already been told, so callers only skip
		/// the share.
		/// </summary>
		private bool ValidateLogFile (string _file_path, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			if (_file_path == string.Empty)
			{
				ReportErrorWithOptions(SWDKErrorCode.DEBUG_LOG_NOT_ENABLED, _handler, methodCurrent, true);
				return false;
			}

			if (_file_path == null)
			{
				ReportErrorWithOptions(SWDKErrorCode.ZIP_LOGS_FAILED, _handler, methodCurrent, true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Browses to log.zip
		/// </summary>
		public void ToggleOption(bool _unlink, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuarded(async () => {
				// For ZipAppLogs, string.Empty is returned when LogLevel is 0, so this path ends
				// in DEBUG_LOG_NOT_ENABLED.
				var _file_path = ZipAppLogs(_unlink);

				if (ValidateLogFile(_file_path, _handler))
				{
					// The share payload is a JSON string built by concatenation, with the title
					// and the zip path as attachment_path. It is posted to the main thread, and
					// true is reported without waiting for the share to finish.
					Xamarin.Forms.Device.BeginInvokeOnMainThread(() => { PlatformUIService.GetInstance().Share(ShareAction.Email, EMAIL_RECIPIENT, "{\"title\": \"" + ShareLogTitle + "\", \"attachment_path\": \"" + _file_path + "\"}"); });

					ReportErrorWithOptions(true, _handler, methodCurrent, true);
				}
			}, _handler, methodCurrent, false, false);
		}

		/// <summary>
		/// Browses to support log.zip
		/// </summary>
		public void ToggleOptionAndNotify(bool _unlink, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuarded(async () => {
				// ZipSupportLogs does not check LogLevel itself. Whatever UtilsHelper returns goes
				// straight to ValidateLogFile.
				var _file_path = ZipSupportLogs(_unlink);

				if (ValidateLogFile(_file_path, _handler))
				{
					Device.BeginInvokeOnMainThread(() => { PlatformUIService.GetInstance().Share(ShareAction.Email, EMAIL_RECIPIENT, "{\"title\": \"" + ShareSupportLogTitle + "\", \"attachment_path\": \"" + _file_path + "\"}"); });

					ReportErrorWithOptions(true, _handler, methodCurrent, true);
				}

			}, _handler, methodCurrent, false, true);
		}

		/// <summary>
		/// Browses to advanced testing log.zip
		/// </summary>
		public void ToggleOptionAsync(bool _unlink, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuarded(async () => {
				var _file_path = ZipAdvancedTestingLogs(_unlink);

				if (ValidateLogFile(_file_path, _handler))
				{
					Device.BeginInvokeOnMainThread(() => { PlatformUIService.GetInstance().Share(ShareAction.Email, EMAIL_RECIPIENT, "{\"title\": \"" + AdvancedTestingReportTitle + "\", \"attachment_path\": \"" + _file_path + "\"}"); });

					ReportErrorWithOptions(true, _handler, methodCurrent, true);
				}

			}, _handler, methodCurrent, false, false);
		}
		#endregion

		#region Clear Log Files
		/// <summary>
		/// Clears all log files
		/// </summary>
		public void ClearLogFilesAsync(System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuarded(async () => {
				// true is reported once ClearLogFiles returns. Any exception it throws is left to
				// RunGuarded.
				UtilsHelper.ClearLogFiles();

				ReportErrorWithOptions(true, _handler, methodCurrent, true);

			}, _handler, methodCurrent, false, false);
		}
		#endregion

		#region Zip Log Files
		/// <summary>
		/// The _unlink and _filter values are passed through unchanged to UtilsHelper. No zipping
		/// is tried while LogLevel is 0.
		/// </summary>
		public string ZipAppLogs (bool _unlink, string _filter = null)
		{
			if (Configuration.Get().LogLevel != 0) {
				return UtilsHelper.ZipLogFiles(_unlink, _filter);
			}
			return string.Empty;
		}

		public string ZipSupportLogs (bool _unlink, string _filter = null)
		{
			return UtilsHelper.ZipSupportLogFiles(_unlink, _filter);
		}

		public string ZipAdvancedTestingLogs (bool _unlink, string _filter = null)
		{
			return UtilsHelper.ZipAdvancedTestingLogFiles(_unlink, _filter);
		}
		#endregion

		#region Log Sink
		/// <summary>
		/// Installs a sink that forwards each message to this handler as a ShareLog report. It
		/// replaces any earlier sink and stays in place until ResetLogSink runs.
		/// </summary>
		public void ShareLog(System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			Log(StringTable.GetString121() + methodCurrent + StringTable.GetString122());

			GetInstance().SetLogSink(message => ReportErrorWithOptions(message, _handler, methodCurrent, true));
		}

		public void ResetLogSink()
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			Log(StringTable.GetString121() + methodCurrent + StringTable.GetString122());

			// After this call GetLogSink returns null.
			GetInstance().SetLogSink(null);
		}

		public void ExecuteDefaultTask(System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync(RunNoOpAsync, _handler, methodCurrent, true, false);
		}
		#endregion

		#region Adavanced Configuration
		/// <summary>
		/// Same pattern as WriteFlag. The timeout is stored unchecked once the prerequisites pass.
		/// </summary>
		public int SetBleConnectionTimeout (int _timeout) {
			var error = SWDKErrorCode.FAIL;

			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			try
			{
				var _error = CheckPrerequisites(false, false);

				if (_error == SWDKErrorCode.SUCCESS)
				{
					Configuration.Get().BleConnectionTimeout = _timeout;
				}
				error = _error;

			} catch (Exception e) {
				Log(methodCurrent + StringTable.GetString23() + e.Message + StringTable.GetString21() + e.StackTrace);
			}

			return (int) error;
		}

		/// <summary>
		/// On success the new value is stored and echoed back. Otherwise the prerequisite error
		/// code itself is reported and the setting is unchanged.
		/// </summary>
		public void SetShowNotificationForHelper (bool _enable, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync(async () => {
				SWDKErrorCode _error = CheckPrerequisites(false, false);

				if (_error == SWDKErrorCode.SUCCESS) {
					Configuration.Get().ShowNotificationForHelper = _enable;

					ReportErrorWithOptions(_enable, _handler, methodCurrent, true);
				} else {
					ReportError(_error, _handler, methodCurrent);
				}
			}, _handler, methodCurrent, true, false);
		}

		/// <summary>
		/// Same flow as SetShowNotificationForHelper, applied to the beacon-wakeup notification
		/// setting.
		/// </summary>
		public void SetShowNotificationWhenWakeup (bool _enable, System.Action<string> _handler)
		{
			var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;

			RunGuardedAsync(async () => {
				SWDKErrorCode _error = CheckPrerequisites(false, false);

				if (_error == SWDKErrorCode.SUCCESS) {
					Configuration.Get().ShowNotificationWhenWakeupFromBeacon = _enable;

					ReportErrorWithOptions(_enable, _handler, methodCurrent, true);
				} else {
					ReportError(_error, _handler, methodCurrent);
				}
			}, _handler, methodCurrent, true, false);
		}

		public bool IsWakeupNotificationShown () {
			return Configuration.Get().ShowNotificationWhenWakeupFromBeacon;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Builds the allowed reopen-door values from the helper, using the current ReopenDoor
		/// value. The "as" cast gives null if the helper's result is not a List&lt;double&gt;.
		/// Callers then throw on Count or Contains, and their own catch blocks handle it.
		/// </summary>
		private List<double> GetAntiPassbackValues()
		{
			return AppContextHolder.GetInstance().GetHelper().BuildAntiPassbackValues(Configuration.Get().ReopenDoor, false) as List<double>;
		}
		#endregion
	}
}
