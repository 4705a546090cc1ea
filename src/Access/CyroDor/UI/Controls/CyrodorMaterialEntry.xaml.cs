/*
 * Provides an entry control built on ContentView whose settings are exposed as bindable
 * properties, each a static BindableProperty with a typed wrapper that reads and writes it through
 * GetValue and SetValue. The constructor loads the XAML layout through InitializeComponent, which
 * assigns EntryField. Only IsPassword pushes its value into EntryField, through a change callback.
 * The text-change handler forwards to the bound TextChanged command. All other properties are only
 * stored, and this class copies none of them anywhere.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class CyrodorMaterialEntry : ContentView
    {

        /// <summary>
        /// Text defaults to OneWay, so a binding declared without a mode flows from the source into
        /// this property only; it has no change callback.
        /// </summary>
        public static readonly BindableProperty TextProperty =
         BindableProperty.Create(propertyName: "Text",
            returnType: typeof(string),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty PlaceholderProperty =
         BindableProperty.Create(propertyName: "Placeholder",
            returnType: typeof(string),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);


        /// <summary>
        /// Defaults to false and TwoWay. The callback runs only when the value actually changes, so
        /// it fires on a switch to true and again on a later switch back to false. It writes the
        /// new value straight into EntryField, which exists only after InitializeComponent has run.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty =
         BindableProperty.Create(propertyName: "IsPassword",
            returnType: typeof(bool),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldVal, newVal) =>
            {
                var entry = (CyrodorMaterialEntry)bindable;
                entry.EntryField.IsPassword = (bool)newVal;
            });

        /// <summary>
        /// Unlike IsPassword, Keyboard, ReturnType and the colour and radius properties below have
        /// no change callback: setting them stores the value, and nothing in this class forwards it
        /// to EntryField.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty =
         BindableProperty.Create(propertyName: "Keyboard",
            returnType: typeof(Keyboard),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: Keyboard.Default,
            defaultBindingMode: BindingMode.TwoWay);


        public static readonly BindableProperty ReturnTypeProperty =
         BindableProperty.Create(propertyName: "ReturnType",
            returnType: typeof(ReturnType),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: ReturnType.Default,
            defaultBindingMode: BindingMode.TwoWay);



        public static readonly BindableProperty AccentColorProperty =
        BindableProperty.Create(propertyName: "AccentColor",
            returnType: typeof(Xamarin.Forms.Color),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: Color.BlueText,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(propertyName: "TextColor",
            returnType: typeof(Xamarin.Forms.Color),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: Color.GreyText,
            defaultBindingMode: BindingMode.TwoWay);


        public static readonly BindableProperty CornerRadiusProperty =
        BindableProperty.Create(propertyName: "CornerRadius",
            returnType: typeof(float),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: 30f,
            defaultBindingMode: BindingMode.TwoWay);


        /// <summary>
        /// Holds a command rather than an event, and Entry_TextChanged calls it on every text
        /// change. It is null by default, so no one is notified until a command is bound.
        /// </summary>
        public static readonly BindableProperty TextChangedProperty =
         BindableProperty.Create(propertyName: "TextChanged",
            returnType: typeof(ICommand),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// ReturnCommand is only stored here; no handler in this class calls it.
        /// </summary>
        public static readonly BindableProperty ReturnCommandProperty =
         BindableProperty.Create(propertyName: "ReturnCommand",
            returnType: typeof(ICommand),
            declaringType: typeof(CyrodorMaterialEntry),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public static void Init() { }

        public ReturnType ReturnType
        {
            set => SetValue(ReturnTypeProperty, value);
            get => (ReturnType)GetValue(ReturnTypeProperty);
        }

        public Xamarin.Forms.Color AccentColor
        {
            set => SetValue(AccentColorProperty, value);
            get => (Xamarin.Forms.Color)GetValue(AccentColorProperty);
        }

        public Xamarin.Forms.Color TextColor
        {
            set => SetValue(TextColorProperty, value);
            get => (Xamarin.Forms.Color)GetValue(TextColorProperty);
        }

        public float CornerRadius
        {
            set => SetValue(CornerRadiusProperty, value);
            get => (float)GetValue(CornerRadiusProperty);
        }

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
        /// Executes the bound TextChanged command with the sender as its parameter. The
        /// null-conditional call makes an unbound command a no-op, and CanExecute is not checked
        /// before Execute.
        /// </summary>
        private void Entry_TextChanged(object sender, EventArgs eventArgs)
        {
            TextChanged?.Execute(sender);
        }

        public ICommand ReturnCommand
        {
            get => (ICommand)GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        /// <summary>
        /// InitializeComponent builds the XAML tree and assigns EntryField, and the IsPassword
        /// callback relies on it having run.
        /// </summary>
        public CyrodorMaterialEntry()
        {
            InitializeComponent();
        }
    }
}
