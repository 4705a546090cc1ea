/*
 * Supplies a configurable header whose left and right content, background colour and title are
 * bindable properties read by its XAML. The class itself only loads that XAML.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{/// <summary>
 /// Sensor header
 /// </summary>
    public partial class HeaderSensorConfig : ContentView
    {public static readonly BindableProperty LeftLayoutViewProperty =
            BindableProperty.Create(nameof(LeftLayoutView), typeof(View),
                typeof(HeaderSensorConfig), default(View), BindingMode.TwoWay);

        /// <summary>
        /// Any View can be placed here. The default is null, so the slot stays empty until one is
        /// set.
        /// </summary>
        public View LeftLayoutView
        {
            get => (View)GetValue(LeftLayoutViewProperty);     set => SetValue(LeftLayoutViewProperty, value);
        }public static readonly BindableProperty RightLayoutViewProperty =
            BindableProperty.Create(nameof(RightLayoutView), typeof(View),
                typeof(HeaderSensorConfig), default(View), BindingMode.TwoWay);

        public View RightLayoutView
        {
            get => (View)GetValue(RightLayoutViewProperty);     set => SetValue(RightLayoutViewProperty, value);
        }public static readonly BindableProperty CustomBackgroundColorProperty =
            BindableProperty.Create(nameof(CustomBackgroundColor), typeof(Color),
                typeof(HeaderSensorConfig), Color.Transparent, BindingMode.TwoWay);

        /// <summary>
        /// Starts as Color.Transparent, so the header shows whatever lies behind it until a colour
        /// is bound.
        /// </summary>
        public Color CustomBackgroundColor
        {
            get => (Color)GetValue(CustomBackgroundColorProperty);     set => SetValue(CustomBackgroundColorProperty, value);
        }public static readonly BindableProperty TitleContentProperty =
            BindableProperty.Create(nameof(TitleContent), typeof(string),
                typeof(HeaderSensorConfig), default(string), BindingMode.TwoWay);

        /// <summary>
        /// The default is null. Like the other properties it binds two-way, so a value set here can
        /// also flow back to its binding source.
        /// </summary>
        public string TitleContent
        {
            get => (string)GetValue(TitleContentProperty);     set => SetValue(TitleContentProperty, value);
        }/// <summary>
         /// Default constructor
         /// </summary>
        public HeaderSensorConfig()
        {
            InitializeComponent();
        }
    }
}
