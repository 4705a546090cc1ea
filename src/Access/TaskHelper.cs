using System;
using System.Threading.Tasks;
using AccessUtilities;
using Cyteno.Core.Services;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Starts the app's background work (used by the one-click picker, the event log page and the
    /// deep-link handler). A failure goes to the listener when one is given, else it is logged.
    /// </summary>
    public static class TaskHelper
    {
        private const string TAG = nameof(TaskHelper);

        /// <summary>
        /// Runs the action on a worker thread and returns at once.
        /// </summary>
        public static Task RunOnWorker(Func<Task> action, IExceptionListener listener)
        {
            return Task.Run(() => RunAsync(action, listener));
        }

        /// <summary>
        /// Starts the action and returns at once.
        /// </summary>
        public static void RunSafe(Func<Task> action, IExceptionListener listener)
        {
            _ = RunAsync(action, listener);
        }

        /// <summary>
        /// Runs the action; a failure is handed to the listener, or logged when there is none.
        /// </summary>
        public static async Task RunAsync(Func<Task> action, IExceptionListener listener)
        {
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                if (listener != null)
                {
                    await listener.ExceptionHandled(ex, false);
                }
                else
                {
                    Log.Error(TAG, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Runs the action with no listener: a failure is logged and goes no further.
        /// </summary>
        public static Task RunAndForget(Func<Task> action)
        {
            return RunAsync(action, null);
        }
    }
}
