// Stand-in for Rg.Plugins.Popup's PopupNavigation (the package is not served here): keeps the stack
// of open popups and shows each one as a modal page of the application's main page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        private static IPopupNavigation iInstance;

        public static IPopupNavigation Instance
        {
            get { return iInstance ?? (iInstance = new PopupNavigationImpl()); }
        }
    }

    internal class PopupNavigationImpl : IPopupNavigation
    {
        private readonly List<PopupPage> iStack = new List<PopupPage>();
        private readonly object iLock = new object();

        public IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (iLock) return iStack.ToList(); }
        }

        private static INavigation ModalNavigation
        {
            get { return Application.Current?.MainPage?.Navigation; }
        }

        public async Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (iLock)
            {
                if (iStack.Contains(page))
                    throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                iStack.Add(page);
            }
            var navigation = ModalNavigation;
            if (navigation != null)
                await navigation.PushModalAsync(page, animate);
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage top;
            lock (iLock)
            {
                if (iStack.Count == 0)
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                top = iStack[iStack.Count - 1];
            }
            return RemovePageAsync(top, animate);
        }

        public Task PopAsync(PopupPage page, bool animate = true)
        {
            return RemovePageAsync(page, animate);
        }

        public Task PopPopupAsync(PopupPage page, bool animate = true)
        {
            return RemovePageAsync(page, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            List<PopupPage> pages;
            lock (iLock)
            {
                if (iStack.Count == 0)
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                pages = iStack.ToList();
            }
            for (int i = pages.Count - 1; i >= 0; i--)
                await RemovePageAsync(pages[i], animate);
        }

        /// <summary>Closes every open popup; nothing happens when none is open.</summary>
        public async Task RemoveAnyPageAsync(bool animate = true)
        {
            List<PopupPage> pages;
            lock (iLock) pages = iStack.ToList();
            for (int i = pages.Count - 1; i >= 0; i--)
                await RemovePageAsync(pages[i], animate);
        }

        public async Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (iLock)
            {
                if (!iStack.Remove(page))
                    throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
            }
            var navigation = ModalNavigation;
            if (navigation != null && navigation.ModalStack.Count > 0 && navigation.ModalStack[navigation.ModalStack.Count - 1] == page)
                await navigation.PopModalAsync(animate);
        }
    }
}
