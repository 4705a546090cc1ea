/*
 * Combines a country-code selector with a phone number field, txtPhone. Tapping the code pushes
 * ListPhoneExtPage and awaits its Result. It pops the page only when a PhoneExt comes back, then
 * assigns PhoneCode. OnPropertyChanged reacts to that assignment by deriving CodeImage and
 * CodeText from the selected entry. It also mirrors IsEnabled onto txtPhone. Text changes reach
 * callers through PhoneTextChangedCommand, which forwards to TextChangedCommand.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [DesignTimeVisible(true)]
    public partial class PhoneEntry : ContentView
    {
        /// <summary>
        /// Has no explicit default, so Text starts as null until bound or typed into.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                propertyName: nameof(Text),
                returnType: typeof(string),
                declaringType: typeof(PhoneEntry),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: null);

        /// <summary>
        /// Shows "+1" until a PhoneCode is chosen; OnPropertyChanged then overwrites it with "+"
        /// and the selected key.
        /// </summary>
        public static readonly BindableProperty CodeTextProperty =
            BindableProperty.Create(
                propertyName: nameof(CodeText),
                returnType: typeof(string),
                declaringType: typeof(PhoneEntry),
                defaultValue: "+1",
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The default ImageSource is created once with this static field and used as the starting
        /// CodeImage for every PhoneEntry instance.
        /// </summary>
        public static readonly BindableProperty CodeImageProperty =
            BindableProperty.Create(
                propertyName: nameof(CodeImage),
                returnType: typeof(ImageSource),
                declaringType: typeof(PhoneEntry),
                defaultValue: ImageSource.FromFile("US.png"),
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Setting this to a non-null PhoneExt updates CodeImage and CodeText through
        /// OnPropertyChanged; setting it to null leaves both unchanged.
        /// </summary>
        public static readonly BindableProperty PhoneCodeProperty =
            BindableProperty.Create(
                propertyName: nameof(PhoneCode),
                returnType: typeof(com.cyrodor.Access.UI.Pages.PhoneExt),
                declaringType: typeof(PhoneEntry),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: null);

        /// <summary>
        /// The command and parameter properties bind OneWay, since the control only reads them.
        /// </summary>
        public static readonly BindableProperty TextChangedCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(TextChangedCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(PhoneEntry),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty TextChangedCommandParameterProperty =
            BindableProperty.Create(
                propertyName: nameof(TextChangedCommandParameter),
                returnType: typeof(object),
                declaringType: typeof(PhoneEntry),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ReturnCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(ReturnCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(PhoneEntry),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ReturnCommandParameterProperty =
            BindableProperty.Create(
                propertyName: nameof(ReturnCommandParameter),
                returnType: typeof(object),
                declaringType: typeof(PhoneEntry),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ReturnTypeTextProperty =
            BindableProperty.Create(
                propertyName: nameof(ReturnTypeText),
                returnType: typeof(ReturnType),
                declaringType: typeof(PhoneEntry),
                defaultBindingMode: BindingMode.OneWay);

        public PhoneEntry()
        {
            InitializeComponent();
        }

        public ReturnType ReturnTypeText
        {
            get { return (ReturnType)GetValue(ReturnTypeTextProperty); }
            set { SetValue(ReturnTypeTextProperty, value); }
        }

        public object ReturnCommandParameter
        {
            get { return GetValue(ReturnCommandParameterProperty); }
            set { SetValue(ReturnCommandParameterProperty, value); }
        }

        public ICommand ReturnCommand
        {
            get { return (ICommand)GetValue(ReturnCommandProperty); }
            set { SetValue(ReturnCommandProperty, value); }
        }

        public object TextChangedCommandParameter
        {
            get { return GetValue(TextChangedCommandParameterProperty); }
            set { SetValue(TextChangedCommandParameterProperty, value); }
        }

        public ICommand TextChangedCommand
        {
            get { return (ICommand)GetValue(TextChangedCommandProperty); }
            set { SetValue(TextChangedCommandProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string CodeText
        {
            get { return (string)GetValue(CodeTextProperty); }
            set { SetValue(CodeTextProperty, value); }
        }

        public ImageSource CodeImage
        {
            get { return (ImageSource)GetValue(CodeImageProperty); }
            set { SetValue(CodeImageProperty, value); }
        }

        public com.cyrodor.Access.UI.Pages.PhoneExt PhoneCode
        {
            get { return (com.cyrodor.Access.UI.Pages.PhoneExt)GetValue(PhoneCodeProperty); }
            set { SetValue(PhoneCodeProperty, value); }
        }

        /// <summary>
        /// Each read builds a new Command. That command ignores its own parameter and passes
        /// TextChangedCommandParameter, or this control when that is null. With no parameter bound,
        /// the handler receives the PhoneEntry itself.
        /// </summary>
        public ICommand PhoneTextChangedCommand => new Command((unused) =>
        {
            TextChangedCommand?.Execute(TextChangedCommandParameter ?? this);
        });

        /// <summary>
        /// Runs as an async void handler, so the selection completes after the tap event has
        /// already returned.
        /// </summary>
        private async void CountryCode_Tapped(System.Object sender, System.EventArgs eventArgs)
        {
            var phoneSelector = new com.cyrodor.Access.UI.Pages.ListPhoneExtPage(true, "US");
            await Navigation.PushAsync(phoneSelector);
            var item = await phoneSelector.Result;
            // When Result yields null, neither PopAsync nor the PhoneCode assignment runs.
            if (item != null)
            {
                await Navigation.PopAsync();
                // Assigned after the pop, so the code and flag shown update once the picker page
                // is gone.
                PhoneCode = item;
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The base call runs first so other listeners see the change before the inner field
            // and code display are adjusted.
            base.OnPropertyChanged(propertyName);

            if (propertyName == IsEnabledProperty.PropertyName)
            {
                // Forwards the container's enabled state to the inner phone field.
                txtPhone.IsEnabled = IsEnabled;
            }
            else if (propertyName == PhoneCodeProperty.PropertyName && PhoneCode != null)
            {
                // For a PhoneExt with Key 44, this yields CodeText "+44". Setting CodeImage and
                // CodeText re-enters this method with property names that match neither branch, so
                // no loop results.
                CodeImage = (ImageSource)PhoneCode.IconSource;
                CodeText = "+" + PhoneCode.Key;
            }
        }

        /// <summary>
        /// Moves focus to the inner phone field. The method is not an override, so a call through a
        /// VisualElement reference resolves to the base Focus instead.
        /// </summary>
        public void Focus()
        {
            txtPhone.Focus();
        }
    }
}
