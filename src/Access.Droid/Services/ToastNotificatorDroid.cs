using System;
using System.Threading.Tasks;
using Android.Widget;
using com.cyrodor.Access.UI.Utils;

namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// The app's notices (UI/Utils/Toast) as Android toasts: the title, then the text.
    /// </summary>
    public class ToastNotificatorDroid : IToastNotificator
    {
        // Android shows a short toast for 2 seconds and a long one for 3.5.
        const double SHORT_SECONDS = 2;
        const double LONG_SECONDS = 3.5;

        Android.Widget.Toast iToast;
        DateTime iShownUntil;

        public Task<bool> Notify(AppMessageTypeSeverity type, string title, string description, TimeSpan duration)
        {
            var length = duration.TotalSeconds > SHORT_SECONDS ? ToastLength.Long : ToastLength.Short;
            iToast = Android.Widget.Toast.MakeText(Android.App.Application.Context, title + "\n" + description, length);
            iToast.Show();
            iShownUntil = DateTime.UtcNow.AddSeconds(length == ToastLength.Long ? LONG_SECONDS : SHORT_SECONDS);
            return Task.FromResult(true);
        }

        public bool IsShowing()
        {
            return iToast != null && DateTime.UtcNow < iShownUntil;
        }

        public void Dismiss()
        {
            iToast?.Cancel();
            iToast = null;
        }

        public void Hide()
        {
            Dismiss();
        }
    }
}
