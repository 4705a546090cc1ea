using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Runs page work on the UI thread (used by the tutorial page, which hides its spinner from an
    /// image's load event).
    /// </summary>
    public static class NavThread
    {
        public static void Execute(Action action)
        {
            if (Device.IsInvokeRequired)
            {
                Device.BeginInvokeOnMainThread(action);
            }
            else
            {
                action();
            }
        }
    }
}
