using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Cyteno.Core
{
    /// <summary>
    /// Runs work on the UI thread or on a worker thread, as the wallet page calls it: hands on to
    /// Xamarin.Forms' main-thread dispatch and to the task pool.
    /// </summary>
    public static class CoreAPI
    {
        public static CoreUtils Utils { get; } = new CoreUtils();

        /// <summary>
        /// Runs the action on a worker thread; the task ends when the action has run.
        /// </summary>
        public static Task RunOnWorkingThread(Action action)
        {
            return Task.Run(action);
        }

        public class CoreUtils
        {
            /// <summary>
            /// Queues the action on the UI thread and returns at once.
            /// </summary>
            public void RunInMainThread(Action action)
            {
                Device.BeginInvokeOnMainThread(action);
            }

            /// <summary>
            /// Runs the work on the UI thread; the task ends when the work has ended.
            /// </summary>
            public Task RunInMainThread(Func<Task> action)
            {
                return Device.InvokeOnMainThreadAsync(action);
            }
        }
    }
}
