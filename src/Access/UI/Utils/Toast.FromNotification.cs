using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Utils
{
    // The overloads UIService.ToastError/ToastWarning call: the last argument tells that the
    // app reports through notifications (SessionState); the toast itself is the same one.
    public static partial class Toast
    {
        public static Task<bool> Error(int errorCode, string title, string description, bool translate, bool canDismissOnTap, double hideAfterSeconds, bool fromNotification)
        {
            return Error(errorCode, title, description, translate, canDismissOnTap, hideAfterSeconds);
        }

        public static Task<bool> Warning(string title, string description, bool dismissAfterPopping, bool isUseLowPriorityToast, double duration, bool fromNotification)
        {
            return Warning(title, description, dismissAfterPopping, isUseLowPriorityToast, duration);
        }
    }
}
