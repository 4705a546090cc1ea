using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// Runs UI changes that come from background work on the main thread, one after another in the
    /// order they were added (used by AddCredential, whose enrolment steps arrive off the UI thread).
    /// An async action is finished before the next starts.
    /// </summary>
    public class UICallQueue
    {
        private static readonly UICallQueue instance = new UICallQueue();

        private readonly SemaphoreSlim locker = new SemaphoreSlim(1, 1);

        public static UICallQueue GetInstance()
        {
            return instance;
        }

        public void addAction(Action action, Page page)
        {
            addAction(() => { action(); return Task.CompletedTask; }, page);
        }

        /// <summary>
        /// page is the page whose views the action changes; an error of the action goes to its
        /// exception handling when it has one.
        /// </summary>
        public void addAction(Func<Task> action, Page page)
        {
            Task.Run(async () =>
            {
                await locker.WaitAsync();
                try
                {
                    await Device.InvokeOnMainThreadAsync(action);
                }
                catch (Exception error)
                {
                    if (page is AccessUtilities.IExceptionListener listener)
                        await listener.ExceptionHandled(error);
                }
                finally
                {
                    locker.Release();
                }
            });
        }
    }
}
