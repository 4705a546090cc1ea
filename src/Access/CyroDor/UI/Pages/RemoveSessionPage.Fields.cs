using System.Linq;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.ViewModels;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    /// <summary>
    /// The fields of the page that frees device slots of a company (used by
    /// RemoveSessionPage.xaml.cs and its view, RemoveSessionPage.xaml).
    /// </summary>
    public partial class RemoveSessionPage
    {
        private int maxDeviceAllow;
        private int numberOfItemRemoved;
        private Company company;
        private Account account;
        private bool isFinishedRemove;
        private ICommand doLoadMoreCommand;

        // The view's binding context (RemoveSessionPage.xaml), taken in OnBindingContextChanged.
        private SessionViewModel viewModels;

        private ICommand terminateSessionCommand;
        public ICommand TerminateSessionCommand
        {
            get => terminateSessionCommand;
            set { terminateSessionCommand = value; OnPropertyChanged(nameof(TerminateSessionCommand)); }
        }

        private ICommand submitCommand;
        public ICommand SubmitCommand
        {
            get => submitCommand;
            set { submitCommand = value; OnPropertyChanged(nameof(SubmitCommand)); }
        }

        /// <summary>
        /// The removal is finished once the company's sessions left on the list are fewer than the
        /// devices it allows, so this device can take a slot.
        /// </summary>
        private void refreshStatus()
        {
            var left = viewModels?.Sessions?.Count() ?? 0;
            IsFinishedRemove = left < MaxDeviceAllow;
        }
    }
}
