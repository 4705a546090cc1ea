/*
 * A tab strip control that shows a row of tabs over swappable content. Whenever the platform
 * renderer is attached or ItemsSource changes, it rebuilds its CollectionView of tabs with one
 * grid column per item. Tapping a tab clears the previous selection, marks the tapped item, shows
 * its TabContent and runs its TappedCommand. SelectedTabItem and DeselectedTabItem carry the
 * selection from one tap to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using com.cyrodor.Access.CyroDor.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [DesignTimeVisible(true)]
    public partial class TabbedView : ContentView
    {
        private AbsoluteLayout contentLayout;

        public TabbedView()
        {
            InitializeComponent();
            // The root content must be an AbsoluteLayout, or this cast throws.
            contentLayout = (AbsoluteLayout)Content;
        }

        public ContentView TabContent
        {
            get => (ContentView)GetValue(TabContentProperty);
            set => SetValue(TabContentProperty, value);
        }

        public IList<TabItemViewModel> ItemsSource
        {
            get => (IList<TabItemViewModel>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate TabItemTemplate
        {
            get => (DataTemplate)GetValue(TabItemTemplateProperty);
            set => SetValue(TabItemTemplateProperty, value);
        }

        public TabItemViewModel DeselectedTabItem { get; set; }

        public TabItemViewModel SelectedTabItem { get; set; }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only two properties trigger a rebuild: "Renderer", which is raised when a platform
            // renderer is attached, and ItemsSource.
            if (propertyName != "Renderer" && propertyName != ItemsSourceProperty.PropertyName) return;
            if (ItemsSource == null) return;
            // Builds a replacement view that copies sizing, scroll-bar and selection settings from
            // the current clvTabs. A vertical grid whose span equals the item count puts every tab
            // in one row. For example, 3 items give 3 columns, and 0 items fall back to a span of
            // 1.
            clvTabs = new CollectionView()
            {
                ItemSizingStrategy = clvTabs.ItemSizingStrategy,
                HorizontalScrollBarVisibility = clvTabs.HorizontalScrollBarVisibility,
                SelectionMode = clvTabs.SelectionMode,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
                {
                    Span = ItemsSource.Count == 0 ? 1 : ItemsSource.Count,
                    SnapPointsType = SnapPointsType.MandatorySingle,
                    SnapPointsAlignment = SnapPointsAlignment.Start,
                },
            };
            clvTabs.SetBinding(ItemsView.ItemTemplateProperty, new Binding(TabItemTemplateProperty.PropertyName, source: this));
            clvTabs.SetBinding(ItemsView.ItemsSourceProperty, new Binding(ItemsSourceProperty.PropertyName, BindingMode.TwoWay, source: this));
            // Clearing first leaves the new collection view as the layout's only child.
            contentLayout.Children.Clear();
            AbsoluteLayout.SetLayoutFlags(clvTabs, AbsoluteLayoutFlags.All);
            // Proportional bounds of (0, 0, 1, 1) with AbsoluteLayoutFlags.All make the tabs fill
            // the whole layout.
            AbsoluteLayout.SetLayoutBounds(clvTabs, new Rectangle(0.0, 0.0, 1.0, 1.0));
            contentLayout.Children.Add(clvTabs);
            if (ItemsSource.Count > 0)
            {
                // Initial content comes from the first item already flagged IsSelected, and
                // becomes null if none is.
                TabContent = ItemsSource.FirstOrDefault(f => f.IsSelected)?.TabContent;
            }
        }

        public void TabItem_Tapped(object sender, EventArgs eventArgs)
        {
            var layout = (Layout)sender;
            if (SelectedTabItem != null)
            {
                // The prior selection is remembered before the sender is checked, so even a
                // rejected tap updates DeselectedTabItem.
                DeselectedTabItem = SelectedTabItem;
            }
            if (layout == null || !(layout.BindingContext is TabItemViewModel item))
                return;
            SelectedTabItem = (TabItemViewModel)layout.BindingContext;
            // After an earlier tap, only the previous item needs clearing. On the first tap, any
            // items preset as selected are all cleared instead.
            if (DeselectedTabItem != null)
            {
                DeselectedTabItem.IsSelected = false;
            }
            else
            {
                foreach (var tabItem in ItemsSource)
                {
                    if (tabItem != SelectedTabItem)
                    {
                        tabItem.IsSelected = false;
                    }
                }
            }
            if (SelectedTabItem == null)
            {
                return;
            }
            SelectedTabItem.IsSelected = true;
            TabContent = SelectedTabItem.TabContent;
            // The command runs after the content switch and receives the selected item as its
            // parameter.
            SelectedTabItem.TappedCommand?.Execute(SelectedTabItem);
        }

        public static readonly BindableProperty TabItemTemplateProperty = BindableProperty.Create(nameof(TabItemTemplate), typeof(DataTemplate), typeof(TabbedView));
        /// <summary>
        /// Defaults to an empty list and binds two-way.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList<TabItemViewModel>), typeof(TabbedView), new List<TabItemViewModel>(), BindingMode.TwoWay);
        public static readonly BindableProperty TabContentProperty = BindableProperty.Create(nameof(TabContent), typeof(ContentView), typeof(TabbedView));
    }
}
