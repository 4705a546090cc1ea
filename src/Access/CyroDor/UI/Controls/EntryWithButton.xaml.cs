/*
 * Code-behind for a reusable view that pairs a title with a text entry, exposing each setting as a
 * bindable property so pages can configure it from XAML or bindings. Most properties are plain
 * storage for the markup to bind to. TitleWithRatio is the one with logic: changing it recomputes
 * two layout rectangles that split the width between the title and the entry. The entry's
 * completion and text-change events are forwarded to the ReturnCommand and TextChanged commands.
 * unFocus lets callers drop focus from the inner entry.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class EntryWithButton : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(EntryWithButton), default(string), BindingMode.OneWay);

        /// <summary>
        /// TwoWay, so edits typed into the entry flow back to whatever Text is bound to.
        /// </summary>
        public static readonly BindableProperty TextProperty   = BindableProperty.Create("Text", typeof(string), typeof(EntryWithButton), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create("Placeholder", typeof(string), typeof(EntryWithButton), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty VisibleProperty   = BindableProperty.Create("Visible", typeof(bool), typeof(EntryWithButton), true, BindingMode.TwoWay);

        public static readonly BindableProperty EnabledProperty   = BindableProperty.Create("Enabled", typeof(bool), typeof(EntryWithButton), true, BindingMode.TwoWay);

        /// <summary>
        /// Int32.MaxValue as the default leaves input length effectively unlimited until a caller
        /// sets a smaller value.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create("MaxLength", typeof(int), typeof(EntryWithButton), Int32.MaxValue, BindingMode.OneWay);

        public static readonly BindableProperty KeyboardProperty  = BindableProperty.Create("Keyboard", typeof(Keyboard), typeof(EntryWithButton), Keyboard.Default, BindingMode.OneWay);

        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create("IsReadOnly", typeof(bool), typeof(EntryWithButton), false, BindingMode.TwoWay);

        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create("ReturnCommand", typeof(ICommand), typeof(EntryWithButton), default(ICommand), BindingMode.TwoWay);

        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create("ReturnType", typeof(ReturnType), typeof(EntryWithButton), ReturnType.Done, BindingMode.TwoWay);

        public static readonly BindableProperty TextChangedProperty = BindableProperty.Create("TextChanged", typeof(ICommand), typeof(EntryWithButton), default(ICommand), BindingMode.TwoWay);

        public static readonly BindableProperty TitleLayoutFlagsProperty = BindableProperty.Create("TitleLayoutFlags", typeof(AbsoluteLayoutFlags), typeof(EntryWithButton), AbsoluteLayoutFlags.All, BindingMode.TwoWay);

        public static readonly BindableProperty SubmitCommandProperty = BindableProperty.Create("SubmitCommand", typeof(ICommand), typeof(EntryWithButton), default(ICommand), BindingMode.TwoWay);

        public static readonly BindableProperty ShowLoadingProperty = BindableProperty.Create("ShowLoading", typeof(bool), typeof(EntryWithButton), default(bool), BindingMode.TwoWay);

        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(string), typeof(EntryWithButton), default(string), BindingMode.OneWay);

        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create("TitleFontAttributes", typeof(FontAttributes), typeof(EntryWithButton), null, BindingMode.OneWay);

        /// <summary>
        /// When the ratio changes, this callback rebuilds both layout rectangles so that their
        /// widths always add up to 1. Example: a ratio of 0.3 gives the title (0, 0, 0.3, 1) and
        /// the entry (1, 0, 0.7, 1). Under proportional AbsoluteLayout flags, an X of 1 pins the
        /// entry's box to the right edge, so the title takes the left 30% and the entry the right
        /// 70%.
        /// </summary>
        public static readonly BindableProperty TitleWithRatioProperty = BindableProperty.Create("TitleWithRatio", typeof(double), typeof(EntryWithButton), 0.5, BindingMode.OneWay, null, (bindable, oldVal, newval) =>
        {
            var entry  = (EntryWithButton) bindable;
            var factor = (double) newval;

            // The assignments are queued onto the UI thread, so setting the ratio from a
            // background thread does not touch layout off that thread. The new bounds also appear
            // only after this callback has returned.
            Device.BeginInvokeOnMainThread(() =>
            {
                entry.TitleLayoutBounds = new Rectangle(0, 0, factor, 1);
                entry.EntryLayoutBounds = new Rectangle(1, 0, 1 - factor, 1);
            });
        }, null, null);

        /// <summary>
        /// Its default matches the 0.5 ratio default. The change callback does not run while the
        /// ratio keeps its default, so these starting values are what lay out an untouched view.
        /// </summary>
        private static readonly BindableProperty TitleLayoutBoundsProperty = BindableProperty.Create("TitleLayoutBounds", typeof(Rectangle), typeof(EntryWithButton), new Rectangle(0, 0, 0.5, 1), BindingMode.OneWay);

        /// <summary>
        /// Default mirrors the title's 0.5 split, right-aligned, so the two halves meet without
        /// overlap.
        /// </summary>
        private static readonly BindableProperty EntryLayoutBoundsProperty = BindableProperty.Create("EntryLayoutBounds", typeof(Rectangle), typeof(EntryWithButton), new Rectangle(1, 0, 0.5, 1), BindingMode.OneWay);

        public EntryWithButton()
        {
            // Builds the child elements declared in the XAML, including the entry field used by
            // unFocus; it must run before anything touches them.
            InitializeComponent();
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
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

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public ICommand ReturnCommand
        {
            get => (ICommand) GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        public ReturnType ReturnType
        {
            get => (ReturnType) GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        public ICommand TextChanged
        {
            get => (ICommand) GetValue(TextChangedProperty);
            set => SetValue(TextChangedProperty, value);
        }

        public AbsoluteLayoutFlags TitleLayoutFlags
        {
            get => (AbsoluteLayoutFlags)GetValue(TitleLayoutFlagsProperty);
            set => SetValue(TitleLayoutFlagsProperty, value);
        }

        public ICommand SubmitCommand
        {
            get => (ICommand) GetValue(SubmitCommandProperty);
            set => SetValue(SubmitCommandProperty, value);
        }

        public bool ShowLoading
        {
            get => (bool) GetValue(ShowLoadingProperty);
            set => SetValue(ShowLoadingProperty, value);
        }

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public FontAttributes TitleFontAttributes
        {
            get => (FontAttributes) GetValue(TitleFontAttributesProperty);
            set => SetValue(TitleFontAttributesProperty, value);
        }

        /// <summary>
        /// Fraction of the width given to the title, expected between 0 and 1. The entry receives 1
        /// minus this value.
        /// </summary>
        public double TitleWithRatio
        {
            get => (double) GetValue(TitleWithRatioProperty);
            set => SetValue(TitleWithRatioProperty, value);
        }

        /// <summary>
        /// Read-only to callers, because only the TitleWithRatio callback writes it. Exposed
        /// publicly so the markup can bind the title's position to it.
        /// </summary>
        public Rectangle TitleLayoutBounds
        {
            get => (Rectangle) GetValue(TitleLayoutBoundsProperty);
            private set => SetValue(TitleLayoutBoundsProperty, value);
        }

        /// <summary>
        /// Companion to TitleLayoutBounds, updated together with it in the same main-thread
        /// callback.
        /// </summary>
        public Rectangle EntryLayoutBounds
        {
            get => (Rectangle) GetValue(EntryLayoutBoundsProperty);
            private set => SetValue(EntryLayoutBoundsProperty, value);
        }

        /// <summary>
        /// Lets a page dismiss focus from the inner entry, for example after submitting, without
        /// reaching into the control's children.
        /// </summary>
        public void unFocus()
        {
            this.entry.Unfocus();
        }

        /// <summary>
        /// Runs when the user finishes editing, for instance by pressing return. The event args are
        /// passed as the command parameter, nothing happens if no command is bound, and CanExecute
        /// is not checked.
        /// </summary>
        private void EntryEditCompleted(object sender, EventArgs e)
        {
            ReturnCommand?.Execute(e);
        }

        /// <summary>
        /// Fires on each text edit and passes the event args to the bound TextChanged command, if
        /// one is set.
        /// </summary>
        private void EntryTextChanged(object sender, EventArgs e)
        {
            TextChanged?.Execute(e);
        }
    }
}
