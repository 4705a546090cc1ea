/*
 * Code-behind for an event log page that exposes bindable properties for its header and
 * time-filter dropdown and passes list and filter events to iEventLogViewModel. Picking a time
 * range hides the dropdown and updates the view model's selection, and picking the last range
 * opens a filter page modally on the same view model. IsRequestInitPageData links Filter_Clicked
 * and doAppearing: the modal push clears it so the next appearance skips InitPageData, and
 * doAppearing then sets it back to true. List items coming into view trigger paged loading, and
 * exception handling refreshes the view model after the base handler runs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TabbedPage = Xamarin.Forms.TabbedPage;

namespace com.cyrodor.Access.UI.Pages {
    public partial class EventLogPage : ContentPage {
        public string PageTitle {
            get => GetValue(PageTitleProperty) as string;
            set => SetValue(PageTitleProperty, value);
        }
        public string SelectedTimeOptionName {
            get => (string)GetValue(SelectedTimeOptionNameProperty);
            set => SetValue(SelectedTimeOptionNameProperty, value);
        }
        public ICommand OnFilterOptionTapped {
            get => (ICommand)GetValue(OnFilterOptionTappedProperty);
            set => SetValue(OnFilterOptionTappedProperty, value);
        }
        public ICommand OnFilterOptionOutSideTapped {
            get => (ICommand)GetValue(OnFilterOptionOutSideTappedProperty);
            set => SetValue(OnFilterOptionOutSideTappedProperty, value);
        }
        
        /// <summary>
        /// Controls whether the time-option dropdown is open; it starts false.
        /// </summary>
        public bool IsShowDropDownSpan {
            get => (bool)GetValue(IsShowDropDownSpanProperty);
            set => SetValue(IsShowDropDownSpanProperty, value);
        }

        public string LeftButtonIcon {
            get => (string)GetValue(LeftButtonIconProp);
            set => SetValue(LeftButtonIconProp, value);
        }

        #region Bindable Properties
        public static readonly BindableProperty PageTitleProperty = BindableProperty.Create("PageTitle", typeof(string), typeof(EventLogPage), null);
        public static readonly BindableProperty SelectedTimeOptionNameProperty = BindableProperty.Create("SelectedTimeOptionName", typeof(string), typeof(EventLogPage), null);
        public static readonly BindableProperty OnFilterOptionTappedProperty = BindableProperty.Create("OnFilterOptionTapped", typeof(ICommand), typeof(EventLogPage), null);
        public static readonly BindableProperty OnFilterOptionOutSideTappedProperty = BindableProperty.Create("OnFilterOptionOutSideTapped", typeof(ICommand), typeof(EventLogPage), null);
        public static readonly BindableProperty IsShowDropDownSpanProperty = BindableProperty.Create("IsShowDropDownSpan", typeof(bool), typeof(EventLogPage), false);
        /// <summary>
        /// Unless the page sets its own icon, the left header button shows action_menu.png.
        /// </summary>
        public static readonly BindableProperty LeftButtonIconProp = BindableProperty.Create("LeftButtonIcon", typeof(string), typeof(EventLogPage), "action_menu.png");
        #endregion
        /// <summary>
        /// The handler expects ItemTappedEventArgs whose item is a TimeRangeOption.
        /// </summary>
        private void Filter_SelectedIndexChanged(object sender, EventArgs e) {
            TaskHelper.RunSafe(async () => {
                IsShowDropDownSpan = false;
            }, null);
            var selectedOption = (e as ItemTappedEventArgs).Item as TimeRangeOption;
            // The selection is cleared before it is set, so picking the option that is already
            // current still moves through a different value.
            iEventLogViewModel.SelectedTimeOption = null;
            iEventLogViewModel.SelectedTimeOption = selectedOption;
            // The last entry of DateTimeFilter opens the custom filter page. For example, with 5
            // entries, tapping index 4 gives 5 - 1 == 4 and opens it. An option not found in the
            // list gives -1, which matches only when the list is empty.
            if (iEventLogViewModel.DateTimeFilter.Count - 1 == iEventLogViewModel.DateTimeFilter.IndexOf(selectedOption))
            {
                Filter_Clicked(null, null);
            }
        }
        private void Filter_Clicked(object sender, EventArgs e) {
            var filterEventLogPage = new FilterEventLogPage();
            // The filter page edits the same view model, so its changes show up here when it
            // closes.
            filterEventLogPage.BindingContext = iEventLogViewModel;
            TaskHelper.RunSafe(async () => {
                await Navigation.PushModalAsync(filterEventLogPage);
                // Clearing the flag after the push means that when the modal closes, the next
                // doAppearing keeps the filtered data and does not reinitialise it.
                IsRequestInitPageData = false;
            }, null);
        }
        private void SearchBar_Clicked(object sender, EventArgs e) {}
        protected override async Task doAppearing() {
            await base.doAppearing();

            // Local logs are always refreshed. Otherwise InitPageData runs only when no filter
            // page suppressed it.
            if (this.iEventLogViewModel.LogFromLocal)
                iEventLogViewModel.Refresh();
            else
            if (IsRequestInitPageData)
            {
                iEventLogViewModel?.InitPageData();
            }
            // The flag is reset here, so a suppressed reload is skipped for just one appearance.
            IsRequestInitPageData = true;
        }
        /// <summary>
        /// This returns the base handler's result, and the list is refreshed after the error is
        /// handled.
        /// </summary>
        public async Task<bool> DoExceptionHandled(Exception error)
        {
            bool ret = await base.doExceptionHandled(error);
            iEventLogViewModel.Refresh();
            return ret;
        }
        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e) {
            // Each item that comes into view passes its index to the view model, which decides
            // whether another page of logs is needed.
            if (iEventLogViewModel.CanLoadMore(e.ItemIndex)) {
                iEventLogViewModel.LoadMore();
            }
        }
        void onCloseClicked(object sender, EventArgs e) {
            // A page opened as a child is closed modally; otherwise the master-detail view is
            // shown.
            if (IsChildrenPage) {
                Navigation.PopModalAsync();
                return;
            }
            showMasterDetail();
        }
    }
}
