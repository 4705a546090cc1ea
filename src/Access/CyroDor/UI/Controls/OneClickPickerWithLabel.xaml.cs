/*
 * A labelled picker row that, when tapped, lets the user choose from a separate selection page
 * instead of the picker's own dropdown. Bindable properties carry the label text, items,
 * selection, sizing and a change command. OnPropertyChanged forwards some of them to the inner
 * picker pckPickerWithLabel and recomputes the RelativeLayout constraints. On tap, subscribers to
 * beforeFocusPickerCallback run first. The picker's display strings are then wrapped as ItemData
 * and handed with the current index to OneClickGeneralPickerPage.PickItemFrom. A returned index
 * updates SelectedItem and SelectedIndex and executes SelectedIndexChanged, while the inner picker
 * stays disabled until that work finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.CyroDor.UI.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.wallet.sdk.lib;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    using Color = Xamarin.Forms.Color;

    public partial class OneClickPickerWithLabel : ContentView
    {
        /// <summary>
        /// Two-way item list. After a page selection, SelectedItem is read from this list at the
        /// chosen index, so its order must match the inner picker's Items, which supply the strings
        /// shown on the page.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(IList), typeof(PickerWithLabel), default(IList), BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text),
            typeof(string), typeof(PickerWithLabel), default(string), BindingMode.OneWay);

        public static readonly BindableProperty IsTitleVisibleProperty = BindableProperty.Create(nameof(IsTitleVisible),
            typeof(bool), typeof(PickerWithLabel), true, BindingMode.OneWay);

        public static readonly BindableProperty PickerHorizontalOptionsProperty = BindableProperty.Create(
            nameof(PickerHorizontalOptions),
            typeof(LayoutOptions), typeof(PickerWithLabel), LayoutOptions.End, BindingMode.TwoWay);

        public static readonly BindableProperty PickerMarginProperty = BindableProperty.Create(
            nameof(PickerMargin),
            typeof(Thickness), typeof(PickerWithLabel), new Thickness(0, 0, 25, 0), BindingMode.TwoWay);

        public static readonly BindableProperty CustomNavigationProperty = BindableProperty.Create(
            nameof(CustomNavigation),
            typeof(INavigation), typeof(PickerWithLabel), default(INavigation), BindingMode.OneWay);

        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create(
            nameof(TitleFontAttributes),
            typeof(FontAttributes),
            typeof(PickerWithLabel), null);

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem),
            typeof(object), typeof(PickerWithLabel), default(object), BindingMode.TwoWay);

        /// <summary>
        /// The default -1 means nothing is selected. It is overwritten only when the selection page
        /// returns a real index.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex),
            typeof(int), typeof(PickerWithLabel), -1, BindingMode.TwoWay);

        public static readonly BindableProperty VisibleProperty = BindableProperty.Create(
            nameof(Visible),
            typeof(bool),
            typeof(PickerWithLabel), true, BindingMode.TwoWay);

        public static readonly BindableProperty EnabledProperty = BindableProperty.Create(
            nameof(Enabled),
            typeof(bool),
            typeof(PickerWithLabel), true, BindingMode.TwoWay);

        /// <summary>
        /// When false, a tap still raises beforeFocusPickerCallback but
        /// PckPickerWithLabel_OnFocused returns at once, so no selection page is opened.
        /// </summary>
        public static readonly BindableProperty NewScreenModeProperty = BindableProperty.Create(
            nameof(NewScreenMode),
            typeof(bool),
            typeof(PickerWithLabel), true, BindingMode.TwoWay);

        /// <summary>
        /// Executed with false from Picker_IndexChanged and with true after a choice on the
        /// selection page, so a handler can tell the two sources apart.
        /// </summary>
        public static readonly BindableProperty SelectedIndexChangedProperty = BindableProperty.Create(
             nameof(SelectedIndexChanged), typeof(ICommand), typeof(PickerWithLabel), default(ICommand), BindingMode.TwoWay);

        /// <summary>
        /// A binding path string, not a Binding. OnPropertyChanged wraps it in a new Binding and
        /// assigns that to the inner picker.
        /// </summary>
        public static readonly BindableProperty ItemDisplayBindingProperty = BindableProperty.Create(
            nameof(ItemDisplayBinding), typeof(string), typeof(PickerWithLabel), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty TitleLayoutFlagsProperty = BindableProperty.Create(
            nameof(TitleLayoutFlags), typeof(AbsoluteLayoutFlags), typeof(PickerWithLabel), AbsoluteLayoutFlags.All, BindingMode.TwoWay);

        /// <summary>
        /// Proportional bounds whose defaults pair with PickerLayoutBounds so the two widths add up
        /// to the full row: 0.7 with 0.3 on tablets, 0.6 with 0.4 otherwise.
        /// </summary>
        public static readonly BindableProperty TitleLayoutBoundsProperty = BindableProperty.Create(
            nameof(TitleLayoutBounds), typeof(Rectangle), typeof(PickerWithLabel),
            Device.Idiom == TargetIdiom.Tablet ? new Rectangle(0, 0, 0.7, 1.0) : new Rectangle(0, 0, 0.6, 1.0), BindingMode.TwoWay);

        public static readonly BindableProperty PickerLayoutFlagsProperty = BindableProperty.Create(
            nameof(PickerLayoutFlags), typeof(AbsoluteLayoutFlags), typeof(PickerWithLabel), AbsoluteLayoutFlags.All, BindingMode.TwoWay);

        public static readonly BindableProperty PickerLayoutBoundsProperty = BindableProperty.Create(
            nameof(PickerLayoutBounds), typeof(Rectangle), typeof(PickerWithLabel),
            Device.Idiom == TargetIdiom.Tablet ? new Rectangle(0, 0, 0.3, 1.0) : new Rectangle(0, 0, 0.4, 1.0), BindingMode.TwoWay);

        /// <summary>
        /// Passed unchanged to PickItemFrom when the selection page is opened.
        /// </summary>
        public static readonly BindableProperty HeightCellProperty = BindableProperty.Create(
            nameof(HeightCell), typeof(double), typeof(PickerWithLabel),
            50.0, BindingMode.OneWay);

        public static readonly BindableProperty ValueTextColorProperty = BindableProperty.Create(
            nameof(ValueTextColor), typeof(Color), typeof(PickerWithLabel),
            Color.Black, BindingMode.OneWay);

        public static readonly BindableProperty IsNextImageVisibleProperty = BindableProperty.Create(
          nameof(IsNextImageVisible), typeof(bool), typeof(PickerWithLabel),
          true, BindingMode.OneWay);

        /// <summary>
        /// Fraction of the parent width given to the label. With a 400-wide parent and 0.5, the
        /// label is 200 wide and the picker starts at x 200 with width 400 * 0.5 - 24 = 176.
        /// </summary>
        public static readonly BindableProperty CellLabelWithRatioProperty = BindableProperty.Create(
            nameof(CellLabelWithRatio), typeof(double), typeof(PickerWithLabel),
            0.5, BindingMode.OneWay);

        /// <summary>
        /// The field name differs from the property name, but the registration uses
        /// nameof(IsRefreshing), so bindings and OnPropertyChanged see "IsRefreshing".
        /// </summary>
        public static readonly BindableProperty IsRefreshingBindingProperty = BindableProperty.Create(
            nameof(IsRefreshing), typeof(bool), typeof(PickerWithLabel),
            false, BindingMode.TwoWay);

        /// <summary>
        /// A plain CLR property, not bindable. It is handed to PickItemFrom together with
        /// IsRefreshing when the page opens.
        /// </summary>
        public Func<Task<IList<ItemData>>> RefreshAction { get; set; }

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsTitleVisible
        {
            get { return (bool)GetValue(IsTitleVisibleProperty); }
            set { SetValue(IsTitleVisibleProperty, value); }
        }

        public LayoutOptions PickerHorizontalOptions
        {
            get { return (LayoutOptions)GetValue(PickerHorizontalOptionsProperty); }
            set { SetValue(PickerHorizontalOptionsProperty, value); }
        }

        public Thickness PickerMargin
        {
            get { return (Thickness)GetValue(PickerMarginProperty); }
            set { SetValue(PickerMarginProperty, value); }
        }

        public INavigation CustomNavigation
        {
            get => (INavigation)GetValue(CustomNavigationProperty);
            set => SetValue(CustomNavigationProperty, value);
        }

        public FontAttributes TitleFontAttributes
        {
            get { return (FontAttributes)GetValue(TitleFontAttributesProperty); }
            set { SetValue(TitleFontAttributesProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public bool Visible
        {
            get => (bool)GetValue(VisibleProperty);
            set => SetValue(VisibleProperty, value);
        }

        public bool Enabled
        {
            get => (bool)GetValue(EnabledProperty);
            set => SetValue(EnabledProperty, value);
        }

        public bool NewScreenMode
        {
            get => (bool)GetValue(NewScreenModeProperty);
            set => SetValue(NewScreenModeProperty, value);
        }

        public ICommand SelectedIndexChanged
        {
            get { return (ICommand)GetValue(SelectedIndexChangedProperty); }
            set { SetValue(SelectedIndexChangedProperty, value); }
        }

        public string ItemDisplayBinding
        {
            get => (string)GetValue(ItemDisplayBindingProperty);
            set => SetValue(ItemDisplayBindingProperty, value);
        }

        public AbsoluteLayoutFlags TitleLayoutFlags
        {
            get { return (AbsoluteLayoutFlags)GetValue(TitleLayoutFlagsProperty); }
            set { SetValue(TitleLayoutFlagsProperty, value); }
        }

        public Rectangle TitleLayoutBounds
        {
            get { return (Rectangle)GetValue(TitleLayoutBoundsProperty); }
            set { SetValue(TitleLayoutBoundsProperty, value); }
        }

        public AbsoluteLayoutFlags PickerLayoutFlags
        {
            get { return (AbsoluteLayoutFlags)GetValue(PickerLayoutFlagsProperty); }
            set { SetValue(PickerLayoutFlagsProperty, value); }
        }

        public Rectangle PickerLayoutBounds
        {
            get { return (Rectangle)GetValue(PickerLayoutBoundsProperty); }
            set { SetValue(PickerLayoutBoundsProperty, value); }
        }

        public double HeightCell
        {
            get { return (double)GetValue(HeightCellProperty); }
            set { SetValue(HeightCellProperty, value); }
        }

        public Color ValueTextColor
        {
            get { return (Color)GetValue(ValueTextColorProperty); }
            set { SetValue(ValueTextColorProperty, value); }
        }

        public bool IsNextImageVisible
        {
            get { return (bool)GetValue(IsNextImageVisibleProperty); }
            set { SetValue(IsNextImageVisibleProperty, value); }
        }

        public double CellLabelWithRatio
        {
            get { return (double)GetValue(CellLabelWithRatioProperty); }
            set { SetValue(CellLabelWithRatioProperty, value); }
        }
        public delegate void BeforeFocusPickerCallback();
        /// <summary>
        /// Forwards an index change on the inner picker to the command with false, which
        /// distinguishes it from the true sent after a page selection.
        /// </summary>
        private void Picker_IndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChanged?.Execute(false);
        }

        public bool IsRefreshing
        {
            get { return (bool)GetValue(IsRefreshingBindingProperty); }
            set { SetValue(IsRefreshingBindingProperty, value); }
        }


        /// <summary>
        /// InitializeComponent must run before UpdateViewLayout, because the layout step uses the
        /// XAML-named elements LabelView and pckPickerWithLabel.
        /// </summary>
        public OneClickPickerWithLabel()
        {
            InitializeComponent();
            UpdateViewLayout();
        }

        /// <summary>
        /// The constraint lambdas read CellLabelWithRatio each time the layout is evaluated.
        /// Setting them again on a ratio change makes the RelativeLayout pick up the new value.
        /// </summary>
        private void UpdateViewLayout()
        {
            LabelView.SetValue(
                  RelativeLayout.WidthConstraintProperty,
                  Constraint.RelativeToParent((parent) => { return parent.Width * CellLabelWithRatio; }));

            pckPickerWithLabel.SetValue(
                RelativeLayout.XConstraintProperty,
                Constraint.RelativeToParent((parent) => { return parent.Width * CellLabelWithRatio; }));

            // The picker takes the width left after the label, minus 24 units, so it never reaches
            // the right edge.
            pckPickerWithLabel.SetValue(
                 RelativeLayout.WidthConstraintProperty,
                 Constraint.RelativeToParent((parent) => { return parent.Width * (1 - CellLabelWithRatio) - 24; }));
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only some properties are forwarded to the inner picker here. The others reach the
            // XAML elements through their bindings.
            if (propertyName == ItemDisplayBindingProperty.PropertyName)
            {
                // A null path leaves the picker's previous display binding in place rather than
                // clearing it.
                if (ItemDisplayBinding == null) return;
                pckPickerWithLabel.ItemDisplayBinding = new Binding(ItemDisplayBinding);
            }
            else if (propertyName == CellLabelWithRatioProperty.PropertyName)
            {
                UpdateViewLayout();
            }
            else if (propertyName == nameof(ValueTextColor))
            {
                pckPickerWithLabel.TextColor = ValueTextColor;
            }
            else if (propertyName == IsEnabledProperty.PropertyName)
            {
                // Disabling clears the picker background, but enabling again does not restore a
                // colour, so a transparent background persists.
                if (!IsEnabled)
                    pckPickerWithLabel.BackgroundColor = Color.Transparent;

                pckPickerWithLabel.IsEnabled = IsEnabled;
            }
        }

      

        /// <summary>
        /// The callback runs before any of the checks in PckPickerWithLabel_OnFocused, so
        /// subscribers are notified even when the page will not open.
        /// </summary>
        public void OnTapped(object sender, EventArgs e)
        {
            if (beforeFocusPickerCallback != null)
            {
                beforeFocusPickerCallback.Invoke();
            }
            PckPickerWithLabel_OnFocused();
        }

        public event BeforeFocusPickerCallback beforeFocusPickerCallback;

        /// <summary>
        /// The guards are ordered: the NewScreenMode switch first, then a missing picker, then the
        /// control's own Enabled flag. Only after all three does the page open.
        /// </summary>
        private void PckPickerWithLabel_OnFocused()
        {
            if (!NewScreenMode)
                return;

            if (pckPickerWithLabel == null)
                return;

            // Enabled is this control's own bindable flag, separate from VisualElement.IsEnabled.
            // When it is false, focus is dropped and nothing else happens.
            if (!Enabled)
            {
                pckPickerWithLabel.Unfocus();
                return;
            }

            // Snapshots the picker's display strings before focus changes. This list both feeds
            // the page and backs SelectedItem when ItemsSource is null.
            var itemData = pckPickerWithLabel.Items.Select(s => new ItemData() { Title = s }).ToList();
            //Remove focus to prevent open picker (on ios, android)
            pckPickerWithLabel.Unfocus();

            //Next, to prevent force tab back many times
            pckPickerWithLabel.IsEnabled = false;

            // This method does not await the selection itself. The page is awaited inside the
            // delegate passed to TaskHelper.RunOnWorker.
            TaskHelper.RunOnWorker(async () =>
            {
                try
                {
                    // Uses CustomNavigation when one is bound, otherwise the view's own
                    // Navigation. The current index is passed so the page can start from the
                    // existing selection.
                    var newIndex = await OneClickGeneralPickerPage.PickItemFrom(
                    CustomNavigation ?? Navigation,
                    Text,
                    itemData,
                    pckPickerWithLabel.SelectedIndex,
                    HeightCell,
                    IsRefreshing,
                    RefreshAction);

                    // -1 means no item was chosen. The selection and command are left untouched,
                    // and the finally block still re-enables the picker.
                    if (newIndex == -1) return;

                    // The stored item is the object from ItemsSource at the chosen index; without
                    // an ItemsSource it is the ItemData built from the picker's display strings.
                    SelectedItem = ItemsSource != null ? ItemsSource[newIndex] : itemData.ElementAt(newIndex);
                    // SelectedItem is assigned before SelectedIndex, and both before the command
                    // runs, so a handler sees a consistent pair.
                    SelectedIndex = newIndex;
                    SelectedIndexChanged?.Execute(true);
                }
                finally
                {
                    // Runs on success, on cancel and on an exception from the page, so the picker
                    // is never left disabled.
                    pckPickerWithLabel.IsEnabled = true;
                }
            }, null);
        }
    }
}
