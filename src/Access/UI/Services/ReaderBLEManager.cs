using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The reader side of the app's UI that UIService hands on to: action sheets, the biometric
    /// check, notifications, the readers' connected state and the runners that pass a failure to
    /// an exception listener.
    /// </summary>
    public static class ReaderBLEManager
    {
        /// <summary>
        /// Called with the reader once a door opened at it (the wallet's sync hook).
        /// </summary>
        public static Action<Reader> OnOpenResultHandled { get; set; }

        public static Task<string> ShowActionSheet(string message, string cancel, string destruction, params string[] buttons)
        {
            return MainThread.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayActionSheet(message, cancel, destruction, buttons));
        }

        /// <summary>
        /// Asks for the user's biometrics (the platform's biometric service) for the credential.
        /// </summary>
        public static async Task<AuthenticationResult> CheckBioAuth(BuildingAccess buildingAccess)
        {
            var bioService = (global::Access.Sdk.BiometricAuthService)global::Access.Sdk.BiometricAuthService.instance();
            var response = await bioService.verify(TranslationData.WARNING, TranslationData.BUILDING_ACCESS_BIO_AUTHENTICATION_REQUIRE, true);
            return new AuthenticationResult
            {
                BuildingAccess = buildingAccess,
                AccessRuleResult = new AccessRuleResult { Granted = response == AuthResult.Success, Response = response },
            };
        }

        public static Task PushNotification(string title, string message, IExceptionListener bind = null, Platform.BaseNotify notitype = null, int soundDuration = 0, bool useLowPriorityToast = true, bool autoDismissToast = true)
        {
            return RunnerHelperAsync(() => Toast.Info(title, message), bind);
        }

        public static Task PushNotification(string title, string message, IExceptionListener bind, bool useLowPriorityToast, bool autoDismissToast)
        {
            return PushNotification(title, message, bind, null, 0, useLowPriorityToast, autoDismissToast);
        }

        /// <summary>
        /// The reader answered over its PKI channel: it is connected, no longer connecting.
        /// </summary>
        public static void SetSensorStatus(Reader reader)
        {
            if (reader != null)
            {
                reader.IsConnecting = false;
            }
        }

        public static void RunnerHelper(Action action, IExceptionListener bound = null)
        {
            new global::App.Access.DialogService().RunnerHelper(action, bound);
        }

        public static void RunnerHelper(Func<Task> action, IExceptionListener bound = null)
        {
            new global::App.Access.DialogService().RunnerHelper(action, bound);
        }

        public static Task<bool> RunnerHelperAsync(Func<Task<bool>> targetAction, IExceptionListener bound = null)
        {
            return new global::App.Access.DialogService().RunnerHelperAsync(targetAction, bound);
        }

        public static Task RunnerHelperAsync(Func<Task> targetAction, IExceptionListener bound = null)
        {
            return new global::App.Access.DialogService().RunnerHelperAsync(targetAction, bound);
        }

        /// <summary>
        /// Lists the configuration warnings and asks whether to go on; true when the user accepts.
        /// </summary>
        public static Task<bool> ShowWarningConfig(IList<CHECK_CONFIG_WARNING> checkConfigWarnings)
        {
            if (checkConfigWarnings == null || checkConfigWarnings.Count == 0)
            {
                return Task.FromResult(true);
            }
            var message = string.Join("\n", checkConfigWarnings.Select(f => TranslationData.Translate(f.ToString())));
            return Loading.ConfirmAsync(message, TranslationData.WARNING, TranslationData.OK, TranslationData.CANCEL);
        }
    }
}
