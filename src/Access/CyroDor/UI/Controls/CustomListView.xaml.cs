/*
 * Content view that hosts a list view supplied by the caller and a flag for a no-data state. The
 * XAML loaded by InitializeComponent decides how the two are shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls {
    public partial class CustomListView : ContentView {
        public CustomListView() {
            InitializeComponent();
        }
        
        public static readonly BindableProperty ContentListViewProperty =
            BindableProperty.Create(nameof(ContentListView), typeof(View), typeof(CustomListView), null, BindingMode.OneWay);

       /// <summary>
       /// The default is given as null, so the flag reads false until it is set.
       /// </summary>
       public static readonly BindableProperty NoDataShownProperty =
            BindableProperty.Create("NoDataShown", typeof(bool), typeof(CustomListView), null, BindingMode.OneWay);

        // Content
        public View ContentListView {
            get => (View) GetValue( ContentListViewProperty );
            set => SetValue( ContentListViewProperty, value );
        }

        public bool NoDataShown {
            get => (bool)GetValue(NoDataShownProperty);
            set => SetValue(NoDataShownProperty, value);
        }

    }
}
