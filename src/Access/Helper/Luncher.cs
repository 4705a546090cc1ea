using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.UI.Pages;
using Xamarin.Forms;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The running app as the sensor parameter pages reach it (used by BaseParamsPage): its
    /// context, which translates a text key in the current language (Translator), and the
    /// page its alerts show over (the page on top of the app's navigation).
    /// </summary>
    public static class Luncher
    {
        public static LuncherContext iContext { get; } = new LuncherContext();

        public static Page activeAlert()
        {
            return App.NavigationInstance?.CurrentPage();
        }

        public class LuncherContext
        {
            public string translate(string key)
            {
                return Translator.Translate(key);
            }
        }
    }
}
