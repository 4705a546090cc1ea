/*
 * Shows a modal page where the user toggles items in a list, and hands the chosen items back as a
 * task. PickItemFrom numbers the items, pushes the page and awaits a TaskCompletionSource that
 * OnDisappearing completes with the items still marked Selected. Setting ItemSources records which
 * indexes were selected on entry. BackCommand restores that state before closing, while
 * DoneCommand keeps the toggles made by ItemTapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Command = Xamarin.Forms.Command;
using ItemTappedEventArgs = Xamarin.Forms.ItemTappedEventArgs;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class GeneralMultiItemPickerPage : Pages.Base.BaseContentPage, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// TrySetResult lets only the first disappearance set the result; later ones are ignored.
        /// </summary>
        readonly TaskCompletionSource<IList<ItemData>> taskCompletion = new TaskCompletionSource<IList<ItemData>>();
        public IList<ItemData> ItemSources
        {
            get => _itemSources;
            set
            {
		        _itemSources = value;
                cacheIndexs.Clear();
                // Snapshot of the entry selection, e.g. items 0 and 2 selected gives [0, 2]. Index
                // must already be set, which PickItemFrom does before assigning this property.
                cacheIndexs = _itemSources.Where(item => item.Selected).Select(item => item.Index).ToList();
                NotifyPropertyChanged();
            }
        }
        IList<ItemData> _itemSources = new List<ItemData>();
        IList<int> cacheIndexs = new List<int>();
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;
        void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        public ICommand BackCommand => new Command(async () =>
        {
            // Resets every item to its entry state, so cancelling returns the original selection
            // rather than the toggled one.
            foreach(var d in ItemSources)
                d.Selected = cacheIndexs.Contains(d.Index);
            await Navigation.PopModalAsync();
        });
        public ICommand DoneCommand => new Command(async () =>
        {
            await Navigation.PopModalAsync();    
        });
        double heightCell = 80;
        public GeneralMultiItemPickerPage()
        {
            this.InitializeComponent();
        }
        public static async Task<IList<ItemData>> PickItemFrom(INavigation navigation, string pageTitle, IList<ItemData> items ,double heightCell = 80)
        {
            // A null list returns an empty result without showing the page.
            if(items == null) return new List<ItemData>();

            // Index equals position, so each item has a unique index for the cacheIndexs lookup.
            for(var i = 0; i < items.Count; i++)
                items[i].Index = i;
            var page = new GeneralMultiItemPickerPage
            {
                ItemSources = items,
                Title = pageTitle,
                HeightCell = heightCell
            };
            await navigation.PushModalAsync(page);
            // Resolves only when the page disappears, not when the push completes.
            return await page.taskCompletion.Task;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            taskCompletion.TrySetResult(GetSelectedIndex());
        }
        IList<ItemData> GetSelectedIndex()
        {
           return ItemSources.Where(item => item.Selected).ToList();
        }
        public double HeightCell
        {
            get
            {
                return heightCell;
            }
            set
            {
                heightCell = value;
                // Raised through the base page's OnPropertyChanged rather than this class's own
                // PropertyChanged event.
                OnPropertyChanged(nameof(HeightCell));
            }
        }

        private void ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var itemdata = e.Item as ItemData; 
            // Each tap flips the flag, so tapping twice restores the item's previous state.
            itemdata.Selected = !itemdata.Selected;
        }
    }
}
