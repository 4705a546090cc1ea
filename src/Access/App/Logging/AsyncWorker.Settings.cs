using System;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using App.Access;

namespace App.Logging
{
    /// <summary>
    /// The worker's remaining settings, passcode and biometric calls, in the same forms as the
    /// setters beside them: an int code for a setting, a JSON envelope for a reply.
    /// </summary>
    public partial class AsyncWorker
    {
        private Action<string> passcodeListener;

        /// <summary>
        /// No support address is configured, so the user picks the recipient.
        /// </summary>
        private const string EMAIL_RECIPIENT = "";

        private void RunNoOpVoid()
        {
        }

        private System.Threading.Tasks.Task RunNoOpAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Shares the app logs under the given title.
        /// </summary>
        public void ShareFileWithMessage(string _title, string _filter, Action<string> _handler)
        {
            var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;
            RunGuarded(async () => {
                var _file_path = ZipAppLogs(false, string.IsNullOrEmpty(_filter) ? null : _filter);
                if (ValidateLogFile(_file_path, _handler))
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() => { PlatformUIService.GetInstance().Share(ShareAction.Email, EMAIL_RECIPIENT, "{\"title\": \"" + _title + "\", \"attachment_path\": \"" + _file_path + "\"}"); });
                    ReportErrorWithOptions(true, _handler, methodCurrent, true);
                }
            }, _handler, methodCurrent, false, false);
        }

        public int SetTimeoutValue(long _power)
        {
            var error = SWDKErrorCode.FAIL;
            var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                var _error = CheckPrerequisites(false, false);
                if (_error == SWDKErrorCode.SUCCESS)
                {
                    Configuration.Get().LeashingModePower = _power;
                }
                error = _error;
            } catch (Exception e) {
                Log(methodCurrent + e.Message);
            }
            return (int) error;
        }

        public void SetAntiPassbackLimit(int _count, Action<string> _handler)
        {
            var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () => {
                Configuration.Get().BleLeashingMaxConnections = _count;
                ReportErrorWithOptions(SWDKErrorCode.SUCCESS, _handler, methodCurrent, true);
            }, _handler, methodCurrent, false, false);
        }

        public bool IsBluetoothOn()
        {
            return Plugin.BLE.CrossBluetoothLE.Current.State == Plugin.BLE.Abstractions.BluetoothState.On;
        }

        /// <summary>
        /// The listener that is given each passcode the SDK asks for.
        /// </summary>
        public void SetPasscodeListener(Action<string> _listener)
        {
            passcodeListener = _listener;
        }

        /// <summary>
        /// Checks the passcode against the stored secret; the reply's data is SUCCESS or FAIL, and
        /// each failure adds to the wrong count, which a match resets.
        /// </summary>
        public string VerifyPasscode(string _passcode)
        {
            var passcode = Configuration.Get().Passcode;
            SWDKErrorCode code;
            if (!string.IsNullOrEmpty(_passcode) && string.Equals(_passcode, passcode.Secret))
            {
                passcode.WrongCount = 0;
                code = SWDKErrorCode.SUCCESS;
            }
            else
            {
                passcode.WrongCount = passcode.WrongCount + 1;
                code = SWDKErrorCode.FAIL;
            }
            return new com.cyrodor.wallet.sdk.lib.Models.DataBody { Data = ErrorCodeExtensions.ToCodeString(code) }.toJson();
        }

        /// <summary>
        /// Runs the platform's biometric prompt; the reply's data is the outcome's code.
        /// </summary>
        public void AuthenticateBiometric(string _message, string _title, Action<string> _handler)
        {
            var methodCurrent = System.Reflection.MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async () => {
                var result = await global::Platform.Biometrics.BiometricsAuthenticated(_message, _title);
                SWDKErrorCode code;
                switch (result)
                {
                    case global::Platform.BiometricResult.Authenticated: code = SWDKErrorCode.SUCCESS; break;
                    case global::Platform.BiometricResult.NotAvailable: code = SWDKErrorCode.BIO_NOT_SUPPORT; break;
                    case global::Platform.BiometricResult.Cancelled: code = SWDKErrorCode.PASSCODE_CANCELLED; break;
                    default: code = SWDKErrorCode.FAIL; break;
                }
                SdkResponses.SendResult(ErrorCodeExtensions.ToCodeString(code), _handler, methodCurrent);
            }, _handler, methodCurrent, true, false);
        }
    }
}
