/*
 * Shows one tab's content at a time from a list of TabCellViewModel items, where each tab is found
 * by its Key rather than by its position in the list. Tapping a tab runs ChangeTab_Clicked, which
 * records the old index in DeselectedTab, sets SelectedTabIndex and passes the new index to
 * TabChangedAction. Setting SelectedTabIndex or Tabs goes through the OnPropertyChanging and
 * OnPropertyChanged overrides. These call loadCellContent, which hides the old tab's content and
 * publishes the new one through TabContent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.CyroDor.ViewModels.TabbedPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.CustomPage
{
	public partial class TabbedPageView : ContentView
    {
        public TabbedPageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null when no tab has the key, and throws when two tabs share it or Tabs is null.
        /// Callers must make sure the key exists before they dereference the result.
        /// </summary>
        public TabCellViewModel this[int key] => Tabs.SingleOrDefault(s => s.Key == key);

        public static readonly BindableProperty
            TabChangedActionProperty = BindableProperty.Create(
                "TabChangedAction",
                typeof(ICommand),
                typeof(TabbedPageView),
                null,BindingMode.TwoWay);

        public static readonly BindableProperty SelectedTabIndexProperty = BindableProperty.Create("SelectedTabIndex", typeof(int),
            typeof(TabbedPageView), 0,BindingMode.TwoWay);

        public static readonly BindableProperty TabContentProperty = BindableProperty.Create("TabContent", typeof(ContentView),
            typeof(TabbedPageView), null,BindingMode.TwoWay);

        public static readonly BindableProperty TabsProperty = BindableProperty.Create(
            "Tabs", typeof(IList<TabCellViewModel>), typeof(TabbedPageView),
            defaultBindingMode: BindingMode.TwoWay);

        public ICommand TabChangedAction
        {
            get => (ICommand) GetValue(TabChangedActionProperty);
            set => SetValue(TabChangedActionProperty, value);
        }


        /// <summary>
        /// This is a plain field rather than a bindable property, so the TabCount setter raises its
        /// own change notification.
        /// </summary>
        private int tabCount = 1;

        public int TabCount
        {
            get { return this.tabCount; }
            set
            {
                this.tabCount = value;
                this.OnPropertyChanged("TabCount");
            }
        }

        public int DeselectedTab { get; set; }

        public int SelectedTabIndex
        {
            get => (int) GetValue(SelectedTabIndexProperty);
            set => SetValue(SelectedTabIndexProperty, value);
        }

        public ContentView TabContent
        {
            get => (ContentView) GetValue(TabContentProperty);
            set
            {
                SetValue(TabContentProperty, value);
                this.OnPropertyChanged("TabContent");
            }
        }

        public ICommand ChangeTab_Clicked
        {
            get { return new Command<TabCellViewModel>(
                (model)=>
            {
                // DeselectedTab has to be set before SelectedTabIndex changes, because that change
                // runs loadCellContent, which hides the tab at DeselectedTab.
                DeselectedTab = SelectedTabIndex;
                SelectedTabIndex = model.Key;
                TabChangedAction?.Execute(SelectedTabIndex);
            }); }
        }

        public IList<TabCellViewModel> Tabs
        {
            get => (IList<TabCellViewModel>) GetValue(TabsProperty);
            set => SetValue(TabsProperty, value);
        }

        protected override void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);
            if (propertyName == "SelectedTabIndex")
            {
                // This runs while SelectedTabIndex still holds the old value, so DeselectedTab
                // also follows changes made through a binding and not only through a tap.
                this.DeselectedTab = this.SelectedTabIndex;
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(SelectedTabIndex):
                    if (Tabs == null) break;
                    this.loadCellContent();
                    break;

                case nameof(Tabs):
                    var tabs = Tabs;
                    // A null or empty list leaves TabCount and the shown content as they were.
                    if (tabs != null && tabs.Count > 0)
                    {
                        this.TabCount = this.Tabs.Count;
                        this.loadCellContent();
                    }

                    break;
            }
        }

        private void loadCellContent()
        {
            // Example: with keys 0, 1 and 2 and a move from 0 to 2, tab 0 is deselected and
            // hidden, then tab 2 is selected and shown. On the first load both indices are 0, so
            // the same tab is hidden and then shown again.
            this[DeselectedTab].IsSelected = false;
            this[DeselectedTab].Content.IsVisible = false;

            this[SelectedTabIndex].IsSelected = true;

            this.TabContent = this[SelectedTabIndex].Content;
            this.TabContent.IsVisible = true;

        }
    }
}
