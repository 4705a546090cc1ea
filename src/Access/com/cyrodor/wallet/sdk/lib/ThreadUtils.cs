using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.wallet.sdk.lib
{
    /// <summary>
    /// Runs work on the UI thread for the SDK's callers.
    /// </summary>
    public static class ThreadUtils
    {
        /// <summary>
        /// Starts the action on the main thread and returns at once; a failure goes to the
        /// listener when one is given.
        /// </summary>
        public static void RunOnMainThread(Func<Task> action, AccessUtilities.IExceptionListener listener)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                }
                catch (Exception ex)
                {
                    if (listener == null)
                        throw;
                    await listener.ExceptionHandled(ex, false);
                }
            });
        }
    }
}
