using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;

namespace com.cyrodor.Access.CyroDor.UI.Controls.PagingListView
{
    /// <summary>
    /// This List view is suitable for dynamic data which it needs paging.
    /// you can pass a list of models to ItemsPaging and you will see the data.
    /// IsLoadingMore is special for showing at the bottom of the page if some data is loading.
    /// DoLoadMoreCommand which will be called every last items appear 
    /// </summary>
    public partial class PagingListView : ListView
    {
        public static readonly BindableProperty ItemsPagingProperty = BindableProperty.Create(
            "ItemsPaging", typeof(IEnumerable<INotifyPropertyChanged>), typeof(PagingListView),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IsLoadingMoreProperty = BindableProperty.Create(
            "IsLoadingMore", typeof(bool), typeof(PagingListView),
            defaultBindingMode: BindingMode.OneWay, defaultValue: false);

        public static readonly BindableProperty DoLoadMoreCommandProperty = BindableProperty.Create(
            "DoLoadMoreCommand", typeof(ICommand), typeof(PagingListView),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty DoRefreshCommandProperty = BindableProperty.Create(
            "DoRefreshCommand", typeof(ICommand), typeof(PagingListView),
            defaultBindingMode: BindingMode.OneWay);

        [SuppressMessage("ReSharper", "RedundantCast")]
        public IEnumerable<INotifyPropertyChanged> ItemsPaging
        {
            get => (IEnumerable<INotifyPropertyChanged>) GetValue(ItemsPagingProperty);
            set => SetValue(ItemsPagingProperty, value);
        }

        [SuppressMessage("ReSharper", "RedundantCast")]
        public bool IsLoadingMore
        {
            get => (bool) GetValue(IsLoadingMoreProperty);
            set => SetValue(IsLoadingMoreProperty, value);
        }

        [SuppressMessage("ReSharper", "RedundantCast")]
        public ICommand DoLoadMoreCommand
        {
            get => (ICommand) GetValue(DoLoadMoreCommandProperty);
            set => SetValue(DoLoadMoreCommandProperty, value);
        }

        [SuppressMessage("ReSharper", "RedundantCast")]
        public ICommand DoRefreshCommand
        {
            get => (ICommand) GetValue(DoRefreshCommandProperty);
            set => SetValue(DoRefreshCommandProperty, value);
        }

        public PagingListView()
        {
            InitializeComponent();
            // Pull-to-refresh reads DoRefreshCommand only when the refresh happens, so a command
            // bound after construction still runs, and with no command set the refresh does
            // nothing.
            ListView.RefreshCommand = new Command(() => DoRefreshCommand?.Execute(null));
        }

        private void PagingListView_OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // An index of -1 means the row's position is unknown, so that row is never treated as
            // the last one.
            if (e.ItemIndex == -1) return;

            // Count() walks the whole sequence each time a row appears. With 20 items only index
            // 19 passes, and it passes again whenever that row reappears, so the command must
            // ignore repeated calls itself.
            if (ItemsPaging == null) return;

            //we are just interested in the last items index
            if (e.ItemIndex != ItemsPaging.Count() - 1) return;

            // The last item is passed as the parameter. IsLoadingMore is not changed here; the
            // bound source has to set it.
            DoLoadMoreCommand?.Execute(e.Item);
        }
    }
}
