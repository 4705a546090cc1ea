/*
 * Code-behind for a content view that exposes image source, title and description strings as
 * bindable properties for its XAML to show. Each value lives in the bindable property system
 * through GetValue and SetValue. Each starts as null and is registered TwoWay, so a binding on it
 * pushes changes back to its source by default.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.AccountPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityInfoView : ContentView
    {
        /// <summary>
        /// A binding writes through SetValue directly rather than through the wrapper property
        /// below, so logic added to a wrapper setter would not run for bound values.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty =
        BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(ActivityInfoView), null, BindingMode.TwoWay);

        public string ImageSource
        {
            get => (string)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(ActivityInfoView), null, BindingMode.TwoWay);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty DescriptionProperty =
        BindableProperty.Create(nameof(Description), typeof(string), typeof(ActivityInfoView), null, BindingMode.TwoWay);

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set
            {
                SetValue(DescriptionProperty, value);
            }
        }

        public ActivityInfoView()
        {
            InitializeComponent();
        }
    }
}
