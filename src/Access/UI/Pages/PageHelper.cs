using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Small helpers of the popup pages (UpdateAppWarningPopupPage): the app's icon, and a page
    /// action run on the UI thread whose failure goes to a handler instead of the caller.
    /// </summary>
    public static class PageHelper
    {
        private const string TAG = nameof(PageHelper);

        /// <summary>
        /// The app's icon (RES.APP_ICON), fitted into the space its container gives it.
        /// </summary>
        public static View CreateAppIcon()
        {
            return new Image
            {
                Source = ImageSource.FromFile(Const.RES.APP_ICON),
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
        }

        /// <summary>
        /// Runs the action on the UI thread without waiting for it; an exception it throws goes to
        /// onError, or is logged when onError is null.
        /// </summary>
        public static void CallAction(Func<Task> action, Action<Exception> onError)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                }
                catch (Exception e)
                {
                    if (onError != null)
                        onError(e);
                    else
                        Cyteno.Core.Services.Log.Exception(TAG, nameof(CallAction), e);
                }
            });
        }
    }
}
