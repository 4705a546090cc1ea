using System;
using System.Threading.Tasks;
using AccessUtilities;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Puts work on the UI thread (used by the captcha popup and the event log view model).
    /// </summary>
    public static class MainThreadHelper
    {
        /// <summary>
        /// Starts the action on the UI thread and returns at once; a failure goes to the listener,
        /// or is logged when there is none.
        /// </summary>
        public static void BeginInvokeOnMainThread(Func<Task> action, IExceptionListener listener)
        {
            Device.BeginInvokeOnMainThread(() => TaskHelper.RunSafe(action, listener));
        }

        /// <summary>
        /// Runs the action on the UI thread (the property changes it raises reach the bound views
        /// there) and returns at once.
        /// </summary>
        public static void NotifyOnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }
    }
}
