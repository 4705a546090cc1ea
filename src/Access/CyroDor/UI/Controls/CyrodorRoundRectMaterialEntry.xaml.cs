/*
 * Builds a rounded-rectangle entry with a floating hint: HiddenLabel sits enlarged and vertically
 * centred over EntryField while the field is empty and unfocused, and moves back to EntryField's
 * position at normal scale on focus. Settings come through bindable properties, and the
 * constructor makes the control the BindingContext of EntryField. CenterTheHint works out the
 * centred position from the current sizes. It runs again on size allocation, on text change and on
 * unfocus, each time behind the same check that the field is empty and unfocused.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class CyrodorRoundRectMaterialEntry : ContentView
    {
        /// <summary>
        /// Scale of the hint while it is centred, also used to size it when working out the
        /// vertical offset; for example, a label 20 high counts as 26.
        /// </summary>
        private const double TEXT_AND_PLACE_HOLDER_RATIO = 1.3;

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(propertyName: "Text",
                returnType: typeof(string),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(propertyName: "Placeholder",
                returnType: typeof(string),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The callback fires only when the value changes and copies it into EntryField, which must
        /// already exist. IsPassword and Keyboard are the only properties here that code pushes
        /// into EntryField.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(propertyName: "IsPassword",
                returnType: typeof(bool),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
                {
                    var entry = (CyrodorRoundRectMaterialEntry)bindable;
                    entry.EntryField.IsPassword = (bool)newVal;
                });

        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(propertyName: "Keyboard",
                returnType: typeof(Keyboard),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: Keyboard.Default,
                defaultBindingMode: BindingMode.TwoWay,
                 propertyChanged: (bindable, oldVal, newVal) =>
                 {
                     var entry = (CyrodorRoundRectMaterialEntry)bindable;
                     entry.EntryField.Keyboard = (Keyboard)newVal;
                 }
                );


        /// <summary>
        /// ReturnType and the properties below are only stored; this class copies none of them into
        /// EntryField.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty =
            BindableProperty.Create(propertyName: "ReturnType",
                returnType: typeof(ReturnType),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: ReturnType.Default,
                defaultBindingMode: BindingMode.TwoWay);



        public static readonly BindableProperty AccentColorProperty =
            BindableProperty.Create(propertyName: "AccentColor",
                returnType: typeof(Xamarin.Forms.Color),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: Color.BlueText,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(propertyName: "TextColor",
                returnType: typeof(Xamarin.Forms.Color),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: Color.GreyText,
                defaultBindingMode: BindingMode.TwoWay);


        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(propertyName: "CornerRadius",
                returnType: typeof(float),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: 30f,
                defaultBindingMode: BindingMode.TwoWay);


        public static readonly BindableProperty TextChangedProperty =
            BindableProperty.Create(propertyName: "TextChanged",
                returnType: typeof(ICommand),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ReturnCommandProperty =
            BindableProperty.Create(propertyName: "ReturnCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(CyrodorRoundRectMaterialEntry),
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
        /// Forwards to the TextChanged command first. It then re-centres the hint when the text is
        /// empty and the field is not focused, for example when the text is cleared from code.
        /// While the field has focus, the hint stays up.
        /// </summary>
        private void Entry_TextChanged(object sender, EventArgs eventArgs)
        {
            TextChanged?.Execute(sender);
            if (EntryField != null && string.IsNullOrEmpty(EntryField.Text) && !EntryField.IsFocused)
            {
                CenterTheHint();
            }
        }

        /// <summary>
        /// Width and Height mean nothing until layout has run, so the hint is re-centred here with
        /// the allocated sizes whenever the field is empty and unfocused.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (EntryField != null && string.IsNullOrEmpty(EntryField.Text) && !EntryField.IsFocused)
            {
                CenterTheHint();
            }
        }

        public ICommand ReturnCommand
        {
            get => (ICommand)GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        /// <summary>
        /// async void, so callers cannot await it or catch its exceptions, and the animations keep
        /// running after the caller returns. It returns at once if either view is null.
        /// </summary>
        private async void CenterTheHint()
        {
            if (EntryField == null || HiddenLabel == null)
            {
                return;
            }

            // Horizontal shift of 0.15 of the label width. With the default centre anchor, scaling
            // by 1.3 widens the label by 0.3 of its width, 0.15 on each side, so this shift keeps
            // its left edge in place; a width of 100 gives 15.
            var hiddenLabelWidth = HiddenLabel.Width / 2 * 0.3;
            // Vertical offset that centres the scaled label in the entry: an entry height of 50
            // and a label height of 20 give (50 - 26) / 2 = 12.
            var hiddenLabelHeight = (EntryField.Height - (HiddenLabel.Height * TEXT_AND_PLACE_HOLDER_RATIO)) / 2;

            // Move and scale run together, each over 200 ms with SinIn easing. TranslateTo
            // animates to an absolute translation, so the targets add the label's layout X and Y
            // to the offsets, and repeated calls do not add up.
            await Task.WhenAll(
                HiddenLabel.TranslateTo(HiddenLabel.X + hiddenLabelWidth, HiddenLabel.Y + hiddenLabelHeight,
                    200,
                    Easing.SinIn),
                HiddenLabel.ScaleTo(TEXT_AND_PLACE_HOLDER_RATIO, 200, Easing.SinIn)
            );
        }

        public CyrodorRoundRectMaterialEntry()
        {
            InitializeComponent();

            // Makes this control the source for bindings on EntryField that name no source of
            // their own.
            EntryField.BindingContext = this;

            // Only when the field is empty does the hint go back to a translation of EntryField's
            // X and Y at normal scale; when there is text, the hint is left where it is.
            EntryField.Focused += async (s, a) =>
            {
                if (string.IsNullOrEmpty(EntryField.Text))
                {
                    await Task.WhenAll(
                        HiddenLabel.TranslateTo(EntryField.X, EntryField.Y, 200, Easing.SinIn),
                        HiddenLabel.ScaleTo(1, 200, Easing.SinIn)
                    );
                }
            };

            // Leaving an empty field puts the hint back in the centre; a field with text keeps the
            // hint up.
            EntryField.Unfocused += (s, a) =>
            {
                if (string.IsNullOrEmpty(EntryField.Text))
                {
                    CenterTheHint();
                }
            };
        }
    }
}
