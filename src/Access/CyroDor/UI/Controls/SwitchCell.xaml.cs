/*
 * A reusable Xamarin.Forms view for a labelled on/off row: bindable properties carry the label's
 * text, font and colour, a helper text and its visibility, a location-warning flag, the toggle's
 * state and enabled flag, and fixed absolute-layout bounds that give the label 80% and the toggle
 * 20% of the width. Each property wraps GetValue or SetValue on a static BindableProperty. When
 * the toggle changes, Switch_Toggled forwards the new state to ToggledCommand and then passes the
 * whole cell to CheckLocationCommand, so whatever binds these commands receives the result.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchCell : ContentView
    {

        /// <summary>
        /// Text starts as null and binds two-way by default, so a binding with no explicit mode
        /// also writes changes made here back to the source.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: "Text",
            returnType: typeof(string),
            declaringType: typeof(SwitchCell),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.TwoWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create(
            propertyName: "TitleFontAttributes",
            returnType: typeof(FontAttributes),
            declaringType: typeof(SwitchCell),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public FontAttributes TitleFontAttributes
        {
            get { return (FontAttributes)GetValue(TitleFontAttributesProperty); }
            set { SetValue(TitleFontAttributesProperty, value); }
        }

        /// <summary>
        /// Visible starts as true, so an unbound cell counts as shown; one-way by default, only the
        /// source drives it.
        /// </summary>
        public static readonly BindableProperty VisibleProperty = BindableProperty.Create(
            propertyName: "Visible",
            returnType: typeof(bool),
            declaringType: typeof(SwitchCell),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay);

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        /// <summary>
        /// Starts as false and binds two-way by default; because CheckLocationCommand receives the
        /// cell itself, that command can read this flag along with the other property values.
        /// </summary>
        public static readonly BindableProperty UseLocaltionControlProperty =
            BindableProperty.Create(
                propertyName: "UseLocaltionControl",
                returnType: typeof(bool),
                declaringType: typeof(SwitchCell),
                defaultValue: default(bool),
                defaultBindingMode: BindingMode.TwoWay);

        public bool UseLocaltionControl
        {
            get { return (bool)GetValue(UseLocaltionControlProperty); }
            set { SetValue(UseLocaltionControlProperty, value); }
        }

        /// <summary>
        /// Runs after every toggle, after ToggledCommand, with this SwitchCell as its parameter
        /// rather than a bool; when unbound (null) the call is skipped.
        /// </summary>
        public static readonly BindableProperty CheckLocationCommandProperty =
            BindableProperty.Create(
                propertyName: "CheckLocationCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(SwitchCell),
                defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.OneWay);

        public ICommand CheckLocationCommand
        {
            get { return (ICommand)GetValue(CheckLocationCommandProperty); }
            set { SetValue(CheckLocationCommandProperty, value); }
        }

        /// <summary>
        /// IsToggled starts as true and is one-way by default, so the source sets the state here;
        /// the state after a user toggle is passed on as ToggledCommand's parameter in
        /// Switch_Toggled.
        /// </summary>
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(
            propertyName: "IsToggled",
            returnType: typeof(bool),
            declaringType: typeof(SwitchCell),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay);

        public bool IsToggled
        {
            get { return (bool)GetValue(IsToggledProperty); }
            set { SetValue(IsToggledProperty, value); }
        }

        public static readonly BindableProperty TitleLayoutFlagsProperty = BindableProperty.Create(propertyName: "TitleLayoutFlags",
        returnType: typeof(AbsoluteLayoutFlags), declaringType: typeof(SwitchCell), defaultValue: AbsoluteLayoutFlags.All,
        defaultBindingMode: BindingMode.OneWay);

        public AbsoluteLayoutFlags TitleLayoutFlags
        {
            get { return (AbsoluteLayoutFlags)GetValue(TitleLayoutFlagsProperty); }
            set { SetValue(TitleLayoutFlagsProperty, value); }
        }

        /// <summary>
        /// Unlike SliderCell, these bounds do not depend on the device idiom: with proportional
        /// flags the label takes the left 80% at full height on every device.
        /// </summary>
        public static readonly BindableProperty TitleLayoutBoundsProperty = BindableProperty.Create(propertyName: "TitleLayoutBounds",
        returnType: typeof(Rectangle), declaringType: typeof(SwitchCell), defaultValue: new Rectangle(0.0, 0.0, 0.8, 1),
        defaultBindingMode: BindingMode.OneWay);

        public Rectangle TitleLayoutBounds
        {
            get { return (Rectangle)GetValue(TitleLayoutBoundsProperty); }
            set { SetValue(TitleLayoutBoundsProperty, value); }
        }

        public static readonly BindableProperty LabelColorProperty = BindableProperty.Create(
            propertyName: "LabelColor",
            returnType: typeof(Color),
            declaringType: typeof(SwitchCell),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public Color LabelColor
        {
            get { return (Color)GetValue(LabelColorProperty); }
            set { SetValue(LabelColorProperty, value); }
        }

        /// <summary>
        /// LocationWarningShow and IsHelperShow both start as false, so the warning and helper are
        /// hidden until a source sets them.
        /// </summary>
        public static readonly BindableProperty LocationWarningShowProperty =
            BindableProperty.Create(
                propertyName: "LocationWarningShow",
                returnType: typeof(bool),
                declaringType: typeof(SwitchCell),
                defaultValue: default(bool),
                defaultBindingMode: BindingMode.OneWay);

        public bool LocationWarningShow
        {
            get { return (bool)GetValue(LocationWarningShowProperty); }
            set { SetValue(LocationWarningShowProperty, value); }
        }

        public static readonly BindableProperty IsHelperShowProperty =
            BindableProperty.Create(
                propertyName: "IsHelperShow",
                returnType: typeof(bool),
                declaringType: typeof(SwitchCell),
                defaultValue: default(bool),
                defaultBindingMode: BindingMode.OneWay);

        public bool IsHelperShow
        {
            get { return (bool)GetValue(IsHelperShowProperty); }
            set { SetValue(IsHelperShowProperty, value); }
        }

        /// <summary>
        /// HelperText starts as null and binds two-way by default, like Text.
        /// </summary>
        public static readonly BindableProperty HelperTextProperty =
            BindableProperty.Create(
                propertyName: "HelperText",
                returnType: typeof(string),
                declaringType: typeof(SwitchCell),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.TwoWay);

        public string HelperText
        {
            get { return (string)GetValue(HelperTextProperty); }
            set { SetValue(HelperTextProperty, value); }
        }

        /// <summary>
        /// IsEnabledToggle starts as true, so the toggle accepts input unless a source turns it
        /// off; it binds two-way by default.
        /// </summary>
        public static readonly BindableProperty IsEnabledToggleProperty = BindableProperty.Create(
            propertyName: "IsEnabledToggle",
            returnType: typeof(bool),
            declaringType: typeof(SwitchCell),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay);

        public bool IsEnabledToggle
        {
            get { return (bool)GetValue(IsEnabledToggleProperty); }
            set { SetValue(IsEnabledToggleProperty, value); }
        }

        /// <summary>
        /// The registered name is "SwitchLayoutFlag", matching the CLR property rather than the
        /// field name, so lookups by name must use that string.
        /// </summary>
        public static readonly BindableProperty SwitchLayoutFlagsProperty = BindableProperty.Create(propertyName: "SwitchLayoutFlag",
        returnType: typeof(AbsoluteLayoutFlags), declaringType: typeof(SwitchCell), defaultValue: AbsoluteLayoutFlags.All,
        defaultBindingMode: BindingMode.OneWay);

        public AbsoluteLayoutFlags SwitchLayoutFlag
        {
            get { return (AbsoluteLayoutFlags)GetValue(SwitchLayoutFlagsProperty); }
            set { SetValue(SwitchLayoutFlagsProperty, value); }
        }

        /// <summary>
        /// A proportional X of 1.0 right-aligns the toggle at 20% width, the share left by the
        /// label's 0.8, so 0.8 + 0.2 fills the row.
        /// </summary>
        public static readonly BindableProperty SwitchLayoutBoundsProperty = BindableProperty.Create(propertyName: "SwitchLayoutBounds",
        returnType: typeof(Rectangle), declaringType: typeof(SwitchCell), defaultValue: new Rectangle(1.0, 0.0, 0.2, 1),
        defaultBindingMode: BindingMode.OneWay);

        public Rectangle SwitchLayoutBounds
        {
            get { return (Rectangle)GetValue(SwitchLayoutBoundsProperty); }
            set { SetValue(SwitchLayoutBoundsProperty, value); }
        }
     
        /// <summary>
        /// Receives the new toggle state as a bool from Switch_Toggled; when unbound (null) the
        /// call is skipped.
        /// </summary>
        public static readonly BindableProperty ToggledCommandProperty =
            BindableProperty.Create(
                propertyName: "ToggledCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(SwitchCell),
                defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.OneWay);

        public ICommand ToggledCommand
        {
            get { return (ICommand)GetValue(ToggledCommandProperty); }
            set { SetValue(ToggledCommandProperty, value); }
        }

        /// <summary>
        /// InitializeComponent builds the child views from the compiled XAML and must run before
        /// any of them are used.
        /// </summary>
        public SwitchCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles a Switch's Toggled event, where e.Value is the state after the change; for
        /// example, switching off calls ToggledCommand.Execute(false) and then
        /// CheckLocationCommand.Execute(this).
        /// </summary>
        private void Switch_Toggled(object sender, ToggledEventArgs e)
        {
            // The null-conditional call skips an unbound command; it runs first, so a source
            // updated by it already holds the new state when the second command runs.
            ToggledCommand?.Execute(e.Value);
            // Passing the cell rather than e.Value gives the command access to all of this cell's
            // bindable properties, not just the toggle state.
            CheckLocationCommand?.Execute(this);
        }
    }
}
