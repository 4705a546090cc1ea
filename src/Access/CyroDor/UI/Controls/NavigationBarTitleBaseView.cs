/*
 * Base for custom navigation-bar title views that follow the page they are bound to and keep a
 * title element placed around that page's toolbar items. A Page binding context is stored in
 * CurrentPage, its title is copied and its property changes are watched. A CurrentPage change, a
 * layout pass of this view, a TitleView change or a positive page width change each call the
 * abstract NotifyTitleView. A subclass implements that hook, as NavigationBarTitleView does, by
 * passing its title element to UpdateTitleBound, which sets that element's margin from page width,
 * view width and toolbar item count.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.cyrodor.Access;
using Draritia.Core.UI;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public abstract class NavigationBarTitleBaseView : ContentView, CustomTitleView
    {
        public static readonly BindableProperty ToolbarItemsProperty = BindableProperty.Create(nameof(ToolbarItems), typeof(Layout<View>), typeof(NavigationBarTitleBaseView), null);

        /// <summary>
        /// Re-runs the title positioning on every layout pass of this view, since UpdateTitleBound
        /// depends on this view's Width.
        /// </summary>
        protected NavigationBarTitleBaseView()
        {
            this.LayoutChanged += NavigationBarTitleBaseView_LayoutChanged;
        }

        void NavigationBarTitleBaseView_LayoutChanged(object sender, EventArgs e)
        {
            this.NotifyTitleView();
        }

        protected abstract void NotifyTitleView();

        protected void UpdateTitleBound(View layout)
        {
            // Without a page there are no widths or toolbar items to measure, so the margin is
            // left as it is.
            if (this.CurrentPage == null)
            {
                return;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS nothing changes while the page is narrower than this view; the other
                // platforms skip this check.
                if (this.CurrentPage.Width < this.Width)
                {
                    return;
                }

                switch (CurrentPage.ToolbarItems.Count)
                {
                    case 0:
                        // With no toolbar items the free width goes to the right margin: page 375
                        // and view 200 give 375 - 200 - 20 = 155.
                        layout.Margin = new Thickness(0, 0, this.CurrentPage.Width - this.Width - 20, 0);
                        break;
                    // With one toolbar item iOS keeps the current margin, while the other
                    // platforms set a left margin of 20.
                    case 1:
                        break;
                    default:
                        // Two or more items split the free width by the count minus one and shift
                        // the element right by that share: page 375, view 200 and 3 items give
                        // (375 - 200 - 20) / 2 = 77.5 as left margin.
                        var delta = (this.CurrentPage.Width - this.Width - 20) / (this.CurrentPage.ToolbarItems.Count - 1);
                        layout.Margin = new Thickness(delta, 0, 0, 0);
                        break;
                }
            }
            else
            {
                switch (CurrentPage.ToolbarItems.Count)
                {
                    case 0:
                        layout.Margin = new Thickness(0, 0, this.CurrentPage.Width - this.Width - 20, 0);
                        break;
                    case 1:
                        layout.Margin = new Thickness(20, 0, 0, 0);
                        break;
                    default:
                        var delta = (this.CurrentPage.Width - this.Width - 20) / (this.CurrentPage.ToolbarItems.Count - 1);
                        layout.Margin = new Thickness(delta, 0, 0, 0);
                        break;
                }
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only a Page binding context is used; any other value leaves CurrentPage and Title
            // unchanged.
            var page = this.BindingContext as Page;
            if (page == null)
            {
                return;
            }

            // CurrentPage is set before Title, so its setter triggers NotifyTitleView through
            // OnPropertyChanged before Title holds the new page's title.
            CurrentPage = page;
            Title = CurrentPage.Title;
            CurrentPage.PropertyChanged += Page_PropertyChanged;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Of this view's own property notifications only CurrentPage triggers a new layout;
            // Title and bindable property changes just pass through to the base.
            if (propertyName != nameof(CurrentPage))
            {
                return;
            }

            if (this.CurrentPage == null)
            {
                return;
            }

            this.NotifyTitleView();
        }

        void Page_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Page.TitleProperty.PropertyName)
            {
                // The page's title is copied into this view's Title, whose setter raises a
                // property change for bindings on this view.
                Title = CurrentPage.Title;
            }
            else if (e.PropertyName == NavigationPage.TitleViewProperty.PropertyName)
            {
                this.NotifyTitleView();
            }
            else if (e.PropertyName == VisualElement.WidthProperty.PropertyName && this.CurrentPage.Width > 0)
            {
                // Reached only for a width change to a positive value; a zero or negative page
                // width leaves the margin as it was.
                this.NotifyTitleView();
            }
        }

        public Layout<View> ToolbarItems
        {
            get { return (Layout<View>)GetValue(ToolbarItemsProperty); }
            set { SetValue(ToolbarItemsProperty, value); }
        }

        private string title;

        /// <summary>
        /// Plain property backed by a field, not a bindable property; the setter raises
        /// PropertyChanged on every set, even when the value is the same.
        /// </summary>
        public string Title
        {
            get => title;
            set
            {
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private Page currentPage;
        /// <summary>
        /// Setting this, even to the same page, raises PropertyChanged and so calls NotifyTitleView
        /// through the OnPropertyChanged override, unless the value is null.
        /// </summary>
        public Page CurrentPage
        {
            get => currentPage;
            set
            {
                currentPage = value;
                OnPropertyChanged(nameof(CurrentPage));
            }
        }
    }
}
