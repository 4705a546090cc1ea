using com.cyrodor.Access.Models;
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The constructor and fields of the event log page (used by EventLogPage.xaml.cs and its
    /// callers: the Report menu opens it with no credential, the wallet opens it for one card as a
    /// modal child page).
    /// </summary>
    public partial class EventLogPage
    {
        // The page's view model, its binding context.
        private EventLogViewModel iEventLogViewModel;

        // False only for the appearance that follows the filter screen (see Filter_Clicked).
        private bool IsRequestInitPageData = true;

        // Opened for one card (a modal page) rather than from the menu.
        private bool IsChildrenPage;

        public EventLogPage(BuildingAccess credential)
        {
            IsChildrenPage = credential != null;
            iEventLogViewModel = new EventLogViewModel() { CurrentBuildingAccess = credential };
            InitializeComponent();
            BindingContext = iEventLogViewModel;
            OnFilterOptionTapped = new Command(() => IsShowDropDownSpan = !IsShowDropDownSpan);
            OnFilterOptionOutSideTapped = new Command(() => IsShowDropDownSpan = false);
        }
    }
}
