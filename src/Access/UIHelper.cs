using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Const;
using com.cyrodor.Access.UI;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The pages' UI helpers (used by the menu page and the settings page). Work for the screen goes
    /// to the main thread through App.RunOnMain.
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// Shows the menu's logo in the image.
        /// </summary>
        public static void ApplyLogo(Image image)
        {
            if (image != null)
            {
                image.Source = ImageSource.FromFile(RES.IMG_MENU_LOGO);
            }
        }

        public static void RunOnUIThread(Action action)
        {
            App.RunOnMain(action);
        }

        public static void RunOnUIThread(Func<Task> action)
        {
            App.RunOnMain(action);
        }

        /// <summary>
        /// Runs the work on the main thread; the task ends when the work has.
        /// </summary>
        public static Task RunUiTask(Func<Task> action)
        {
            return Device.InvokeOnMainThreadAsync(action);
        }

        /// <summary>
        /// An alert with the title and the message (either may be null).
        /// </summary>
        public static Task ShowAlert(string title, string message)
        {
            return Loading.AlertAsync(message, title);
        }

        /// <summary>
        /// Runs the work from an event handler: a failure is logged and handed to onError (when
        /// given) instead of escaping the handler.
        /// </summary>
        public static async void RunSafe(Func<Task> action, Action<Exception> onError)
        {
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                Cyteno.Core.Services.Log.Exception(nameof(UIHelper), "RunSafe", ex);
                onError?.Invoke(ex);
            }
        }

        /// <summary>
        /// A configuration run's state shown on the progress popup (LoadingPopupPageConfig.Do;
        /// nothing while no popup is shown).
        /// </summary>
        public static void UpdateProgressDialog(com.cyrodor.Access.UI.Pages.LoadingPopupPage progressDialog,
            com.cyrodor.Access.BL.Models.PelririoConfigContext context)
        {
            com.cyrodor.Access.UI.Pages.LoadingPopupPageConfig.UpdateConfigState(progressDialog, context);
        }

        /// <summary>
        /// A failed configuration as an error toast: the result's error code, its name as the
        /// text key.
        /// </summary>
        public static Task ShowConfigError(com.cyrodor.Access.BL.Models.PelririoTransportContext<com.cyrodor.Access.Models.ConfigResult> result)
        {
            var errorCode = result?.getData()?.GetErrorCodes() ?? com.cyrodor.Access.Models.ErrorCodes.SENSOR_WRITE_ERROR;
            return com.cyrodor.Access.UI.Utils.Toast.Error((int)errorCode, com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.ERROR, errorCode.ToString());
        }
    }
}
