/*
 * Defines a reusable labelled text-entry control whose values are exposed as bindable properties
 * so pages can bind a title, text, placeholder, keyboard, length limit and password mode from
 * outside. The control's markup, loaded by InitializeComponent, is wired to these properties and
 * to the private event handlers, which forward the completed and text-changed events to the bound
 * commands. TitleWithRatio splits the width between the title and the entry by recomputing two
 * read-only layout rectangles. A show-password button flips IsPassword and swaps its own icon to
 * match the new state.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class EntryWithLabel : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: "Title",
            returnType: typeof(string),
            declaringType: typeof(EntryWithLabel));

        /// <summary>
        /// Text defaults to two-way binding, so whatever the user types flows back to the bound
        /// source without callers setting a mode.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
          propertyName: "Text",
          returnType: typeof(string),
          declaringType: typeof(EntryWithLabel),
          defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
          propertyName: "Placeholder",
          returnType: typeof(string),
          declaringType: typeof(EntryWithLabel),
          defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsShowPasswordProperty = BindableProperty.Create(
          propertyName: "IsShowPassword",
          returnType: typeof(bool),
          declaringType: typeof(EntryWithLabel), defaultValue: false);

        public static readonly BindableProperty VisibleProperty = BindableProperty.Create(
          propertyName: "Visible",
          returnType: typeof(bool),
          declaringType: typeof(EntryWithLabel), defaultValue: true,
          defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty EnabledProperty = BindableProperty.Create(
          propertyName: "Enabled",
          returnType: typeof(bool),
          declaringType: typeof(EntryWithLabel), defaultValue: true,
          defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// int.MaxValue as the default leaves input length effectively unlimited unless a caller
        /// sets a smaller value.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(
          propertyName: "MaxLength",
          returnType: typeof(int),
          declaringType: typeof(EntryWithLabel), defaultValue: int.MaxValue);

        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(
          propertyName: "Keyboard",
          returnType: typeof(Keyboard),
          declaringType: typeof(EntryWithLabel), defaultValue: Keyboard.Default);

        /// <summary>
        /// The positional false here is the default value, so the entry starts editable.
        /// </summary>
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(
          propertyName: "IsReadOnly",
          returnType: typeof(bool),
          declaringType: typeof(EntryWithLabel),
          false, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// IsPassword starts false, so text is shown until it is set or toggled, and it binds
        /// one-way by default, so TogglePasswordVisibility's changes are not pushed back to a bound
        /// source.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(
            propertyName: "IsPassword",
            returnType: typeof(bool),
            declaringType: typeof(EntryWithLabel),
            false, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// ReturnCommand is null by default, and EntryEditCompleted skips it in that case.
        /// </summary>
        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(
         propertyName: "ReturnCommand",
         returnType: typeof(ICommand),
         declaringType: typeof(EntryWithLabel),
         null, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(
         propertyName: "ReturnType",
         returnType: typeof(ReturnType),
         declaringType: typeof(EntryWithLabel),
         ReturnType.Done, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TextChangedProperty = BindableProperty.Create(
          propertyName: "TextChanged",
          returnType: typeof(ICommand),
          declaringType: typeof(EntryWithLabel),
          null, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TitleLayoutFlagsProperty =
        BindableProperty.Create("TitleLayoutFlags", typeof(AbsoluteLayoutFlags), typeof(EntryWithLabel), AbsoluteLayoutFlags.All, BindingMode.TwoWay);

        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create(
            propertyName: "TitleFontAttributes",
            returnType: typeof(FontAttributes),
            declaringType: typeof(EntryWithLabel), defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// When the ratio changes, the title takes the left fraction and the entry takes the rest,
        /// anchored at x = 1. With proportional layout flags that puts it flush right; for example,
        /// 0.3 yields title bounds (0, 0, 0.3, 1) and entry bounds (1, 0, 0.7, 1). The callback
        /// fires only on a real change, so the default 0.5 never runs it, which is why the two
        /// bounds properties default to matching halves.
        /// </summary>
        public static readonly BindableProperty TitleWithRatioProperty = BindableProperty.Create(
    propertyName: nameof(TitleWithRatio),
    returnType: typeof(double),
    declaringType: typeof(EntryWithLabel), 0.5,
    defaultBindingMode: BindingMode.OneWay,
    propertyChanged: (bindable, oldVal, newval) =>
    {
        var entry = (EntryWithLabel)bindable;
        var factor = (double)newval;
        // The bounds are written through a posted main-thread call, so they update after the
        // setter returns rather than within it.
        Device.BeginInvokeOnMainThread(() =>
        {
            entry.TitleLayoutBounds = new Rectangle(0, 0, factor, 1);
            entry.EntryLayoutBounds = new Rectangle(1, 0, (1 - factor), 1);
        });
    });

        /// <summary>
        /// These two properties are private fields with private setters, so only the TitleWithRatio
        /// callback can change the layout split; callers can read the bounds but must go through
        /// TitleWithRatio to alter them.
        /// </summary>
        private static readonly BindableProperty TitleLayoutBoundsProperty =
            BindableProperty.Create(propertyName: "TitleLayoutBounds",
                returnType: typeof(Rectangle),
                declaringType: typeof(EntryWithLabel),
                defaultValue: new Rectangle(0, 0, 0.5, 1),
                defaultBindingMode: BindingMode.OneWay);

        private static readonly BindableProperty EntryLayoutBoundsProperty =
        BindableProperty.Create(propertyName: "EntryLayoutBounds",
            returnType: typeof(Rectangle),
            declaringType: typeof(EntryWithLabel),
            defaultValue: new Rectangle(1, 0, 0.5, 1),
            defaultBindingMode: BindingMode.OneWay);

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        public bool IsShowPassword
        {
            get { return (bool)GetValue(IsShowPasswordProperty); }
            set { SetValue(IsShowPasswordProperty, value); }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public bool Enabled
        {
            get { return (bool)GetValue(EnabledProperty); }
            set { SetValue(EnabledProperty, value); }
        }

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        public Keyboard Keyboard
        {
            get { return (Keyboard)GetValue(KeyboardProperty); }
            set { SetValue(KeyboardProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public bool IsPassword
        {
            get { return (bool)GetValue(IsPasswordProperty); }
            set { SetValue(IsPasswordProperty, value); }
        }

        public ICommand ReturnCommand
        {
            get { return (ICommand)GetValue(ReturnCommandProperty); }
            set { SetValue(ReturnCommandProperty, value); }
        }

        public ReturnType ReturnType
        {
            get { return (ReturnType)GetValue(ReturnTypeProperty); }
            set { SetValue(ReturnTypeProperty, value); }
        }

        public ICommand TextChanged
        {
            get { return (ICommand)GetValue(TextChangedProperty); }
            set { SetValue(TextChangedProperty, value); }
        }

        public AbsoluteLayoutFlags TitleLayoutFlags
        {
            get { return (AbsoluteLayoutFlags)GetValue(TitleLayoutFlagsProperty); }
            set { SetValue(TitleLayoutFlagsProperty, value); }
        }

        /// <summary>
        /// Handles a tap on the show-password button by queuing the toggle on the main thread,
        /// because the toggle changes both a bound property and an image source.
        /// </summary>
        private void ShowPassword_Tapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                TogglePasswordVisibility();
            });
        }

        public FontAttributes TitleFontAttributes
        {
            get { return (FontAttributes)GetValue(TitleFontAttributesProperty); }
            set { SetValue(TitleFontAttributesProperty, value); }
        }

        public double TitleWithRatio
        {
            get { return (double)GetValue(TitleWithRatioProperty); }
            set { SetValue(TitleWithRatioProperty, value); }
        }

        public Rectangle TitleLayoutBounds
        {
            get { return (Rectangle)GetValue(TitleLayoutBoundsProperty); }
            private set { SetValue(TitleLayoutBoundsProperty, value); }
        }

        public Rectangle EntryLayoutBounds
        {
            get { return (Rectangle)GetValue(EntryLayoutBoundsProperty); }
            private set { SetValue(EntryLayoutBoundsProperty, value); }
        }

        /// <summary>
        /// ShowPasswordImageView is assigned only after InitializeComponent has created the named
        /// button, since before that call the button field is not yet set.
        /// </summary>
        public EntryWithLabel()
        {
            InitializeComponent();
            ShowPasswordImageView = ShowPasswordButton;
        }
        /// <summary>
        /// Takes keyboard focus away from the inner entry, letting callers dismiss input without
        /// reaching into the control's elements.
        /// </summary>
        public void unFocus()
        {
            entry.Unfocus();
        }
        /// <summary>
        /// Forwards the entry's completion, usually the keyboard return key, to ReturnCommand,
        /// passing the raw EventArgs as the command parameter. Nothing runs if no command is bound.
        /// </summary>
        private void EntryEditCompleted(object sender, System.EventArgs e)
        {
            ReturnCommand?.Execute(e);
        }

        /// <summary>
        /// Runs on every text edit and hands the event arguments to the TextChanged command, if one
        /// is set. CanExecute is not checked before Execute.
        /// </summary>
        private void EntryTextChanged(object sender, System.EventArgs e)
        {
            TextChanged?.Execute(e);
        }

        /// <summary>
        /// The public setter allows another ImageButton to be substituted, after which
        /// TogglePasswordVisibility updates that button's icon instead of the one created by the
        /// markup.
        /// </summary>
        public Xamarin.Forms.ImageButton ShowPasswordImageView { get; set; }

        /// <summary>
        /// Flips IsPassword first and then chooses the icon from the new value. After the flip,
        /// hidden text (true) shows show_pass.png as the action to reveal, and visible text (false)
        /// shows hide_pass.png. The flip needs ShowPasswordImageView to be non-null, which the
        /// constructor arranges.
        /// </summary>
        private void TogglePasswordVisibility()
        {
            IsPassword = !IsPassword;
            if (IsPassword)
            {
                ShowPasswordImageView.Source = ImageSource.FromFile("show_pass.png");
            }
            else
            {
                ShowPasswordImageView.Source = ImageSource.FromFile("hide_pass.png");
            }
        }


    }
}
