using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// The kind of a notice, which sets its look on the platform.
    /// </summary>
    public enum AppMessageTypeSeverity
    {
        Info,
        Success,
        Warning,
        Error
    }

    /// <summary>
    /// Shows a notice on the platform; the platform registers it with the DependencyService.
    /// </summary>
    public interface IToastNotificator
    {
        Task<bool> Notify(AppMessageTypeSeverity type, string title, string description, TimeSpan duration);

        bool IsShowing();

        void Dismiss();

        void Hide();
    }

    /// <summary>
    /// The notices the pages show: an error carries a code that is put in its title; -1 means none.
    /// Titles and texts are translation keys unless translate is false.
    /// </summary>
    public static partial class Toast
    {
        private const string TAG = "Toast";

        private static IToastNotificator Notificator
        {
            get { return DependencyService.Get<IToastNotificator>(); }
        }

        private static void trackAppException(int errorCode, string description, AppMessageTypeSeverity type)
        {
            if (type == AppMessageTypeSeverity.Error)
            {
                Cyteno.Core.Services.Log.Error(TAG, errorCode + ": " + description);
            }
        }

        public static Task<bool> Error(string title, string description, bool translate = true, bool dismissAfterPopping = true, double duration = ERROR_DURATION_SECONDS)
        {
            return ShowMessage(translate, title, -1, translate, description, string.Empty, AppMessageTypeSeverity.Error, duration);
        }

        public static Task<bool> Error(int errorCode, string title, string description, bool translate = true, bool canDismissOnTap = true, double hideAfterSeconds = ERROR_DURATION_SECONDS, string extraDesc = null, bool dismissAfterPopping = true)
        {
            return ShowMessage(translate, title, errorCode, translate, description, extraDesc ?? string.Empty, AppMessageTypeSeverity.Error, hideAfterSeconds);
        }

        public static Task<bool> Warning(string title, string description, bool dismissAfterPopping = true, bool isUseLowPriorityToast = false, double duration = WARNING_DURATION_SECONDS)
        {
            return ShowMessage(true, title, -1, true, description, string.Empty, AppMessageTypeSeverity.Warning, duration);
        }

        /// <summary>
        /// A warning with the general title, shown for the given seconds.
        /// </summary>
        public static Task<bool> Warning(string description, double duration)
        {
            return Warning(TranslatorUtils.Resources.TranslationData.WARNING, description, true, false, duration);
        }

        public static Task<bool> Success(string title, string description, string extraDesc = null, bool dismissAfterPopping = true, double duration = SUCCESS_DURATION_SECONDS)
        {
            return ShowMessage(true, title, -1, true, description, extraDesc ?? string.Empty, AppMessageTypeSeverity.Success, duration);
        }

        public static Task<bool> Success(string title, string description, bool translate, bool dismissAfterPopping = true, double duration = SUCCESS_DURATION_SECONDS)
        {
            return ShowMessage(translate, title, -1, translate, description, string.Empty, AppMessageTypeSeverity.Success, duration);
        }

        public static Task<bool> Info(string title, string description, double duration = INFO_DURATION_SECONDS)
        {
            return ShowMessage(true, title, -1, true, description, string.Empty, AppMessageTypeSeverity.Info, duration);
        }
    }
}
