/*
 * Shows a caption beside a value picker and, in new-screen mode, lets the user choose from a modal
 * GeneralPickerPage list instead of the inline picker. Bindable properties carry the items,
 * selection, commands and layout from the host page, and OnPropertyChanged pushes some of them
 * onto the inner XAML views. A tap on the arrow image runs PckPickerWithLabel_OnFocused, which
 * builds ItemData rows from ItemsSource, opens the page, waits for its result index and writes
 * SelectedItem and SelectedIndex back. When ViewPaging is set, its paging events add or reset rows
 * while the page is open, through doUpdateItemPickerData and doUpdateItemSourcePicker, which share
 * the dataItems list with that page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using System.Windows.Input;
using System.Threading.Tasks;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.Access.Utils;
using System.Security.Cryptography.X509Certificates;
using com.cyrodor.Access.UI;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    using Color = Xamarin.Forms.Color;

    public partial class PickerWithLabel : ContentView
    {
        /// <summary>
        /// Row that was selected when the modal page opened. After a paging refresh it is passed
        /// back to the page so the same row is marked again.
        /// </summary>
        ItemData selectedItemData = null;
        /// <summary>
        /// Modal list page that is currently open, or null when none is. A tap that arrives while
        /// it is non-null opens no second page and changes nothing.
        /// </summary>
        GeneralPickerPage _generalPickerPage;
        /// <summary>
        /// Source entries for the picker. Only PickerValue entries become rows, or ItemData entries
        /// when ShowIcon is on. On a paging refresh this list is cleared in place, so it must be a
        /// mutable IList.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IList), typeof(PickerWithLabel), null, BindingMode.TwoWay);
        
        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly BindableProperty UpdateItemCommandProperty =
            BindableProperty.Create("UpdateItemCommand", typeof(ICommand), typeof(PickerWithLabel), null, BindingMode.TwoWay);

        public ICommand UpdateItemCommand
        {
            get { return (ICommand)GetValue(UpdateItemCommandProperty); }
            set { SetValue(UpdateItemCommandProperty, value); }
        }

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(PickerWithLabel), null, BindingMode.OneWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly BindableProperty TitleFontAttributesProperty =
            BindableProperty.Create("TitleFontAttributes", typeof(FontAttributes), typeof(PickerWithLabel), null, BindingMode.OneWay);

        public FontAttributes TitleFontAttributes
        {
            get { return (FontAttributes)GetValue(TitleFontAttributesProperty); }
            set { SetValue(TitleFontAttributesProperty, value); }
        }

        /// <summary>
        /// After a choice on the modal page this holds the ItemData row at the chosen index, not
        /// the original ItemsSource entry.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(object), typeof(PickerWithLabel), null, BindingMode.TwoWay);

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Defaults to -1, and -1 means nothing is selected. It is set to the chosen row's index
        /// after SelectedItem is set.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create("SelectedIndex", typeof(int), typeof(PickerWithLabel), -1, BindingMode.TwoWay);

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public static readonly BindableProperty VisibleProperty =
           BindableProperty.Create("Visible", typeof(bool), typeof(PickerWithLabel), true, BindingMode.TwoWay);

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public static readonly BindableProperty ShowLoadingProperty =
           BindableProperty.Create("ShowLoading", typeof(bool), typeof(PickerWithLabel), false, BindingMode.TwoWay);

        public bool ShowLoading
        {
            get { return (bool)GetValue(ShowLoadingProperty); }
            set { SetValue(ShowLoadingProperty, value); }
        }

        public static readonly BindableProperty EnabledProperty =
           BindableProperty.Create("Enabled", typeof(bool), typeof(PickerWithLabel), true, BindingMode.TwoWay);

        public bool Enabled
        {
            get { return (bool)GetValue(EnabledProperty); }
            set { SetValue(EnabledProperty, value); }
        }

        /// <summary>
        /// When true, which is the default, the inline picker container is disabled and the modal
        /// page is used. When false, taps return early and only the inline picker remains.
        /// </summary>
        public static readonly BindableProperty NewScreenModeProperty =
           BindableProperty.Create("NewScreenMode", typeof(bool), typeof(PickerWithLabel), true, BindingMode.TwoWay);

        public bool NewScreenMode
        {
            get { return (bool)GetValue(NewScreenModeProperty); }
            set { SetValue(NewScreenModeProperty, value); }
        }

        public static readonly BindableProperty ShowIconProperty =
           BindableProperty.Create("ShowIcon", typeof(bool), typeof(PickerWithLabel), false, BindingMode.TwoWay);

        public bool ShowIcon
        {
            get { return (bool)GetValue(ShowIconProperty); }
            set { SetValue(ShowIconProperty, value); }
        }

        /// <summary>
        /// The command parameter tells where a change came from: false when the inline picker's
        /// index changes and true after a choice on the modal page.
        /// </summary>
        public static readonly BindableProperty SelectedIndexChangedProperty =
           BindableProperty.Create("SelectedIndexChanged", typeof(ICommand), typeof(PickerWithLabel), null, BindingMode.TwoWay);

        public ICommand SelectedIndexChanged
        {
            get { return (ICommand)GetValue(SelectedIndexChangedProperty); }
            set { SetValue(SelectedIndexChangedProperty, value); }
        }

        /// <summary>
        /// Runs on each tap before the rows are built, so the host can reload ItemsSource first. If
        /// it sets PickerTappedTask, the control waits for that task.
        /// </summary>
        public static readonly BindableProperty PickerTappedProperty =
           BindableProperty.Create("PickerTapped", typeof(ICommand), typeof(PickerWithLabel), null, BindingMode.TwoWay);

        public ICommand PickerTapped
        {
            get { return (ICommand)GetValue(PickerTappedProperty); }
            set { SetValue(PickerTappedProperty, value); }
        }

        /// <summary>
        /// Optional gate set by the host during PickerTapped. The tap flow awaits it once and then
        /// resets it to null, so the next tap does not wait on a finished task.
        /// </summary>
        public System.Threading.Tasks.TaskCompletionSource<bool> PickerTappedTask { get; set; } = null;



        /// <summary>
        /// A property path. When it is set to a non-null value, it is turned into a Binding on the
        /// inner picker, so the inline picker shows that member of each item.
        /// </summary>
        public static readonly BindableProperty ItemDisplayBindingProperty =
           BindableProperty.Create("ItemDisplayBinding", typeof(string), typeof(PickerWithLabel), null, BindingMode.TwoWay);

        public string ItemDisplayBinding
        {
            get { return (string)GetValue(ItemDisplayBindingProperty); }
            set { SetValue(ItemDisplayBindingProperty, value); }
        }

        /// <summary>
        /// With AbsoluteLayoutFlags.All the bounds below are proportional. The default title and
        /// picker widths add up to the full width: 0.7 plus 0.3 on a tablet, 0.6 plus 0.4
        /// elsewhere.
        /// </summary>
        public static readonly BindableProperty TitleLayoutFlagsProperty =
           BindableProperty.Create(nameof(TitleLayoutFlags), typeof(AbsoluteLayoutFlags), typeof(PickerWithLabel), AbsoluteLayoutFlags.All, BindingMode.TwoWay);

        public AbsoluteLayoutFlags TitleLayoutFlags
        {
            get { return (AbsoluteLayoutFlags)GetValue(TitleLayoutFlagsProperty); }
            set { SetValue(TitleLayoutFlagsProperty, value); }
        }

        public static readonly BindableProperty TitleLayoutBoundsProperty =
           BindableProperty.Create(nameof(TitleLayoutBounds), typeof(Rectangle), typeof(PickerWithLabel), Device.Idiom == TargetIdiom.Tablet ? new Rectangle(0, 0, 0.7, 1) : new Rectangle(0, 0, 0.6, 1), BindingMode.TwoWay);

        public Rectangle TitleLayoutBounds
        {
            get { return (Rectangle)GetValue(TitleLayoutBoundsProperty); }
            set { SetValue(TitleLayoutBoundsProperty, value); }
        }

        public static readonly BindableProperty PickerLayoutFlagsProperty =
          BindableProperty.Create(nameof(PickerLayoutFlags), typeof(AbsoluteLayoutFlags), typeof(PickerWithLabel), AbsoluteLayoutFlags.All, BindingMode.TwoWay);

        public AbsoluteLayoutFlags PickerLayoutFlags
        {
            get { return (AbsoluteLayoutFlags)GetValue(PickerLayoutFlagsProperty); }
            set { SetValue(PickerLayoutFlagsProperty, value); }
        }

        public static readonly BindableProperty PickerLayoutBoundsProperty =
          BindableProperty.Create(nameof(PickerLayoutBounds), typeof(Rectangle), typeof(PickerWithLabel), Device.Idiom == TargetIdiom.Tablet ? new Rectangle(0, 0, 0.3, 1) : new Rectangle(0, 0, 0.4, 1), BindingMode.TwoWay);

        public Rectangle PickerLayoutBounds
        {
            get { return (Rectangle)GetValue(PickerLayoutBoundsProperty); }
            set { SetValue(PickerLayoutBoundsProperty, value); }
        }

        /// <summary>
        /// Row height, handed to the GeneralPickerPage constructor each time a page is created.
        /// </summary>
        public static readonly BindableProperty HeightCellProperty =
            BindableProperty.Create("HeightCell", typeof(double), typeof(PickerWithLabel), 50.0, BindingMode.OneWay, null);

        public double HeightCell
        {
            get { return (double)GetValue(HeightCellProperty); }
            set { SetValue(HeightCellProperty, value); }
        }

        public static readonly BindableProperty ValueTextColorProperty =
            BindableProperty.Create("ValueTextColor", typeof(Color), typeof(PickerWithLabel), Color.Black);

        public Color ValueTextColor
        {
            get { return (Color)GetValue(ValueTextColorProperty); }
            set { SetValue(ValueTextColorProperty, value); }
        }

        /// <summary>
        /// Fraction of the cell width given to the label; the picker takes the rest.
        /// UpdateViewLayout applies it, and changing it triggers that method again through
        /// OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty CellLabelWithRatioProperty =
            BindableProperty.Create("CellLabelWithRatio", typeof(double), typeof(PickerWithLabel), 0.5, BindingMode.OneWay, null);

        public double CellLabelWithRatio
        {
            get { return (double)GetValue(CellLabelWithRatioProperty); }
            set
            {
                SetValue(CellLabelWithRatioProperty, value);
            }
        }

        public static readonly BindableProperty LabelColorProperty =
           BindableProperty.Create("LabelColor", typeof(Color), typeof(PickerWithLabel), null, BindingMode.TwoWay);

        public Color LabelColor
        {
            get { return (Color)GetValue(LabelColorProperty); }
            set { SetValue(LabelColorProperty, value); }
        }

        public static readonly BindableProperty UseLocaltionControlProperty =
           BindableProperty.Create("UseLocaltionControl", typeof(bool), typeof(PickerWithLabel), false, BindingMode.OneWay, null);

        public bool UseLocaltionControl
        {
            get { return (bool)GetValue(UseLocaltionControlProperty); }
            set { SetValue(UseLocaltionControlProperty, value); }
        }


        public static readonly BindableProperty LocationWarningShowProperty =
          BindableProperty.Create("LocationWarningShow", typeof(bool), typeof(PickerWithLabel), false, BindingMode.TwoWay);

        public bool LocationWarningShow
        {
            get { return (bool)GetValue(LocationWarningShowProperty); }
            set { SetValue(LocationWarningShowProperty, value); }
        }


        /// <summary>
        /// Executed with this control as the parameter after each inline index change, right after
        /// SelectedIndexChanged.
        /// </summary>
        public static readonly BindableProperty CheckLocationCommandProperty =
           BindableProperty.Create("CheckLocationCommand", typeof(ICommand), typeof(PickerWithLabel), null, BindingMode.TwoWay);

        public ICommand CheckLocationCommand
        {
            get { return (ICommand)GetValue(CheckLocationCommandProperty); }
            set { SetValue(CheckLocationCommandProperty, value); }
        }

        public static readonly BindableProperty IsPullToRefreshProperty =
            BindableProperty.Create("IsPullToRefresh", typeof(bool), typeof(PickerWithLabel), false, BindingMode.TwoWay);
        public bool IsPullToRefresh
        {
            get { return (bool)GetValue(IsPullToRefreshProperty); }
            set { SetValue(IsPullToRefreshProperty, value); }
        }

        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create("ImageSource", typeof(ImageSource), typeof(PickerWithLabel));
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        /// <summary>
        /// Paging source. It is passed to the modal page, and its onPagingResponseEvent is hooked
        /// only while the page is open.
        /// </summary>
        public static readonly BindableProperty ViewPagingProperty =
            BindableProperty.Create("ViewPaging", typeof(GenericObjectViewerPaging), typeof(PickerWithLabel), null, BindingMode.TwoWay);
        public GenericObjectViewerPaging ViewPaging
        {
            get { return (GenericObjectViewerPaging)GetValue(ViewPagingProperty); }
            set { SetValue(ViewPagingProperty, value); }
        }

        /// <summary>
        /// Handles a change of the inline picker's index. Nothing here reads the new index, so the
        /// handlers must read it from the bound properties.
        /// </summary>
        void Picker_IndexChanged(System.Object sender, System.EventArgs e)
        {
            SelectedIndexChanged?.Execute(false);

            CheckLocationCommand?.Execute(this);
        }

        /// <summary>
        /// Rows shown on the modal page. Row i matches the result index i returned by the page, so
        /// SelectedItem can be looked up by that index. It is rebuilt on each tap and extended by
        /// load-more.
        /// </summary>
        IList<ItemData> dataItems = new List<ItemData>();

        public PickerWithLabel()
        {
            InitializeComponent();
            // Constraints are registered once here and registered again when CellLabelWithRatio
            // changes.
            UpdateViewLayout();

            var tapGestureRecognizer = new TapGestureRecognizer();
            // Only the arrow image gets a tap recognizer. The inline container is disabled in
            // new-screen mode, so this is the way in.
            tapGestureRecognizer.Tapped += Value_Tapped;

            imgNext.GestureRecognizers.Add(tapGestureRecognizer);                       

        }

        /// <summary>
        /// Splits the width between label and picker. Example: parent width 400 and ratio 0.5 give
        /// a label 200 wide, a picker starting at x 200, and a picker 176 wide (200 minus a 24-unit
        /// margin).
        /// </summary>
        void UpdateViewLayout()
        {
            
            RelativeLayout.SetWidthConstraint(
               LabelView,
               Constraint.RelativeToParent((parent) => { return parent.Width * CellLabelWithRatio; }));

            RelativeLayout.SetXConstraint(
                pckPickerWithLabel,
                Constraint.RelativeToParent((parent) => { return parent.Width * CellLabelWithRatio; }));

            RelativeLayout.SetWidthConstraint(
               pckPickerWithLabel,
               Constraint.RelativeToParent((parent) => { return parent.Width * (1 - CellLabelWithRatio) - 24; }));
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {

            // The base call runs first so bindable property values are already stored before the
            // inner views are updated from them.
            base.OnPropertyChanged(propertyName);

            if (propertyName == ItemDisplayBindingProperty.PropertyName)
            {
                if (ItemDisplayBinding != null)
                    pckPickerWithLabel.ItemDisplayBinding = new Binding(ItemDisplayBinding);
            }
            else if (propertyName == PickerWithLabel.CellLabelWithRatioProperty.PropertyName)
            {
                UpdateViewLayout();
            }
            else if (propertyName == "ValueTextColor")
            {
                pckPickerWithLabel.TextColor = ValueTextColor;
            }
            else if (propertyName == IsEnabledProperty.PropertyName)
            {
                // Only disabling changes the background. Enabling again leaves whatever background
                // the picker has at that point.
                if (!this.IsEnabled)
                {
                    pckPickerWithLabel.BackgroundColor = Color.Transparent;
                }

                // The inline picker is usable only when the control is enabled and not in
                // new-screen mode. The NewScreenMode branch below applies the same rule.
                pckPickerContainer.IsEnabled = !NewScreenMode && this.IsEnabled;
            }
            else if (propertyName == PickerWithLabel.NewScreenModeProperty.PropertyName)
            {
                pckPickerContainer.IsEnabled = !NewScreenMode && this.IsEnabled;
            }
        }

        /// <summary>
        /// Routes the image tap into the async open flow. It passes the inline picker as the sender
        /// so that the Picker cast in PckPickerWithLabel_OnFocused succeeds and its SelectedIndex
        /// can be read.
        /// </summary>
        void Value_Tapped(object sender, EventArgs e)
        {
            Events.Bound(async (a, args) =>
            {
                await PckPickerWithLabel_OnFocused(pckPickerWithLabel, null);

            }).Invoke(sender, e);
        }

        /// <summary>
        /// Opens the modal picker and waits for the user's choice. Order: let the host reload
        /// through PickerTapped and PickerTappedTask, build rows, create the page, hook paging,
        /// preselect, push the page, await its index, then tear down and apply the result.
        /// </summary>
        async Task PckPickerWithLabel_OnFocused(object sender, EventArgs eventArgs)
        {
            if (!NewScreenMode)
            {
                return;
            }

            var picker = sender as Picker;
            if (picker == null)
            {
                return;
            }

            PickerTapped?.Execute(this);

            if (PickerTappedTask != null)
            {
                await PickerTappedTask.Task;
                PickerTappedTask = null;
            }

            // Rows are rebuilt after the PickerTapped wait, so items the host loaded during that
            // wait are included.
            dataItems = doGetItemDataFirstTime();

            int resultPickerIndex = -1;
            if (_generalPickerPage == null)
            {
                // The inline picker's current index becomes the page's cached index.
                _generalPickerPage = new GeneralPickerPage(HeightCell, IsPullToRefresh, ViewPaging)
                {
                    Title = Text,
                    PickerTitle = Text,
                    cacheIndex = picker.SelectedIndex
                };
                _generalPickerPage.updateItemData(dataItems);
                if (ViewPaging != null)
                {
                    // Handler for paging events while the page is open. Load-more adds only the
                    // new tail of rows. A successful refresh empties the page rows, dataItems and
                    // ItemsSource, so the next update rebuilds them from offset 0. Both update and
                    // failure stop the refresh spinner.
                    ViewPaging.onPagingResponseEvent += (a, args) =>
                    {
                        switch (args)
                        {
                            case ViewPagingResponseEvent.LoadMoreDone:
                                doUpdateItemPickerData();
                                doUpdateItemSourcePicker();
                                break;
                            case ViewPagingResponseEvent.RefreshSuccess:
                                _generalPickerPage.ItemSources.Clear();
                                dataItems.Clear();
                                ItemsSource.Clear();
                                break;
                            case ViewPagingResponseEvent.RefreshUpdateItem:
                                doUpdateItemPickerData();
                                doUpdateItemSourcePicker();
                                _generalPickerPage.selectedItemData(selectedItemData);
                                _generalPickerPage.IsRefreshing = false;
                                break;
                            case ViewPagingResponseEvent.RefreshFailure:
                                _generalPickerPage.IsRefreshing = false;
                                break;
                        }
                        
                    };
                }
                // The inline picker's index must lie within dataItems, because ElementAt throws
                // for an index outside the list.
                if (picker.SelectedIndex >= 0)
                {
                    _generalPickerPage.selectItemAt(picker.SelectedIndex);
                    selectedItemData = dataItems.ElementAt(picker.SelectedIndex);
                }

                await Navigation.PushModalAsync(_generalPickerPage);

                // Execution stays here until the page completes its task. A result of -1 is
                // treated as no choice.
                resultPickerIndex = await _generalPickerPage.taskCompletion.Task;
                // Clearing the page allows the next tap to open a new one.
                _generalPickerPage = null;
                if (ViewPaging != null)
                {
                    // Assigning null removes the handler added above, together with any other
                    // handler on that delegate.
                    ViewPaging.onPagingResponseEvent = null;
                }

            }

            // A real choice is applied as item first, then index, then the command with true.
            if (resultPickerIndex != -1)
            {
                SelectedItem = dataItems.ElementAt(resultPickerIndex);
                SelectedIndex = resultPickerIndex;
                SelectedIndexChanged?.Execute(true);

            }
        }

        /// <summary>
        /// Appends rows for ItemsSource entries past the current row count. Example: 20 rows and 30
        /// entries add entries 20 to 29, and only these new rows are sent to the page. This relies
        /// on earlier entries already matching rows one to one.
        /// </summary>
        void doUpdateItemPickerData()
        {
            if (_generalPickerPage == null)
            {
                return;
            }
            int offset = dataItems.Count;
            List<ItemData> newItemDatas = new List<ItemData>();
            if (ItemsSource != null && ItemsSource.Count > 0)
            {

                for (int i = offset; i < ItemsSource.Count; i++)
                {
                    var pickerValue = ItemsSource[i] as PickerValue;
                    if (pickerValue != null)
                    {
                        var item = new ItemData { Title = pickerValue.Description };
                        dataItems.Add(item);
                        newItemDatas.Add(item);
                    }
                }
                _generalPickerPage?.updateItemData(newItemDatas);
            }

        }

        /// <summary>
        /// Copies the PickerValue entries into a new list for the inline picker, so it shows the
        /// same items as the page. Nothing is done when the list is empty or when its first entry
        /// is not a PickerValue.
        /// </summary>
        void doUpdateItemSourcePicker()
        {
            if (ItemsSource == null || ItemsSource.Count <= 0)
            {
                return;
            }

            if (!(ItemsSource[0] is PickerValue))
            {
                return;
            }

            List<PickerValue> currentItemData = new List<PickerValue>();
            foreach (var itemSource in ItemsSource)
            {
                var item = itemSource as PickerValue;
                if (item != null)
                {
                    currentItemData.Add(item);
                }
            }
            pckPickerWithLabel.ItemsSource = currentItemData;
        }


        /// <summary>
        /// Builds the first row set. Each PickerValue becomes a row titled with its Description,
        /// and other entry types are skipped. With ShowIcon on and ItemData entries in the list,
        /// those ItemData objects are used as they are instead. An empty list is returned when
        /// nothing matches.
        /// </summary>
        IList<ItemData> doGetItemDataFirstTime()
        {

            IList<ItemData> _items = new List<ItemData>();
            // When ItemsSource is not set yet, no rows are built here.
            if (ItemsSource != null)
            foreach (var itemSource in ItemsSource)
            {
                var item = itemSource as PickerValue;
                if (item != null)
                {
                    var itemData = new ItemData { Title = item.Description };
                    _items.Add(itemData);
                }
            }
                
            if (ShowIcon)
            {
                // Only the first entry is checked to pick the ItemData path. Inside it, entries
                // that are not ItemData are still skipped one by one.
                if (ItemsSource != null && ItemsSource.Count > 0 && ItemsSource[0] is ItemData)
                {
                    _items.Clear();
                    foreach (var itemSource in ItemsSource)
                    {
                        var item = itemSource as ItemData;
                        if (item != null)
                        {
                            _items.Add(item);
                        }
                    }
                }
                        
            }
            
            return _items;
        }
    }
}
