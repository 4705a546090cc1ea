/*
 * Header view laid out by its XAML. These bindable properties feed it a left view, a right view, a
 * background color and a title string, all bound one-way from the parent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public partial class HeaderWithRighIcon : ContentView
    {

        /// <summary>
        /// Holds the view for the left slot. Like the right slot it accepts any View and defaults
        /// to null.
        /// </summary>
        public static readonly BindableProperty LeftLayoutViewProperty =
       BindableProperty.Create(nameof(LeftLayoutView), typeof(View), typeof(HeaderWithRighIcon), null, BindingMode.OneWay);
        public View LeftLayoutView
        {
            get => (View)GetValue(LeftLayoutViewProperty);
            set => SetValue(LeftLayoutViewProperty, value);
        }

        public static readonly BindableProperty RightLayoutViewProperty =
      BindableProperty.Create(nameof(RightLayoutView), typeof(View), typeof(HeaderWithRighIcon), null, BindingMode.OneWay);
        public View RightLayoutView
        {
            get => (View)GetValue(RightLayoutViewProperty);
            set => SetValue(RightLayoutViewProperty, value);
        }


        /// <summary>
        /// Defaults to transparent, so no color is applied unless the parent sets one.
        /// </summary>
        public static readonly BindableProperty CustomBackgroundColorProperty =
    BindableProperty.Create(nameof(CustomBackgroundColor), typeof(Color), typeof(HeaderWithRighIcon), Color.Transparent, BindingMode.OneWay);
        public Color CustomBackgroundColor
        {
            get => (Color)GetValue(CustomBackgroundColorProperty);
            set => SetValue(CustomBackgroundColorProperty, value);
        }

        /// <summary>
        /// Title text for the header; it defaults to null when no title is bound.
        /// </summary>
        public static readonly BindableProperty TitleContentProperty =
       BindableProperty.Create(nameof(TitleContent), typeof(string), typeof(HeaderWithRighIcon), null, BindingMode.OneWay);
        public string TitleContent
        {
            get => (string)GetValue(TitleContentProperty);
            set => SetValue(TitleContentProperty, value);
        }

        public HeaderWithRighIcon()
        {
            InitializeComponent();
        }
    }
}
