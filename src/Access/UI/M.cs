using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// The steps a sign-in page runs on the UI thread, one on top of the other, and the handler a
    /// step leaves waiting for its result (the Google sign-in result). Push starts a step without
    /// waiting for it and PushAsync waits for it; Sync hands the handler of a result on to the
    /// service that gives it (the Google sign-in result: ILoginWithGoogleService); Pop ends the
    /// step on top.
    /// </summary>
    public static class M
    {
        private static readonly string TAG = typeof(M).FullName;
        private static readonly object iLock = new object();
        private static readonly Stack<Func<Task>> iSteps = new Stack<Func<Task>>();

        public static void Push(Func<Task> step)
        {
            Device.BeginInvokeOnMainThread(async () => await run(step));
        }

        public static Task PushAsync(Func<Task> step)
        {
            return Device.InvokeOnMainThreadAsync(() => run(step));
        }

        /// <summary>
        /// A Google sign-in handler replaces the one the Google sign-in service held before.
        /// </summary>
        public static void Sync<T>(Action<T> handler)
        {
            if (handler is Action<GoogleCredential> googleHandler)
            {
                ServiceFactory.Module<ILoginWithGoogleService>().AssignResult(googleHandler);
            }
        }

        public static void Pop()
        {
            lock (iLock)
            {
                if (iSteps.Count > 0)
                {
                    iSteps.Pop();
                }
            }
        }

        private static async Task run(Func<Task> step)
        {
            lock (iLock)
            {
                iSteps.Push(step);
            }
            try
            {
                await step();
            }
            catch (Exception e)
            {
                Log.Error(TAG, e.ToString());
            }
        }
    }
}
