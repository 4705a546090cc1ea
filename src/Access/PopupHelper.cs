using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Opens the pages a page shows over itself.
    /// </summary>
    public static class PopupHelper
    {
        /// <summary>
        /// Pushes the page as a modal on the navigation; the page gives its result when it closes.
        /// </summary>
        public static Task Show(INavigation navigation, Page page)
        {
            return navigation.PushModalAsync(page);
        }

        /// <summary>
        /// Removes the popup when it is still shown.
        /// </summary>
        public static async Task ClosePopupAsync(IPopupNavigation navigation, PopupPage popup, bool animate = true)
        {
            if (navigation.PopupStack.Contains(popup))
            {
                await navigation.RemovePageAsync(popup, animate);
            }
        }

        /// <summary>
        /// Removes every popup shown.
        /// </summary>
        public static async Task ClosePopupsAsync(IPopupNavigation navigation, bool animate = true)
        {
            if (navigation.PopupStack.Count > 0)
            {
                await navigation.PopAllAsync(animate);
            }
        }
    }
}
