using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// A page the app shows (used by UIService.ExceptionHandled): DeviceHasThisPage looks through the
    /// main page, its flyout detail and their navigation and modal stacks for a page the predicate
    /// picks.
    /// </summary>
    public class UIPage
    {
        public Page Element { get; }

        public UIPage(Page element)
        {
            Element = element;
        }

        public static bool DeviceHasThisPage(Func<UIPage, bool> predicate)
        {
            return shownPages(Application.Current?.MainPage).Any(page => predicate(new UIPage(page)));
        }

        private static IEnumerable<Page> shownPages(Page root)
        {
            if (root == null)
            {
                yield break;
            }
            yield return root;
            if (root is FlyoutPage flyoutPage)
            {
                foreach (var page in shownPages(flyoutPage.Detail))
                {
                    yield return page;
                }
            }
            foreach (var page in root.Navigation.NavigationStack.Concat(root.Navigation.ModalStack))
            {
                if (page != null && page != root)
                {
                    yield return page;
                }
            }
        }
    }
}
