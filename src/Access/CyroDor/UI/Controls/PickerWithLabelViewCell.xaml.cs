/*
 * A Xamarin.Forms table cell that pairs a title with a picker and an optional text area, and
 * exposes every visual setting as a bindable property. Setting Text always runs a coerce callback
 * that resizes two layout rectangles, LabelBound and TextIconBound. It uses an 80/20 split when
 * Text is null or empty and a 50/50 split otherwise. Each rectangle's setter raises
 * PropertyChanged so bound layout can follow. When the picker's index changes, the cell executes
 * the SelectedIndexChanged command with false as its parameter, so a view model can react.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class PickerWithLabelViewCell : ViewCell
    {
        /// <summary>
        /// The items the picker lists, two-way by default and null until bound.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(PickerWithLabelViewCell), null, BindingMode.TwoWay);

        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The coerce callback runs on every value written to TextProperty, whether by a binding, a
        /// style or the Text setter. It is the one place that keeps the layout rectangles in step
        /// with Text.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(PickerWithLabelViewCell), null, BindingMode.OneWay, coerceValue: OnTextCoerce);

        /// <summary>
        /// Works out the split from the new value without changing it: "" or null gives a label
        /// width of 0.8 and a text width of 0.2, and "abc" gives 0.5 and 0.5. It returns the value
        /// unchanged, so Text is stored exactly as given. The callback runs only when a value is
        /// set, so the rectangles keep their 50/50 field defaults until Text is first assigned,
        /// even though Text starts as null.
        /// </summary>
        private static object OnTextCoerce(BindableObject bindable, object value)
        {
            var cell = (PickerWithLabelViewCell)bindable;
            bool empty = string.IsNullOrEmpty((string)value);
            cell.LabelBound = new Rectangle(0, 0, empty ? 0.8 : 0.5, 1);
            cell.TextIconBound = new Rectangle(1, 0, empty ? 0.2 : 0.5, 1);
            return value;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                // This block runs only when Text is assigned through this property in code. A
                // binding or style writes TextProperty directly and skips this setter; the
                // coerce callback on TextProperty sets the layout in every case.
                if (string.IsNullOrEmpty(value))
                {
                    LabelBound = new Rectangle(0, 0, 0.8, 1);
                    TextIconBound = new Rectangle(1, 0, 0.2, 1);
                }
                // The bounds above are changed only for null or empty values here. A later
                // non-empty value restores the 50/50 split through the coerce callback.
                SetValue(TextProperty, value);
            }
        }

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(PickerWithLabelViewCell), null, BindingMode.OneWay);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create(nameof(TitleFontAttributes), typeof(FontAttributes), typeof(PickerWithLabelViewCell), FontAttributes.None, BindingMode.OneWay);

        public FontAttributes TitleFontAttributes
        {
            get => (FontAttributes)GetValue(TitleFontAttributesProperty);
            set => SetValue(TitleFontAttributesProperty, value);
        }

        /// <summary>
        /// An int height whose default is 30 when nothing is bound.
        /// </summary>
        public static readonly BindableProperty CustomHeightProperty = BindableProperty.Create(nameof(CustomHeight), typeof(int), typeof(PickerWithLabelViewCell), 30, BindingMode.OneWay);

        public int CustomHeight
        {
            get => (int)GetValue(CustomHeightProperty);
            set => SetValue(CustomHeightProperty, value);
        }

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PickerWithLabelViewCell), null, BindingMode.TwoWay);

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Defaults to -1, the value a Xamarin.Forms Picker uses for no selection.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(PickerWithLabelViewCell), -1, BindingMode.TwoWay);

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public static readonly BindableProperty VisibleProperty = BindableProperty.Create(nameof(Visible), typeof(bool), typeof(PickerWithLabelViewCell), true, BindingMode.TwoWay);

        public bool Visible
        {
            get => (bool)GetValue(VisibleProperty);
            set => SetValue(VisibleProperty, value);
        }

        public static readonly BindableProperty EnabledProperty = BindableProperty.Create(nameof(Enabled), typeof(bool), typeof(PickerWithLabelViewCell), true, BindingMode.TwoWay);

        public bool Enabled
        {
            get => (bool)GetValue(EnabledProperty);
            set => SetValue(EnabledProperty, value);
        }

        public static readonly BindableProperty NewScreenModeProperty = BindableProperty.Create(nameof(NewScreenMode), typeof(bool), typeof(PickerWithLabelViewCell), true, BindingMode.TwoWay);

        public bool NewScreenMode
        {
            get => (bool)GetValue(NewScreenModeProperty);
            set => SetValue(NewScreenModeProperty, value);
        }

        /// <summary>
        /// Executed by Picker_IndexChanged with the fixed parameter false rather than the new
        /// index. A handler must read SelectedIndex or SelectedItem to learn what changed.
        /// </summary>
        public static readonly BindableProperty SelectedIndexChangedProperty = BindableProperty.Create(nameof(SelectedIndexChanged), typeof(ICommand), typeof(PickerWithLabelViewCell), null, BindingMode.TwoWay);

        public ICommand SelectedIndexChanged
        {
            get => (ICommand)GetValue(SelectedIndexChangedProperty);
            set => SetValue(SelectedIndexChangedProperty, value);
        }

        public static readonly BindableProperty ItemDisplayBindingProperty = BindableProperty.Create(nameof(ItemDisplayBinding), typeof(string), typeof(PickerWithLabelViewCell), null, BindingMode.TwoWay);

        public string ItemDisplayBinding
        {
            get => (string)GetValue(ItemDisplayBindingProperty);
            set => SetValue(ItemDisplayBindingProperty, value);
        }

        /// <summary>
        /// AbsoluteLayoutFlags.All makes X, Y, width and height of the matching bounds
        /// proportional, from 0 to 1, to the parent's size.
        /// </summary>
        public static readonly BindableProperty TitleLayoutFlagsProperty = BindableProperty.Create(nameof(TitleLayoutFlags), typeof(AbsoluteLayoutFlags), typeof(PickerWithLabelViewCell), AbsoluteLayoutFlags.All, BindingMode.TwoWay);

        public AbsoluteLayoutFlags TitleLayoutFlags
        {
            get => (AbsoluteLayoutFlags)GetValue(TitleLayoutFlagsProperty);
            set => SetValue(TitleLayoutFlagsProperty, value);
        }

        /// <summary>
        /// With proportional flags, (0, 0, 0.5, 1) puts the title at the left edge, half as wide
        /// and as tall as the parent. This value is stored apart from LabelBound, and the Text
        /// coerce callback changes neither it nor PickerLayoutBounds.
        /// </summary>
        public static readonly BindableProperty TitleLayoutBoundsProperty = BindableProperty.Create(nameof(TitleLayoutBounds), typeof(Rectangle), typeof(PickerWithLabelViewCell), new Rectangle(0, 0, 0.5, 1), BindingMode.TwoWay);

        public Rectangle TitleLayoutBounds
        {
            get => (Rectangle)GetValue(TitleLayoutBoundsProperty);
            set => SetValue(TitleLayoutBoundsProperty, value);
        }

        public static readonly BindableProperty PickerLayoutFlagsProperty = BindableProperty.Create(nameof(PickerLayoutFlags), typeof(AbsoluteLayoutFlags), typeof(PickerWithLabelViewCell), AbsoluteLayoutFlags.All, BindingMode.TwoWay);

        public AbsoluteLayoutFlags PickerLayoutFlags
        {
            get => (AbsoluteLayoutFlags)GetValue(PickerLayoutFlagsProperty);
            set => SetValue(PickerLayoutFlagsProperty, value);
        }

        /// <summary>
        /// Proportional X of 1 puts the picker flush against the right edge, taking the right half
        /// of the width.
        /// </summary>
        public static readonly BindableProperty PickerLayoutBoundsProperty = BindableProperty.Create(nameof(PickerLayoutBounds), typeof(Rectangle), typeof(PickerWithLabelViewCell), new Rectangle(1, 0, 0.5, 1), BindingMode.TwoWay);

        public Rectangle PickerLayoutBounds
        {
            get => (Rectangle)GetValue(PickerLayoutBoundsProperty);
            set => SetValue(PickerLayoutBoundsProperty, value);
        }

        public static readonly BindableProperty PickerSelectCommandProperty = BindableProperty.Create(nameof(PickerSelectCommand), typeof(ICommand), typeof(PickerWithLabelViewCell), null, BindingMode.TwoWay);

        public ICommand PickerSelectCommand
        {
            get => (ICommand)GetValue(PickerSelectCommandProperty);
            set => SetValue(PickerSelectCommandProperty, value);
        }

        /// <summary>
        /// A plain CLR property, not a BindableProperty, so it cannot be styled or bound into. Only
        /// this setter and the Text logic change it, and the initial value matches the non-empty
        /// split.
        /// </summary>
        private Rectangle labelBound = new Rectangle(0, 0, 0.5, 1);
        public Rectangle LabelBound
        {
            get => labelBound;
            set
            {
                labelBound = value;
                // Raising the notification is what lets bindings to LabelBound pick up the new
                // rectangle. It fires on every assignment, even when the value is the same.
                OnPropertyChanged(nameof(LabelBound));
            }
        }

        /// <summary>
        /// Right-anchored twin of labelBound. Its width is always the other part of the split, 1
        /// minus the label width: 0.2 with 0.8, or 0.5 with 0.5.
        /// </summary>
        private Rectangle textIconBound = new Rectangle(1, 0, 0.5, 1);
        public Rectangle TextIconBound
        {
            get => textIconBound;
            set
            {
                textIconBound = value;
                OnPropertyChanged(nameof(TextIconBound));
            }
        }

        public PickerWithLabelViewCell()
        {
            // Builds the content from the paired XAML. Code that touches named child elements must
            // run after this call.
            InitializeComponent();
        }

        private void Picker_IndexChanged(object sender, System.EventArgs e)
        {
            // The null-conditional call does nothing when no command is bound. CanExecute is not
            // checked before Execute.
            SelectedIndexChanged?.Execute(false);
        }
    }
}
