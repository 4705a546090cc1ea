/*
 * Replaces the renderer for every Xamarin.Forms WebView so the web content keeps touch gestures
 * that an enclosing scroll view would otherwise take. The touch handler is added when an element
 * attaches and removed when that element is replaced.
 */
using Android.Content;
using Android.Views;
using com.cyrodor.Access.Droid.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(WebView), typeof(ScrollableWebViewRendererAndroid))]
namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class ScrollableWebViewRendererAndroid : WebViewRenderer
    {
        public ScrollableWebViewRendererAndroid(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
                Control.Touch -= Control_Touch;

            if (e.NewElement != null)
                Control.Touch += Control_Touch;
        }

        private void Control_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    // Pressing tells the parent not to intercept, and lifting lets it intercept
                    // again.
                    Control.Parent.RequestDisallowInterceptTouchEvent(true);
                    break;

                case MotionEventActions.Up:
                    Control.Parent.RequestDisallowInterceptTouchEvent(false);
                    break;
            }
            // The event is passed to the WebView itself so it still scrolls and responds to taps.
            Control.OnTouchEvent(e.Event);
        }
    }
}
