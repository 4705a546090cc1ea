using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Navigation helpers of the pages (used by the side menu's CloseInstallerPage and
    /// ServerUtils' messages).
    /// </summary>
    public static class NavigationHelper
    {
        /// <summary>
        /// Takes the page on top of the navigation away: a pushed page is popped; a page that is the
        /// root of the flyout's detail is left by opening the main page's first page (the wallet).
        /// </summary>
        public static async Task PopPageAsync(INavigation navigation, MainPage mainPage)
        {
            if (navigation.NavigationStack.Count > 1)
            {
                await navigation.PopAsync();
            }
            else if (mainPage != null)
            {
                await mainPage.OpenFirstPage();
            }
        }

        /// <summary>
        /// The text with its first letter in upper case (null or empty stays as it is).
        /// </summary>
        public static string Caplitalize(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}
