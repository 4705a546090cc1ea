/*
 * Fills the table section that holds this view with one generated cell per item of ItemsSource.
 * The view must sit inside a ViewCell that belongs to a TableView. NotifyDataViewChanged finds
 * that section once and caches it. On every call it then empties the section and rebuilds its
 * cells from ItemTemplate.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace com.cyrodor.Access.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class TableViewCells : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(TableViewCells), null,
                BindingMode.TwoWay);
        public IEnumerable ItemsSource
        {
            get { return GetValue(ItemsSourceProperty) as IEnumerable; }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(TableViewCells), default(DataTemplate),
                BindingMode.TwoWay);
        public DataTemplate ItemTemplate
        {
            get { return GetValue(ItemTemplateProperty) as DataTemplate; }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public TableViewCells()
        {
            InitializeComponent();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return base.OnMeasure(widthConstraint, heightConstraint);
        }

        TableSection _tableSection;
        /// <summary>
        /// Call this only after ItemsSource and ItemTemplate are set and the view has been placed
        /// in its ViewCell and TableView, because the lookup reads both parents directly.
        /// </summary>
        public void NotifyDataViewChanged()
        {
            if (_tableSection == null)
            {
                var viewCell = Parent as ViewCell;
                var tableView = viewCell?.Parent as TableView;
                var index = tableView.Root.IndexOf(tableView.Root.FirstOrDefault(f => f.Contains(viewCell)));
                _tableSection = tableView.Root[index];
            }

            // Every cell in the section is removed before refilling, so repeated calls replace the
            // cells rather than append to them.
            _tableSection.Clear();
            foreach (var item in ItemsSource)
            {
                // The template's binding-context value is overwritten for each item before
                // CreateContent, so each new cell binds to its own item. The template must produce
                // a ViewCell.
                ItemTemplate.SetValue(BindableObject.BindingContextProperty, item);
                var cell = (ViewCell)ItemTemplate.CreateContent();
                _tableSection.Add(cell);
            }
        }
    }
}
