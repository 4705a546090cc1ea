// Stand-in for Rg.Plugins.Popup's Popup entry class (the package is not served here): hands the
// hardware back button to the top popup.
using System;
using System.Linq;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        /// <summary>
        /// Gives the back press to the top popup; when it does not handle it, the popup is closed.
        /// With no popup open the press goes to <paramref name="backPressedHandler"/>. Returns true
        /// when a popup took the press.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var top = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (top == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }
            if (!top.SendBackButtonPressed())
                PopupNavigation.Instance.RemovePageAsync(top);
            return true;
        }
    }
}
