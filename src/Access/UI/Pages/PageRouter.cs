using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Knows the navigation page the user sees: each CustomNavigationPage routes its current page
    /// here when it appears (App.GetMainPage reads it).
    /// </summary>
    public class PageRouter
    {
        private static PageRouter iInstance;

        public static PageRouter GetInstance()
        {
            return iInstance ?? (iInstance = new PageRouter());
        }

        /// <summary>
        /// The navigation page that appeared last.
        /// </summary>
        public NavigationPage CurrentNavigation { get; private set; }

        /// <summary>
        /// The page shown on top of CurrentNavigation when it appeared.
        /// </summary>
        public Page CurrentPage { get; private set; }

        public void Route(Page page, NavigationPage navigationPage)
        {
            CurrentPage = page;
            CurrentNavigation = navigationPage;
        }
    }
}
