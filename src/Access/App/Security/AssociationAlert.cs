using System;
using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Xamarin.Forms;

namespace App.Security
{
    /// <summary>
    /// The alert of a rejected association (used by the App's LockScreenApp.cs): after the delay
    /// (ms) the page shows the message, else the exception's, and the callback runs once the alert
    /// is dismissed.
    /// </summary>
    public static class AssociationAlert
    {
        public static async void ShowRejection(Page page, string message, Exception exception, int delay, Action onDismissed)
        {
            if (delay > 0)
            {
                await Task.Delay(delay);
            }
            if (page != null)
            {
                await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() => page.DisplayAlert(TranslationData.ERROR, message ?? exception?.Message, TranslationData.OK));
            }
            onDismissed?.Invoke();
        }
    }
}
