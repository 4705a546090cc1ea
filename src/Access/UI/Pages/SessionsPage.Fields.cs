using System.Windows.Input;
using com.cyrodor.Access.ViewModels;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The fields of the sessions page (used by SessionsPage.xaml.cs and its view,
    /// SessionsPage.xaml).
    /// </summary>
    public partial class SessionsPage
    {
        private ICommand doLoadMoreCommand;

        // The view's binding context (SessionsPage.xaml), taken by the constructor.
        private SessionViewModel iSessionViewModel;

        private ICommand terminateSessionCommand;

        /// <summary>
        /// The swipe action of a session row: terminates that session. Set after the view is
        /// built, so it notifies the binding.
        /// </summary>
        public ICommand TerminateSessionCommand
        {
            get => terminateSessionCommand;
            set
            {
                terminateSessionCommand = value;
                OnPropertyChanged(nameof(TerminateSessionCommand));
            }
        }
    }
}
