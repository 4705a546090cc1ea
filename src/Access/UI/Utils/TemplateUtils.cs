using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// Runs page work on the UI thread; a failure goes to the page's exception listener (the app's
    /// listener when none is given).
    /// </summary>
    public static class TemplateUtils
    {
        public static void runUITask(Action action, AccessUtilities.IExceptionListener listener)
        {
            runUITask(() =>
            {
                action();
                return Task.CompletedTask;
            }, listener);
        }

        public static void runUITask(Func<Task> task, AccessUtilities.IExceptionListener listener)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await task();
                }
                catch (Exception e)
                {
                    await (listener ?? global::App.Access.ListenerRegistry.GetListener()).ExceptionHandled(e);
                }
            });
        }
    }
}
