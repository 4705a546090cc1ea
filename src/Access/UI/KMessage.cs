using System.Threading.Tasks;

namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// Message prompts (used by PasscodePage, which offers the passcode lengths this way): an action
    /// sheet over the current main page, answering the text of the chosen button, the cancel text,
    /// or null.
    /// </summary>
    public static class KMessage
    {
        public static Task<string> EditActionAsync(string title, string cancel, string destruction, params string[] buttons)
        {
            return Xamarin.Forms.Device.InvokeOnMainThreadAsync(() => Xamarin.Forms.Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, buttons));
        }
    }
}
