using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Launches the popups a sign-up step shows while it waits for the server; each can be
    /// cancelled by the user.
    /// </summary>
    public static class NavigationLauncher
    {
        public static PopupLauncher GetPopupLauncher()
        {
            return new PopupLauncher();
        }
    }

    public class PopupLauncher
    {
        private Action iOnCancel;

        /// <summary>
        /// What runs when the user cancels what this launcher shows.
        /// </summary>
        public void CancelLaunching(Action onCancel)
        {
            iOnCancel += onCancel;
        }

        public WaitingLauncher GetWaitingPage()
        {
            return new WaitingLauncher(() => iOnCancel?.Invoke());
        }
    }

    /// <summary>
    /// The loading popup shown while a request runs; cancelling it runs the cancel actions.
    /// </summary>
    public class WaitingLauncher
    {
        private Action iOnCancel;

        public WaitingLauncher(Action onCancel)
        {
            iOnCancel = onCancel;
        }

        public void CancelLaunching(Action onCancel)
        {
            iOnCancel += onCancel;
        }

        public Task<bool> QuickShow()
        {
            return Loading.Show(null, true, () => iOnCancel?.Invoke());
        }

        public Task<bool> Hide()
        {
            return Loading.Hide();
        }
    }
}
