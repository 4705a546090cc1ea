/*
 * Shows a modal page where the user picks a from/to date range for the event log and pushes it
 * into the bound EventLogViewModel's selected time option. When the binding context becomes an
 * EventLogViewModel, the date properties are seeded from it. Their change callbacks reject values
 * that would invert the range and clamp ToDate to today. The search command checks the span,
 * writes the range into the option, assigns it back to the view model and closes the modal.
 */
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class FilterEventLogPage : ContentPage
    {
        private EventLogViewModel iEventLogViewModel;

        public static readonly BindableProperty PageTitleProperty = BindableProperty.Create(nameof(PageTitle), typeof(string), typeof(FilterEventLogPage), null, BindingMode.OneWay);

        /// <summary>
        /// A new FromDate later than a set ToDate is reverted to the old value; ToDate at
        /// DateTime.MinValue counts as unset, so no check is made then.
        /// </summary>
        public static readonly BindableProperty FromDateProperty = BindableProperty.Create(nameof(FromDate), typeof(DateTime), typeof(FilterEventLogPage), DateTime.MinValue, BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                FilterEventLogPage page = (FilterEventLogPage)bindable;
                DateTime value = (DateTime)newValue;
                if (page.ToDate > DateTime.MinValue && value > page.ToDate)
                {
                    page.FromDate = (DateTime)oldValue;
                }
            });

        /// <summary>
        /// A ToDate before a set FromDate is reverted and the callback returns early. Otherwise a
        /// future date is clamped to today at midnight, so choosing tomorrow yields today 00:00.
        /// </summary>
        public static readonly BindableProperty ToDateProperty = BindableProperty.Create(nameof(ToDate), typeof(DateTime), typeof(FilterEventLogPage), DateTime.MinValue, BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                FilterEventLogPage page = (FilterEventLogPage)bindable;
                DateTime value = (DateTime)newValue;
                DateTime today = DateTime.Now.Date;
                if (page.FromDate > DateTime.MinValue && value > DateTime.MinValue && value < page.FromDate)
                {
                    page.ToDate = (DateTime)oldValue;
                    return;
                }
                if (value > today)
                {
                    page.ToDate = today;
                }
            });

        public string PageTitle
        {
            get { return (string)GetValue(PageTitleProperty); }
            set { SetValue(PageTitleProperty, value); }
        }

        public DateTime FromDate
        {
            get { return (DateTime)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }

        public DateTime ToDate
        {
            get { return (DateTime)GetValue(ToDateProperty); }
            set { SetValue(ToDateProperty, value); }
        }

        public FilterEventLogPage() : base(false)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            this.PageTitle = TranslationData.REPORT;

            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (this.BindingContext is EventLogViewModel)
            {
                iEventLogViewModel = this.BindingContext as EventLogViewModel;
                // FromDate is assigned before ToDate, so on the first binding ToDate is still
                // MinValue and the FromDate range check is skipped.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.FromDate = iEventLogViewModel.FromDate;
                    this.ToDate = iEventLogViewModel.ToDate;
                    btnSearch.ButtonStateType = ButtonState.ButtonStateEnum.Actived;
                });
            }
        }



        public System.Windows.Input.ICommand Search_Clicked
        {
            get
            {
                return new Command(() =>
                {
                    // Spans of 60 days or more are rejected; for example, Jan 1 to Mar 2 is
                    // exactly 60 days and raises the error toast. EndClicked resets the button
                    // before returning.
                    if (((ToDate - FromDate).TotalDays) >= 60)
                    {
                        Toast.Error(235, TranslationData.ERROR, TranslationData.TIME_RANGE_INVALID, true, true, 2);
                        btnSearch.EndClicked();
                        return;
                    }


                    if (iEventLogViewModel != null)
                    {
                        TimeRangeOption option = iEventLogViewModel.SelectedTimeOption;
                        if (option != null)
                        {
                            option.Start = FromDate;
                            // Extends the end to 23:59:59 of the chosen day so that the whole last
                            // day falls inside the range.
                            option.End = ToDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        // Clearing first makes the next assignment a change even though the same
                        // option instance is passed back.
                        iEventLogViewModel.SelectedTimeOption = null;
                        iEventLogViewModel.SelectedTimeOption = option;
                    }

                    btnSearch.EndClicked();
                    Device.BeginInvokeOnMainThread(() => { Navigation.PopModalAsync(); });
                });
            }
        }



        /// <summary>
        /// Exposes the base exception handler under a public name, hiding the inherited member.
        /// </summary>
        public new async Task<bool> DoExceptionHandled(Exception error)
        {
            return await base.doExceptionHandled(error);
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // Marks this page as not the details root before the base navigation bar setup runs.
            customNavigationPage.IsDetailsRootPage = false;
            base.InitializeNavigationBar(page, customNavigationPage);
        }

        private void onCloseClicked(object sender, EventArgs e)
        {
            // Closing dismisses the modal without writing any dates back to the view model.
            Navigation.PopModalAsync();
        }
    }
}
