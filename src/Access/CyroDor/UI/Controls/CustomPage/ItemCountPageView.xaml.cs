/*
 * Exposes bindable properties for a refresh command and for a cell template or view, which a
 * hosting page binds. A tap handler forwards refresh requests to the bound command by way of
 * Events.Bound.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.CustomPage
{
    public partial class ItemCountPageView : ContentView
    {
        /// <summary>
        /// Refresh requests are forwarded to RefreshCommand, which is read at the time of the
        /// request. A null command makes refresh do nothing.
        /// </summary>
        public static readonly BindableProperty RefreshCommandProperty = BindableProperty.Create(
            "RefreshCommand", typeof(ICommand), typeof(ItemCountPageView),
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// OneWay means values flow only from the binding source into this view. CellItemTemplate
        /// and CellItemView both start out null.
        /// </summary>
        public static readonly BindableProperty CellItemTemplateProperty = BindableProperty.Create(
            "CellItemTemplate", typeof(DataTemplate), typeof(ItemCountPageView),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CellItemViewProperty = BindableProperty.Create(
            "CellItemView", typeof(View), typeof(ItemCountPageView),
            defaultBindingMode: BindingMode.OneWay);

        public DataTemplate CellItemTemplate
        {
            get => (DataTemplate)GetValue(CellItemTemplateProperty);
            set => SetValue(CellItemTemplateProperty, value);
        }

        public View CellItemView
        {
            get => (View)GetValue(CellItemViewProperty);
            set => SetValue(CellItemViewProperty, value);
        }

        public ICommand RefreshCommand
        {
            get => (ICommand)GetValue(RefreshCommandProperty);
            set => SetValue(RefreshCommandProperty, value);
        }

        /// <summary>
        /// The body has no await, so it runs Execute synchronously and returns a task that has
        /// already completed. An exception thrown by the command is stored in that task instead of
        /// being thrown to the caller.
        /// </summary>
        private async Task RefreshAsync()
        {
            RefreshCommand?.Execute(null);
        }

        public ItemCountPageView()
        {
            InitializeComponent();
        }

        private void Refresh_Clicked(object sender, EventArgs e)
        {
            // The handler must be attached to a ListView, because any other sender makes this cast
            // throw.
            var button = (ListView)sender;
            // The lambda contains no await, so whenever it is called it runs Execute synchronously
            // inside it.
            Events.Bound(async () =>
            {
                RefreshCommand?.Execute(null);
            }).Invoke();
        }
    }
}
