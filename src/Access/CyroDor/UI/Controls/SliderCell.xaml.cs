/*
 * A reusable Xamarin.Forms view that exposes a title's text, font and visibility, a slider's value
 * and range, and the absolute-layout placement of both as bindable properties. Each property pairs
 * a static BindableProperty with a CLR wrapper that only calls GetValue or SetValue, so values
 * live in the bindable-object store. Default placement is computed once, as the static fields
 * initialize, from the device idiom: phones give the title 70% and the slider 30% of the width,
 * tablets 80% and 20%. The constructor only loads the compiled XAML.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SliderCell : ContentView
    {
        /// <summary>
        /// Text starts as null and binds two-way by default, so a binding with no explicit mode
        /// writes changes made on this view back to its source.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: "Text",
            returnType: typeof(string),
            declaringType: typeof(SliderCell),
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
            declaringType: typeof(SliderCell),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);
        public FontAttributes TitleFontAttributes
        {
            get { return (FontAttributes)GetValue(TitleFontAttributesProperty); }
            set { SetValue(TitleFontAttributesProperty, value); }
        }


        /// <summary>
        /// Visible starts as true, so a cell with no binding counts as shown; being one-way by
        /// default, the source drives it and changes made here do not flow back.
        /// </summary>
        public static readonly BindableProperty VisibleProperty = BindableProperty.Create(
            propertyName: "Visible",
            returnType: typeof(bool),
            declaringType: typeof(SliderCell),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay);
        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        /// <summary>
        /// SliderValue is one-way by default, from the source into the view, and starts at 0, while
        /// SliderMinValue and SliderMaxValue start at 0 and 1.0, giving a unit range until they are
        /// bound.
        /// </summary>
        public static readonly BindableProperty SliderValueProperty =
            BindableProperty.Create(
                propertyName: "SliderValue",
                returnType: typeof(double),
                declaringType: typeof(SliderCell),
                defaultValue: default(double),
                defaultBindingMode: BindingMode.OneWay);
        public double SliderValue
        {
            get { return (double)GetValue(SliderValueProperty); }
            set { SetValue(SliderValueProperty, value); }
        }
        public static readonly BindableProperty SliderMinValueProperty =
            BindableProperty.Create(
                propertyName: "SliderMinValue",
                returnType: typeof(double),
                declaringType: typeof(SliderCell),
                defaultValue: default(double),
                defaultBindingMode: BindingMode.TwoWay);
        public double SliderMinValue
        {
            get { return (double)GetValue(SliderMinValueProperty); }
            set { SetValue(SliderMinValueProperty, value); }
        }
        public static readonly BindableProperty SliderMaxValueProperty =
            BindableProperty.Create(
                propertyName: "SliderMaxValue",
                returnType: typeof(double),
                declaringType: typeof(SliderCell),
                defaultValue: 1.0,
                defaultBindingMode: BindingMode.TwoWay);
        public double SliderMaxValue
        {
            get { return (double)GetValue(SliderMaxValueProperty); }
            set { SetValue(SliderMaxValueProperty, value); }
        }

        /// <summary>
        /// With AbsoluteLayoutFlags.All, every component of the matching bounds is read as a
        /// proportion of the parent rather than as device units.
        /// </summary>
        public static readonly BindableProperty TitleLayoutFlagsProperty = BindableProperty.Create(propertyName: "TitleLayoutFlags", returnType: typeof(AbsoluteLayoutFlags), declaringType: typeof(SliderCell), defaultValue: AbsoluteLayoutFlags.All, defaultBindingMode: BindingMode.OneWay);
        public AbsoluteLayoutFlags TitleLayoutFlags
        {
            get { return (AbsoluteLayoutFlags)GetValue(TitleLayoutFlagsProperty); }
            set { SetValue(TitleLayoutFlagsProperty, value); }
        }

        /// <summary>
        /// The default comes from a static method called during static initialization, so
        /// Device.Idiom is read once, when the type is first used.
        /// </summary>
        public static readonly BindableProperty TitleLayoutBoundsProperty = BindableProperty.Create(propertyName: "TitleLayoutBounds", returnType: typeof(Rectangle), declaringType: typeof(SliderCell), defaultValue: getDefaultTitleBounds(), defaultBindingMode: BindingMode.OneWay);
        public Rectangle TitleLayoutBounds
        {
            get { return (Rectangle)GetValue(TitleLayoutBoundsProperty); }
            set { SetValue(TitleLayoutBoundsProperty, value); }
        }

        /// <summary>
        /// The registered name is "SliderLayoutFlag", matching the CLR property rather than the
        /// field, so lookups by name must use that string.
        /// </summary>
        public static readonly BindableProperty SliderLayoutFlagsProperty = BindableProperty.Create(propertyName: "SliderLayoutFlag", returnType: typeof(AbsoluteLayoutFlags), declaringType: typeof(SliderCell), defaultValue: AbsoluteLayoutFlags.All, defaultBindingMode: BindingMode.OneWay);
        public AbsoluteLayoutFlags SliderLayoutFlag
        {
            get { return (AbsoluteLayoutFlags)GetValue(SliderLayoutFlagsProperty); }
            set { SetValue(SliderLayoutFlagsProperty, value); }
        }

        public static readonly BindableProperty SliderLayoutBoundsProperty = BindableProperty.Create(propertyName: "SliderLayoutBounds", returnType: typeof(Rectangle), declaringType: typeof(SliderCell), defaultValue: getDefaultSliderBounds(), defaultBindingMode: BindingMode.OneWay);
        public Rectangle SliderLayoutBounds
        {
            get { return (Rectangle)GetValue(SliderLayoutBoundsProperty); }
            set { SetValue(SliderLayoutBoundsProperty, value); }
        }

        /// <summary>
        /// On a phone, (0, 0, 0.7, 1) puts the title at the left edge, 70% wide and full height; a
        /// tablet gets 0.8, and each width pairs with the slider's so the row totals 1.
        /// </summary>
        static Rectangle getDefaultTitleBounds()
        {
            if (Device.Idiom != TargetIdiom.Tablet) return new Rectangle(0.0, 0.0, 0.7, 1);
            else return new Rectangle(0.0, 0.0, 0.8, 1);
        }

        /// <summary>
        /// A proportional X of 1.0 right-aligns the slider, whose width is the share the title
        /// leaves: 1 - 0.7 = 0.3 on phones, 1 - 0.8 = 0.2 on tablets.
        /// </summary>
        static Rectangle getDefaultSliderBounds()
        {
            if (Device.Idiom != TargetIdiom.Tablet) return new Rectangle(1.0, 0.0, 0.3, 1);
            else return new Rectangle(1.0, 0.0, 0.2, 1);
        }

        /// <summary>
        /// InitializeComponent builds the child views from the compiled XAML and must run before
        /// any of them are used.
        /// </summary>
        public SliderCell()
        {
            InitializeComponent();
        }
    }
}
