using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App.Security
{
    /// <summary>
    /// The main-thread helpers of AccessHelper (used by CyrodorEntry, NewAuthenticateControl and
    /// AccountLoader), in the way the App's RunOnMain and GuiThread do it.
    /// </summary>
    public static partial class AccessHelper
    {
        /// <summary>
        /// Runs the work on the main thread; a failure is logged under the page's type.
        /// </summary>
        public static void RunOnMainThread(Action action, Page page)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Cyteno.Core.Services.Log.Error(page?.GetType().Name ?? nameof(AccessHelper), e.ToString());
                }
            });
        }

        /// <summary>
        /// Runs the work on the main thread; the task ends when the work has.
        /// </summary>
        public static Task RunOnMainThreadAsync(Func<Task> action)
        {
            return Device.InvokeOnMainThreadAsync(action);
        }
    }
}
