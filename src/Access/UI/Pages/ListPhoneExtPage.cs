/*
 * A country picker page that shows a title, a search entry and a list of PhoneExt entries, and
 * finishes its asynchronous result through SetResult. The static constructor loads Countries once,
 * and each instance turns it into phoneExtList. The entry's text is bound two-way to
 * SearchBarText, and every text change runs searchPressed, which replaces FilterCountries; the
 * list view's ItemsSource follows FilterCountries through a one-way binding. Selecting a row,
 * submitting, closing or pressing the hardware back button each end the page with a chosen entry,
 * the default, or null.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.PlatformConfiguration;
using Device = Xamarin.Forms.Device;
using VisualElement = Xamarin.Forms.VisualElement;
using Cell = Xamarin.Forms.Cell;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.Page;
using Binding = Xamarin.Forms.Binding;
using MenuItem = Xamarin.Forms.MenuItem;
using TranslatableData = com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using ListView = Xamarin.Forms.ListView;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class ListPhoneExtPage : ContentPageAsync<PhoneExt>, INavigationBar
    {
        /// <summary>
        /// The title label is bound one-way to this property, so assigning PageHeader after
        /// construction changes the visible title.
        /// </summary>
        public static readonly BindableProperty PageHeaderProperty =
            BindableProperty.Create(propertyName: "PageHeader", returnType: typeof(string), declaringType: typeof(ListPhoneExtPage));

        public string PageHeader
        {
            set { SetValue(PageHeaderProperty, value); }
            get { return (string)GetValue(PageHeaderProperty); }
        }

        /// <summary>
        /// SearchBarHeightProperty property
        /// </summary>
        public static readonly BindableProperty SearchBarHeightProperty =
            BindableProperty.Create(propertyName: "SearchBarHeight", returnType: typeof(int), declaringType: typeof(ListPhoneExtPage), defaultValue: 50);

        /// <summary>
        /// Defaults to 50 and drives the search entry's height through a binding; the submit button
        /// only copies it once in the constructor, so later changes do not resize the button.
        /// </summary>
        public int SearchBarHeight
        {
            set { SetValue(SearchBarHeightProperty, value); }
            get { return (int)GetValue(SearchBarHeightProperty); }
        }

        /// <summary>
        /// Bound two-way to the search entry's text, so it can still be null before the user types
        /// anything.
        /// </summary>
        public static readonly BindableProperty SearchBarTextProperty =
            BindableProperty.Create(propertyName: "SearchBarText", returnType: typeof(string), declaringType: typeof(ListPhoneExtPage));

        public string SearchBarText
        {
            set { SetValue(SearchBarTextProperty, value); }
            get { return (string)GetValue(SearchBarTextProperty); }
        }

        /// <summary>
        /// FilterCountriesProperty property
        /// </summary>
        public static readonly BindableProperty FilterCountriesProperty =
            BindableProperty.Create(propertyName: "FilterCountries", returnType: typeof(System.Collections.Generic.IEnumerable<PhoneExt>),
            declaringType: typeof(ListPhoneExtPage));

        /// <summary>
        /// Serves as the list view's ItemsSource; searchPressed assigns either a fresh copy of the
        /// full list or a lazy query, and each assignment makes the bound list reload.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PhoneExt> FilterCountries
        {
            set { SetValue(FilterCountriesProperty, value); }
            get { return (System.Collections.Generic.IEnumerable<PhoneExt>)GetValue(FilterCountriesProperty); }
        }

        /// <summary>
        /// SelectedItem is null when the selection is cleared, and that case is ignored so that
        /// deselecting a row does not end the page.
        /// </summary>
        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var cc = (PhoneExt)e.SelectedItem;
            if (null != cc)
            {
                SetResult(cc);
            }
        }

        /// <summary>
        /// Static, so every instance of the page shares one list, filled once by the static
        /// constructor before any instance is built.
        /// </summary>
        public static System.Collections.Generic.List<PhoneExt> Countries = null;

        static ListPhoneExtPage()
        {
            Countries = CountryCode.getPhoneExtList();
        }

        /// <summary>
        /// RecycleElement reuses cell views while scrolling, so CountryCodeCellView must refresh
        /// everything from its binding context.
        /// </summary>
        protected ListView iListView = new ListView(ListViewCachingStrategy.RecycleElement);

        /// <summary>
        /// DefaultCountryCode starts as "US", is then replaced by the translator locale when that
        /// is not empty, and finally by countryCode when it differs from "US". With locale "DE" and
        /// argument "US" the result is "DE"; with argument "FR" it is "FR". An explicit "US"
        /// therefore cannot override a non-empty locale.
        /// </summary>
        public ListPhoneExtPage(bool isShowCode = true, string countryCode = "US") : base()
        {
            popularCountries = new[] { "US", "CA", "DE", "AU", "FR" };

            DefaultCountryCode = "US";

            // Keeps the content out of the notch and home-indicator areas on iOS.
            On<iOS>().SetUseSafeArea(true);

            if (!StringExtension.IsNullOrEmpty(TranslatorUtils.Translator.Locale))
            {
                DefaultCountryCode = TranslatorUtils.Translator.Locale;
            } 

            if (countryCode != "US")
            {
                DefaultCountryCode = countryCode;
            }

            PageHeader = TranslatableData.COUNTRY_CODE_PAGE_TITLE;

            var titleLbl = new Label()
            {
                Text = TranslatableData.COUNTRY_CODE_PAGE_TITLE,
                TextColor = Xamarin.Forms.Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(10, 0, 10, 10),
            };
            // Binding to the page itself makes the label track PageHeader rather than the fixed
            // text set above.
            titleLbl.SetBinding(Label.TextProperty, new Binding(ListPhoneExtPage.PageHeaderProperty.PropertyName, mode: BindingMode.OneWay, source: this));

            searchBar = new CyrodorEntry()
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = TranslatableData.COUNTRY_CODE_PAGE_HINT_TEXT,
                TextColor = Xamarin.Forms.Color.Green,
                EntryClickCommand = new Command((model) =>
                {
                    // Clearing the page property pushes an empty string into the entry through the
                    // two-way binding set up below.
                    SearchBarText = "";
                })
            };
            searchBar.SetBinding(VisualElement.HeightRequestProperty, new Binding(ListPhoneExtPage.SearchBarHeightProperty.PropertyName, mode: BindingMode.OneWay, source: this));
            // Two-way, so typing updates SearchBarText, and clearing SearchBarText, as the clear
            // command does, empties the entry.
            searchBar.SetBinding(CyrodorEntry.TextProperty, new Binding(ListPhoneExtPage.SearchBarTextProperty.PropertyName, mode: BindingMode.TwoWay, source: this));
            searchBar.BottomLineView.BackgroundColor = Color.Green;
            searchBar.LeftImageView.Source = "search_entry_icon";
            searchBar.RightImageView.Source = "clear_server_url";

            // Runs on every text change: it filters the list first, marks the entry validated only
            // when there is text, and then resets the bottom line colour and left icon.
            searchBar.TextChanged = new Command((obj) =>
            {
                searchPressed(SearchBarText);
                searchBar.IsValidated = !StringExtension.IsNullOrEmpty(SearchBarText);
                searchBar.BottomLineView.BackgroundColor = Color.Green;
                searchBar.LeftImageView.Source = "search_entry_icon";
                // SearchBarText is bound two-way with the entry, so this reads the page value,
                // which may still be null.
                if (SearchBarText?.Length > 0)
                {
                    searchBar.RightImageView.Source = "clear_server_url";
                }

            });

            // isShowCode is passed to processPhoneExtList, and the list initially shows an
            // unfiltered copy of the result.
            phoneExtList = processPhoneExtList(Countries, isShowCode);
            FilterCountries = new System.Collections.Generic.List<PhoneExt>(phoneExtList);
            iListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding(FilterCountriesProperty.PropertyName, mode: BindingMode.OneWay, source: this));
            iListView.Margin = 0;

            iListView.IsGroupingEnabled = false;
            iListView.ItemTemplate = new DataTemplate(typeof(CountryCodeCellView));
            iListView.ItemSelected += OnItemSelected;

            // Passed to the layout's right button; it resolves the page with null, the same as the
            // hardware back button.
            ICommand closeCommand = new Command((obj) => onCloseButtonClicked(this, null));
            var submitBtn = Draritia.Core.UI.Utils.UI.Button("phone.number.button.submit", string.Empty, onSubmitButtonClicked, "Button.transpatent.link");
            submitBtn.Text = TranslatableData.LOGIN_COMPANY_BUTTON_SUBMIT;
            submitBtn.FontAttributes = FontAttributes.Bold;
            submitBtn.BackgroundColor = Color.White;

            // Read once here, so the button gets the default height of 50 unless SearchBarHeight
            // was changed earlier.
            submitBtn.HeightRequest = SearchBarHeight;

            var buttonStackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.End
            };
            buttonStackLayout.Children.Add(submitBtn);

            RelativeLayout listRelLayout = new RelativeLayout { BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
            // The constraints pin the list at the parent's origin with the parent's full width and
            // height, so it fills the space under the search entry.
            listRelLayout.Children.Add(iListView,
                                       Constraint.RelativeToParent((parent) =>
                                       {
                                           return 0;
                                       }),
                                       Constraint.RelativeToParent((parent) =>
                                       {
                                           return 0;
                                       }),
                                       Constraint.RelativeToParent((parent) =>
                                       {
                                           return parent.Width;
                                       }),
                                       Constraint.RelativeToParent((parent) =>
                                       {
                                           return parent.Height;
                                       }));

            var credentialLayout = new com.cyrodor.Access.CyroDor.UI.Controls.Authentication.CredentialLayout();
            credentialLayout.IsHaveLeft = true;
            credentialLayout.IsShowFooter = false;

            credentialLayout.IsHaveRight = true;
            credentialLayout.RightBtnCommand = closeCommand;
            credentialLayout.Margin = new Thickness(0, 0, 0, 20);
            credentialLayout.CredentialView = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(20, 0),
                Children =
                {
                    titleLbl,
                    searchBar,
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            listRelLayout
                        }
                    }
                }
            };

            Content = credentialLayout;
        }

        /// <summary>
        /// Returning true consumes the back press, so the page resolves with null instead of being
        /// popped by the platform.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            SetResult(null);
            return true;
        }

        /// <summary>
        /// Prefers the selected row of GetPhoneListView and otherwise falls back to DefaultCountry;
        /// when both are null nothing happens and the page stays open.
        /// </summary>
        public void onSubmitButtonClicked(object sender, EventArgs e)
        {
            var cc = GetPhoneListView().SelectedItem as PhoneExt;
            if (null != cc)
            {
                SetResult(cc);
            }
            else if (null != DefaultCountry)
            {
                SetResult(DefaultCountry);
                return;
            }
        }

        public void onCloseButtonClicked(object sender, EventArgs e)
        {
            SetResult(null);
        }

        /// <summary>
        /// Trims and lowercases the text only when it is not null or whitespace, so "  Ger "
        /// becomes "ger" and matches any Description containing "ger" in any case. Empty or null
        /// text restores the full list. The null check is on Countries, but the filtering itself
        /// reads phoneExtList.
        /// </summary>
        protected void searchPressed(string searchText)
        {
            Log.Debug(TAG, "start searchPressed()");
            if (!searchText.IsNullOrWhiteSpace())
            {
                searchText = searchText.Trim().ToLower();
            }
            if (null != Countries)
            {
                Log.Debug(TAG, "Text seach: " + searchText);
                if (StringExtension.IsNullOrEmpty(searchText))
                {
                    FilterCountries = new System.Collections.Generic.List<PhoneExt>(phoneExtList);
                }
                else
                {
                    // The query is lazy, so it runs again each time the list view enumerates
                    // FilterCountries rather than once here.
                    FilterCountries = from ext in phoneExtList where ext.Description.ToLower().Contains(searchText) select ext;
                }
            }
            Log.Debug(TAG, "finish searchPressed()");
        }

        /// <summary>
        /// List view need to overwrite and override this on derived page
        /// </summary>
        /// <returns>The phone list view.</returns>
        public virtual ListView GetPhoneListView()
        {
            // onSubmitButtonClicked reads the selection through this method, so an override
            // changes which list submit uses, while OnItemSelected stays attached only to
            // iListView.
            return iListView;
        }
    }
}
