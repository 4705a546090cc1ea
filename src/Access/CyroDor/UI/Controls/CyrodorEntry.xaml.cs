/*
 * A Xamarin.Forms composite input view that wraps an inner entry with a left icon, a right button,
 * a show-password toggle and a bottom line, and exposes its appearance and behaviour as bindable
 * properties. Inner focus, unfocus and text-change events are passed on to bound ICommands with
 * the inner control as the parameter, while the right button runs EntryClickCommand with this view
 * as the parameter. The constructor must run InitializeComponent before anything else, because the
 * exposed view properties are copied from the elements it creates. The password toggle flips
 * IsPassword and swaps the toggle image in one main-thread action, so the image always matches the
 * new state.
 */
using System;
using System.Windows.Input;
using App.Security;
using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class CyrodorEntry : ContentView
    {
        #region BindableProperties

        /// <summary>
        /// Text and Placeholder default to TwoWay, so a binding that gives no mode still writes
        /// changes made in the control back to its source.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(CyrodorEntry), null, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create("Placeholder", typeof(string), typeof(CyrodorEntry), null, BindingMode.TwoWay);
        /// <summary>
        /// IsPassword starts false and is the value that ShowPassword_Tapped flips; a binding on it
        /// sees every toggle.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create("IsPassword", typeof(bool), typeof(CyrodorEntry), false);

        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create("Keyboard", typeof(Keyboard), typeof(CyrodorEntry), Keyboard.Default);

        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create("ReturnType", typeof(ReturnType), typeof(CyrodorEntry), ReturnType.Default);
        /// <summary>
        /// Each colour has a fixed default, so a page that sets no colours still renders; validated
        /// and warning text use their own defaults, separate from TextColor.
        /// </summary>
        public static readonly BindableProperty AccentColorProperty = BindableProperty.Create("AccentColor", typeof(Xamarin.Forms.Color), typeof(CyrodorEntry), Color.GreyText);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Xamarin.Forms.Color), typeof(CyrodorEntry), Xamarin.Forms.Color.Black);
        public static readonly BindableProperty ValidatedTextColorProperty = BindableProperty.Create("ValidatedTextColor", typeof(Xamarin.Forms.Color), typeof(CyrodorEntry), Xamarin.Forms.Color.FromHex("#61D07F"));
        public static readonly BindableProperty WarningTextColorProperty = BindableProperty.Create("WarningTextColor", typeof(Xamarin.Forms.Color), typeof(CyrodorEntry), Xamarin.Forms.Color.FromHex("#AD271A"));
        /// <summary>
        /// Declared as float, so a value set from code must be a float such as the 30.0f default
        /// rather than a double.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(float), typeof(CyrodorEntry), 30.0f);


        /// <summary>
        /// None of the command properties has a default, so each stays null until bound, and the
        /// forwarding handlers below then do nothing.
        /// </summary>
        public static readonly BindableProperty TextChangedProperty = BindableProperty.Create("TextChanged", typeof(ICommand), typeof(CyrodorEntry));

        public static readonly BindableProperty OnEntryUnfocusedProperty =
            BindableProperty.Create("OnEntryUnfocused", typeof(ICommand), typeof(CyrodorEntry));

        public static readonly BindableProperty OnEntryFocusedProperty =
            BindableProperty.Create("OnEntryFocused", typeof(ICommand), typeof(CyrodorEntry));

        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create("ReturnCommand", typeof(ICommand), typeof(CyrodorEntry));
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create("IconSource", typeof(string), typeof(CyrodorEntry));
        public static readonly BindableProperty ValidatedIconSourceProperty = BindableProperty.Create("ValidatedIconSource", typeof(string), typeof(CyrodorEntry));

        public static readonly BindableProperty IsShowPasswordProperty =
            BindableProperty.Create("IsShowPassword", typeof(bool), typeof(CyrodorEntry), false);

        public static readonly BindableProperty IsSelectAllOnFocusProperty =
            BindableProperty.Create("IsSelectAllOnFocus", typeof(bool), typeof(CyrodorEntry), false);

        public static readonly BindableProperty IsValidatedProperty =
            BindableProperty.Create("IsValidated", typeof(bool), typeof(CyrodorEntry), false, propertyChanged: ((bindable, oldValue, newValue) =>
            {
            }));

        public static readonly BindableProperty IsShowWarningProperty =
            BindableProperty.Create("IsShowWarning", typeof(bool), typeof(CyrodorEntry), false, propertyChanged: ((bindable, oldValue, newValue) =>
            {
            }));

        public static readonly BindableProperty WarningIconSourceProperty =
            BindableProperty.Create("WarningIconSource", typeof(string), typeof(CyrodorEntry));

        /// <summary>
        /// ValidateIconSource is the only image source with a non-null default ("tick.png"); the
        /// icon, validated-icon and warning-icon sources start as null.
        /// </summary>
        public static readonly BindableProperty ValidateIconSourceProperty =
            BindableProperty.Create("ValidateIconSource", typeof(string), typeof(CyrodorEntry), "tick.png");

        public static readonly BindableProperty IsReadOnlyProperty =
            BindableProperty.Create("IsReadOnly", typeof(bool), typeof(CyrodorEntry), false);

        public static readonly BindableProperty EntryClickCommandProperty =
            BindableProperty.Create("EntryClickCommand", typeof(ICommand), typeof(CyrodorEntry));

        #endregion

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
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

        public ICommand TextChanged
        {
            get => (ICommand)GetValue(TextChangedProperty);
            set => SetValue(TextChangedProperty, value);
        }

        /// <summary>
        /// The parameter is the inner control that raised the event, not this CyrodorEntry.
        /// Nothing runs when no command is bound, and CanExecute is not consulted.
        /// </summary>
        private void Entry_TextChanged(object sender, EventArgs eventArgs)
        {
            TextChanged?.Execute(sender);
        }

        public ICommand OnEntryUnfocused
        {
            get => (ICommand)GetValue(OnEntryUnfocusedProperty);
            set => SetValue(OnEntryUnfocusedProperty, value);
        }

        private void Entry_Unfocused(object sender, EventArgs eventArgs)
        {
            // Gets the same parameter as the text-change handler: the inner control that lost
            // focus, not this view, and CanExecute is not checked.
            OnEntryUnfocused?.Execute(sender);
        }

        public ICommand OnEntryFocused
        {
            get => (ICommand)GetValue(OnEntryFocusedProperty);
            set => SetValue(OnEntryFocusedProperty, value);
        }

        private void Entry_Focused(object sender, EventArgs eventArgs)
        {
            // Like the unfocus handler, a null command makes this a no-op and the sender is passed
            // through unchanged.
            OnEntryFocused?.Execute(sender);
        }

        private void ShowPassword_Tapped(object sender, EventArgs e)
        {
            // The flip and the image swap run in one action on the main thread, so the image is
            // chosen from the value after the flip: true becomes false and shows
            // "hide_pass_green.png", and false becomes true and shows "show_pass_green.png".
            AccessHelper.RunOnMainThread(() =>
            {
                IsPassword = !IsPassword;
                // Goes through the settable ShowPasswordImageView property, so if a caller has put
                // another button there, that button's image changes and the one from the markup
                // keeps its old image.
                ShowPasswordImageView.Source = ImageSource.FromFile(IsPassword
                    ? "show_pass_green.png"
                    : "hide_pass_green.png");
            }, null);
        }

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        public ICommand ReturnCommand
        {
            get => (ICommand)GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        public Xamarin.Forms.Color AccentColor
        {
            get => (Xamarin.Forms.Color)GetValue(AccentColorProperty);
            set => SetValue(AccentColorProperty, value);
        }

        public Xamarin.Forms.Color TextColor
        {
            get => (Xamarin.Forms.Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Xamarin.Forms.Color ValidatedTextColor
        {
            get => (Xamarin.Forms.Color)GetValue(ValidatedTextColorProperty);
            set => SetValue(ValidatedTextColorProperty, value);
        }

        public Xamarin.Forms.Color WarningTextColor
        {
            get => (Xamarin.Forms.Color)GetValue(WarningTextColorProperty);
            set => SetValue(WarningTextColorProperty, value);
        }

        public float CornerRadius
        {
            get => (float)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public string IconSource
        {
            get => (string)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public string ValidatedIconSource
        {
            get => (string)GetValue(ValidatedIconSourceProperty);
            set => SetValue(ValidatedIconSourceProperty, value);
        }

        /// <summary>
        /// IsShowPassword is a separate value: the toggle handler changes IsPassword and leaves
        /// this property as it is.
        /// </summary>
        public bool IsShowPassword
        {
            get => (bool)GetValue(IsShowPasswordProperty);
            set => SetValue(IsShowPasswordProperty, value);
        }

        public bool IsSelectAllOnFocus
        {
            get => (bool)GetValue(IsSelectAllOnFocusProperty);
            set => SetValue(IsSelectAllOnFocusProperty, value);
        }

        public bool IsValidated
        {
            get => (bool)GetValue(IsValidatedProperty);
            set => SetValue(IsValidatedProperty, value);
        }

        public bool IsShowWarning
        {
            get => (bool)GetValue(IsShowWarningProperty);
            set => SetValue(IsShowWarningProperty, value);
        }

        public string WarningIconSource
        {
            get => (string)GetValue(WarningIconSourceProperty);
            set => SetValue(WarningIconSourceProperty, value);
        }

        public string ValidateIconSource
        {
            get => (string)GetValue(ValidateIconSourceProperty);
            set => SetValue(ValidateIconSourceProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public ICommand EntryClickCommand
        {
            get => (ICommand)GetValue(EntryClickCommandProperty);
            set => SetValue(EntryClickCommandProperty, value);
        }

        /// <summary>
        /// BottomLineView, LeftImageView and RightImageView are get-only and are set once in the
        /// constructor from elements in the markup. Callers can style those elements but cannot
        /// replace them.
        /// </summary>
        public View BottomLineView { get; }

        public Image LeftImageView { get; }
        public ImageButton RightImageView { get; }

        /// <summary>
        /// Unlike the other exposed views this one has a setter, and the password toggle reads it
        /// each time it runs.
        /// </summary>
        public ImageButton ShowPasswordImageView { get; set; }

        public CyrodorEntry()
        {
            // The named elements are only filled in by this call, so the assignments below would
            // copy nulls if they ran before it.
            InitializeComponent();

            RightImageView = EntryRightButton;
            LeftImageView = Icon;
            BottomLineView = EntryBottomLine;
            ShowPasswordImageView = ShowPasswordButton;

            // The lambda passes this view as the parameter, unlike the focus and text handlers,
            // which pass the inner control. It reads EntryClickCommand at click time, so a command
            // bound after construction is still used, and an unbound one makes the click a no-op.
            EntryRightButton.Clicked += (sender, args) => { EntryClickCommand?.Execute(this); };
        }

        /// <summary>
        /// The body is empty, so a call does no work in this class.
        /// </summary>
        public static void Init() { }
    }
}
