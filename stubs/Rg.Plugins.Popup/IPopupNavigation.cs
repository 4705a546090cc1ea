// Stand-in for Rg.Plugins.Popup's IPopupNavigation (the package is not served here), with the
// members this app calls, including PopAsync(page, animate), PopPopupAsync and RemoveAnyPageAsync.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAsync(PopupPage page, bool animate = true);

        Task PopPopupAsync(PopupPage page, bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);

        Task RemoveAnyPageAsync(bool animate = true);
    }
}
