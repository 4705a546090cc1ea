/*
 * Shows a list of items as a navigation page and returns the picked item's index to an awaiting
 * caller. PickItemFrom builds the page, marks the initial selection, pushes the page and awaits a
 * TaskCompletionSource that the page completes itself. Tapping a row or a checkbox marks that item
 * as selected and pops the page. OnDisappearing or OnParentSet then reports the index.
 * TrySetResult keeps only the first result. An optional refresh delegate can replace the list
 * while it is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Pages.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OneClickGeneralPickerPage : BaseContentPage, INotifyPropertyChanged
    {

        public IList<ItemData> ItemSources
        {
            get => _itemSources;
            set
            {
                // Each item's Id is set to its position in the incoming list. If the same object
                // appears twice, both copies get the first index.
                _itemSources = value
                    .Select(item =>
                    {
                        item.Id = value.IndexOf(item);
                        return item;
                    }).ToList();
                NotifyPropertyChanged();
              
            }
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private readonly TaskCompletionSource<int> taskCompletion = new TaskCompletionSource<int>();
        private IList<ItemData> _itemSources = new List<ItemData>();
        public int SelectedIndex { get; set; } = -1;

        /// <summary>
        /// Height of each cell in the list
        /// </summary>
        private double heightCell = 80;

        public OneClickGeneralPickerPage()
        {
            InitializeComponent();
        }

        public static async Task<int> PickItemFrom(INavigation navigation, string pageTitle, IList<ItemData> items,
            int selectedIndex = -1, double heightCell = 80, bool isRefreshing = false,Func<Task<IList<ItemData>>> refreshAction=null)
        {
            var page = new OneClickGeneralPickerPage
            {
                ItemSources = items,
                Title = pageTitle,
                HeightCell = heightCell,
                RefreshAction= refreshAction,
                IsRefreshing= isRefreshing
                
            };

            page.selectItemAt(selectedIndex);

            await navigation.PushAsync(page, true);
            // The task completes when the page disappears with an item selected, or when it leaves
            // the navigation stack; if the page closes with nothing selected, the result is -1.
            return await page.taskCompletion.Task;
        }

        /// <summary>
        /// Marks only item i as selected and clears every other item. Passing -1 or an index past
        /// the end leaves nothing selected. For example, i = 2 with four items selects only the
        /// third.
        /// </summary>
        private void selectItemAt(int i)
        {
            var index = 0;
            foreach (var item in ItemSources)
            {
                item.Selected = index == i;
                index++;
            }
        }

        /// <summary>
        /// Reports the first selected index. If no item is selected, the task stays pending so that
        /// OnParentSet can finish it when the page leaves the stack.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            for (var i = 0; i < ItemSources.Count; i++)
            {
                if (ItemSources[i].Selected)
                {
                    taskCompletion.TrySetResult(i);
                    return;
                }
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The page disappears also while the app is paused; only leaving the navigation stack
            // closes it, reporting the selected index or -1.
            if (Parent == null)
            {
                // FindIndex returns -1 when no item is selected, so closing without a choice
                // yields -1.
                taskCompletion.TrySetResult(ItemSources.ToList().FindIndex(item => item.Selected));
            }
        }

        /// <summary>
        /// Setting this lower-case property directly changes the value without raising a change
        /// notification.
        /// </summary>
        public  bool isRefreshing { get; set; }
        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set
            {
                isRefreshing = value;
                NotifyPropertyChanged("IsRefreshing");
            }
        }

        public bool IsRefreshedClicked { get; set; }

        public Func<Task<IList<ItemData>>> RefreshAction { get; set; }

        /// <summary>
        /// The sender is cast to ListView, so this handler only works when a ListView raises it.
        /// </summary>
        private async void Refresh_Clicked(object sender, EventArgs e)
        {
            ListView listView = (ListView)sender;
            
            try
            {
                IsRefreshedClicked = true;
                // The catch below also handles a null RefreshAction, so the current items are kept
                // in that case too.
                var result = await RefreshAction();
                // The earlier SelectedIndex is applied again to the new list when it is in range.
                // For example, with SelectedIndex 1 and three new items, result[1] is marked.
                if(SelectedIndex<result.Count && SelectedIndex >-1)
                {
                    result[SelectedIndex].Selected = true;
                }
                ItemSources = result;
            }
            catch (Exception)
            {
                // The current items stay in place when the refresh fails.
            }
            finally
            {
                // Runs whether the refresh succeeds or fails, so the list's refresh indicator
                // always stops.
                listView.EndRefresh();
            }
           
        }
        private void IsCheckedChanged(object sender, TappedEventArgs e)
        {
            var param = sender as CustomCheckBox;
            // Senders that are not CustomCheckBox, and keys of -1 or less, are ignored.
            if (param == null || param.Key <= -1)
                return;

            selectItemAt(param.Key);
            Navigation.PopAsync();
        }

        private void ItemSelected(object sender, EventArgs e)
        {
            // Events that are not ItemTappedEventArgs produce -1 and are ignored.
            var index = (e as ItemTappedEventArgs)?.ItemIndex ?? -1;
            if (index <= -1)
                return;

            selectItemAt(index);
            Navigation.PopAsync();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double HeightCell
        {
            get { return heightCell; }
            set
            {
                heightCell = value;
                // Notifies through the base class's OnPropertyChanged, not through the
                // PropertyChanged event that the other properties here raise.
                OnPropertyChanged("HeightCell");
            }
        }
    }
}
