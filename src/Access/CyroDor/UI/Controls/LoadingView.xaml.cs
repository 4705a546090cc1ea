/*
 * A content view whose loading indicator is driven by the ShowLoading bindable property, with its
 * layout built by InitializeComponent. raiseHide is the coded path for turning it off.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class LoadingView : ContentView
    {
        public bool ShowLoading { get { return (bool)GetValue(ShowLoadingProperty); } set { SetValue(ShowLoadingProperty, value); } }
        /// <summary>
        /// ShowLoading starts false and binds two-way, so a bound source sees the hide.
        /// </summary>
        public static readonly BindableProperty ShowLoadingProperty = BindableProperty.Create(nameof(ShowLoading), typeof(bool), typeof(LoadingView), false, BindingMode.TwoWay);

        public LoadingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the indicator (on the main thread; WifiSection hides it before its toasts).
        /// </summary>
        public System.Threading.Tasks.Task raiseHide()
        {
            // The returned task completes only after ShowLoading has been set to false. Callers
            // can await it before showing further UI.
            return Device.InvokeOnMainThreadAsync(() => ShowLoading = false);
        }
    }
}
