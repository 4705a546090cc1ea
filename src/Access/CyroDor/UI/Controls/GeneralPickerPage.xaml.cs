/*
 * A modal picker page that shows a list of ItemData, marks one of them as selected and returns the
 * chosen position through taskCompletion when the page disappears. Taps, selectItemAt and
 * selectedItemData all update selectedIndex and each item's Selected flag. Back restores
 * cacheIndex before closing, so the earlier choice is returned, while Done keeps the current one.
 * With a GenericObjectViewerPaging, load-more and refresh requests go to the caller through its
 * onPagingRequestEvent, and updateItemData appends the next page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.CyroDor.UI.Pages.Base;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Events = com.cyrodor.Access.UI.Events;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class GeneralPickerPage : BaseContentPage, INotifyPropertyChanged
    {
        public ObservableCollection<ItemData> ItemSources
        {
            set
            {
                _itemSources = value;
                NotifyPropertyChanged();
            }
            get { return _itemSources; }
        }

        public ICommand BackCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Events.Bound wraps DoBack and is invoked with backLabel as the sender; a new
                    // Command is built on every read of the property.
                    Events.Bound(DoBack, null, null, true).Invoke(backLabel, null);
                });
            }
        }

        async Task DoBack(object sender, EventArgs e)
        {
            // Runs before the pop so that OnDisappearing reports the earlier value. For example,
            // with cacheIndex 2, tapping row 5 and then Back returns 2.
            selectedIndex = cacheIndex;
            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// Completed only in OnDisappearing through TrySetResult, so only the first disappearance
        /// sets the result and later ones are ignored.
        /// </summary>
        public readonly TaskCompletionSource<int> taskCompletion = new TaskCompletionSource<int>();

        public ICommand DoneCommand
        {
            get
            {
                return new Command(() =>
                {
                    Events.Bound(DoDone, null, null, true).Invoke(doneLabel, null);
                });
            }
        }

        /// <summary>
        /// Leaves selectedIndex as it is, so the last tapped position becomes the result.
        /// </summary>
        async Task DoDone(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        public string PickerTitle
        {
            set
            {
                pickerTitle = value;
                NotifyPropertyChanged();
            }
            get { return pickerTitle; }
        }

        /// <summary>
        /// Hides the inherited PropertyChanged event. HeightCell and the command properties raise
        /// the inherited one through OnPropertyChanged instead.
        /// </summary>
        new public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName]String propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string pickerTitle;

        //conjunto de listas disponibles
        private ObservableCollection<ItemData> _itemSources = new ObservableCollection<ItemData>();
        /// <summary>
        /// Set by the caller before the page is shown. If left at -1, Back returns -1.
        /// </summary>
        public int cacheIndex { get; set; } = -1; //valor anterior seleccionado
        private int selectedIndex = -1;

        public GeneralPickerPage(double height, bool isPullToRefresh, GenericObjectViewerPaging viewerPaging = null)
        {
            HeightCell = height;

            ItemSources = new ObservableCollection<ItemData>();

            if (viewerPaging != null)
            {
                // Created only when paging is supplied, so without it both commands stay null.
                // IsLoadingMore is set back to false in updateItemData.
                DoLoadMoreCommand = new Command(() =>
                {
                    if (viewerPaging.isCanLoadMore())
                    {

                        IsLoadingMore = true;
                        viewerPaging.onPagingRequestEvent?.Invoke(this, ViewPagingRequestEvent.LoadMore);
                    }
                });

                DoRefreshCommand = new Command(() =>
                {
                    viewerPaging.onPagingRequestEvent?.Invoke(this, ViewPagingRequestEvent.Refresh);
                });
            }

            IsPullToRefresh = isPullToRefresh;

            InitializeComponent();
        }

        /// <summary>
        /// Only the item at position i is marked selected. An index outside the list, such as -1,
        /// clears every item.
        /// </summary>
        public void selectItemAt(int i)
        {
            int iter = 0;
            selectedIndex = i;
            foreach (var load in ItemSources)
            {
                load.Selected = iter == selectedIndex;
                ++iter;
            }
        }

        public void selectedItemData(ItemData itemData)
        {
            if (itemData == null)
            {
                // A null item falls back to the first row.
                selectItemAt(0);
            }
            else
            {
                int iter = 0;
                // Id is used as a position in the list; updateItemData assigns it from the item's
                // index.
                selectedIndex = itemData.Id;
                foreach (var load in ItemSources)
                {
                    load.Selected = iter == selectedIndex;
                    ++iter;
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Returns -1 if nothing was ever selected and cacheIndex was not set.
            taskCompletion.TrySetResult(selectedIndex);
        }

        private void ItemSelected(object sender, EventArgs e)
        {
            var args = (e as ItemTappedEventArgs);
            // Events that are not ItemTappedEventArgs, or that carry index -1, leave the selection
            // unchanged.
            int iter = args?.ItemIndex ?? -1;
            if (iter > -1)
            {
                selectItemAt(iter);
            }
        }

        /// <summary>
        /// The cast truncates, so a HeightCell of 44.7 gives a row height of 44.
        /// </summary>
        public int RowHeight { get => (int)HeightCell; }

        public double HeightCell
        {
            get => heightCell;
            set
            {
                this.heightCell = value;
                OnPropertyChanged("HeightCell");
                OnPropertyChanged("RowHeight");
            }
        }

        private double heightCell;

        public ICommand DoLoadMoreCommand
        {
            get => doLoadMoreCommand;
            set
            {
                doLoadMoreCommand = value;
                OnPropertyChanged("DoLoadMoreCommand");
            }
        }
        private ICommand doLoadMoreCommand;

        public ICommand DoRefreshCommand
        {
            get => doRefreshCommand;
            set
            {
                doRefreshCommand = value;
                OnPropertyChanged("DoRefreshCommand");
            }
        }
        private ICommand doRefreshCommand;


        public bool IsLoadingMore
        {
            get => _isLoadingMore;
            set
            {
                _isLoadingMore = value;
                NotifyPropertyChanged();
            }
        }
        private bool _isLoadingMore;

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                _isRefreshing = value;
                NotifyPropertyChanged();
            }
        }
        private bool _isRefreshing;

        public bool IsPullToRefresh
        {
            get => _isPullToRefresh;
            set
            {
                _isPullToRefresh = value;
                NotifyPropertyChanged();
            }
        }
        private bool _isPullToRefresh;

        public void updateItemData(IList<ItemData> items)
        {
            foreach (var itemData in items)
            {
                itemData.IsForceChanged = true;
                ItemSources.Add(itemData);
                // IndexOf returns the first match, so items already in the list receive that
                // earlier position. For example, adding two new items to a list of three gives
                // them Ids 3 and 4.
                itemData.Id = ItemSources.IndexOf(itemData);
            }

            // Clears the flag set by DoLoadMoreCommand once the requested page has been added.
            IsLoadingMore = false;
        }
    }
}
