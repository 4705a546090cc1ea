using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Navigation helpers that skip a push when a page with the same id is already on top, and pop
    /// back through page or modal stacks.
    /// </summary>
    public static class NavigationExtension
    {
        // check if the page is already on top of the navigation stack, do not navigate if so
        public static async Task NavigatePushPageAsync(this INavigation navigation, Page page)
        {
            if (!IsPageExistInNavigationStack(navigation.NavigationStack, page))
            {
                await navigation.PushAsync(page);
            }
        }

        public static async Task NavigatePopUpPageAsync(this IPopupNavigation popupNavigation, PopupPage page)
        {
            if (!IsPageExistInNavigationStack(popupNavigation.PopupStack, page))
            {
                await popupNavigation.PushAsync(page, true);
            }
        }


        /// <summary>
        /// Only pages implementing IPageIdentifier are compared, and only against the top page; a
        /// non-identified page, a null or empty stack, or a duplicate deeper down all count as
        /// absent, so the push goes ahead.
        /// </summary>
        private static bool IsPageExistInNavigationStack(System.Collections.Generic.IReadOnlyList<Page> stacks, Page page)
        {
            if (page is Access.UI.IPageIdentifier pageId && stacks != null && stacks.Count > 0)
            {
                var lastPage = stacks.Last() as Access.UI.IPageIdentifier;
                // Pages are matched by GetId, not reference, so a new instance of an already shown
                // page is still treated as a duplicate.
                if (lastPage != null && string.Equals(pageId.GetId(), lastPage.GetId()))
                {
                    return true;
                }
            }
            return false;
        }

        // Pop back until the given page is on top of the navigation stack
        public static async Task ReplaceAsync(this INavigation navigation, Page page)
        {
            // Without this check the loop below would pop every page and fail on an empty stack,
            // because Last() throws once nothing is left.
            if (navigation.NavigationStack.Contains(page))
            {
                // Keep popping until we're at the correct page
                while (navigation.NavigationStack.Last() != page)
                {
                    await navigation.PopAsync(false);
                }
            }
        }

        public static async Task NavigateModalPushPageAsync(this INavigation navigation, Page page)
        {
            if (!IsPageExistInNavigationStack(navigation.ModalStack, page))
            {
                await navigation.PushModalAsync(page);
            }
        }

        /// <summary>
        /// Uses the first modal page's navigation, so ModalStack must not be empty or First()
        /// throws.
        /// </summary>
        public static async Task CloseAction(this INavigation navigation)
        {
            var modalNavigation = navigation.ModalStack.First().Navigation;

            // Clear all modal pages first (keeping the root modal page)
            while (modalNavigation.ModalStack.Count > 2)
            {
                await modalNavigation.PopModalAsync(false);
            }

            // The last pop is animated so only the final transition is visible; the earlier pops
            // run without animation.
            if (modalNavigation.ModalStack.Count > 1)
            {
                await modalNavigation.PopModalAsync();
            }
        }

        public static async Task CloseActionToPage(this INavigation navigation, Page page)
        {
            var modalNavigation = navigation.ModalStack.First().Navigation;

            // If the page is not on the modal stack nothing is popped.
            if (modalNavigation.ModalStack.Contains(page))
            {
                while (modalNavigation.ModalStack.Last() != page)
                {
                    await modalNavigation.PopModalAsync(false);
                }
            }
        }

        /// <summary>
        /// Takes the page off the modal stack: the pages over it are popped without animation,
        /// then the page itself with it. A page that is not on the modal stack is left alone.
        /// </summary>
        public static async Task RemovePageAsync(this INavigation navigation, Page page)
        {
            if (navigation.ModalStack.Contains(page))
            {
                while (navigation.ModalStack.Last() != page)
                {
                    await navigation.PopModalAsync(false);
                }
                await navigation.PopModalAsync(true);
            }
        }

        /// <summary>
        /// Closes the modal page on top with the slide-down animation.
        /// </summary>
        public static async Task SlideDownAsync(this INavigation navigation)
        {
            await navigation.PopModalAsync(true);
        }

        /// <summary>
        /// Opens the page modally on the given navigation (the one of the page the flow started
        /// from when none is given); the sign-in flows close it with PopModalAsync.
        /// </summary>
        public static Task Open(this INavigation navigation, INavigation target, Page page)
        {
            return (target ?? navigation).PushModalAsync(page);
        }
        /// <summary>
        /// Closes the side menu (the home flyout) when it is open, then pushes the page.
        /// </summary>
        public static async Task PushOrSwitchCloseSidePage(this INavigation navigation, Page page)
        {
            closeSideMenu();
            await navigation.PushAsync(page);
        }

        /// <summary>
        /// Closes the side menu when it is open, then pops the modal pages over the given page
        /// (all of them when the page is not on the modal stack).
        /// </summary>
        public static async Task PopOrSwitchCloseSidePage(this INavigation navigation, Page page)
        {
            closeSideMenu();
            while (navigation.ModalStack.Count > 0 && navigation.ModalStack.Last() != page)
            {
                await navigation.PopModalAsync(false);
            }
        }

        private static void closeSideMenu()
        {
            var flyout = App.Instance?.GetMainPage();
            if (flyout != null)
            {
                flyout.IsPresented = false;
            }
        }
    }
}
