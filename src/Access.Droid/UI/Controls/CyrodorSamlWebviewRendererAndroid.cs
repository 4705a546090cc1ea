/*
 * Hosts a SAML sign-in page in an Android WebView and passes data sent by the page's JavaScript
 * back to the shared CyrodorSamlWebview element. When an element is attached, it enables
 * JavaScript, sets a fixed user agent, hooks touch handling and exposes a bridge object whose two
 * callbacks forward to the element's samlAction and oAuthlAction delegates. While the view is
 * attached to a window, the activity's keyboard mode is switched to resize, and it is set back to
 * pan on detach.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using com.cyrodor.Access.Droid.Services;
using com.cyrodor.Access.Droid.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Xamarin.Forms.Platform.Android;
using XWebView = Xamarin.Forms.WebView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(CyrodorSamlWebview), typeof(CyrodorSamlWebviewRendererAndroid))]
namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class CyrodorSamlWebviewRendererAndroid : WebViewRenderer
    {
        private CyrodorSamlWebview cyrodorSamlWebview;

        public CyrodorSamlWebviewRendererAndroid(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<XWebView> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
                return;

            // JavaScript must be on for the page's script to reach the bridge registered below.
            Control.Settings.JavaScriptEnabled = true;
            Control.Settings.UserAgentString = "MyCustomUserAgent";

            if (e.OldElement != null)
            {
                Control.Touch -= Control_Touch;
                // The field is cleared only when it still refers to the element being replaced.
                if (cyrodorSamlWebview.Equals(e.OldElement))
                {
                    cyrodorSamlWebview = null;
                }
            }

            if (e.NewElement != null)
            {
                Control.Touch += Control_Touch;
                cyrodorSamlWebview = (CyrodorSamlWebview)e.NewElement;

                // Register the JavaScript interface
                var javaScriptInterface = new JavaScriptInterface(samlAction, oAuthAction);
                // Page script reaches the bridge under the name CSharp. The callbacks read the
                // current element on each call, so they follow element swaps and do nothing once
                // the field is cleared.
                Control.AddJavascriptInterface(javaScriptInterface, "CSharp");
                Control.SetWebViewClient(new CyrodorSamlWebViewClient());
            }
        }
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (Control != null)
            {
                // AdjustResize shrinks the window when the soft keyboard opens, so the page's form
                // fields can stay visible above it.
                Control.Context.GetActivity().Window.SetSoftInputMode(SoftInput.AdjustResize);
            }
        }

        protected override void OnDetachedFromWindow()
        {
            if (Control != null)
            {
                Control.Context.GetActivity().Window.SetSoftInputMode(SoftInput.AdjustPan);
            }
            base.OnDetachedFromWindow();
        }
        private void samlAction(string data)
        {
            cyrodorSamlWebview?.samlAction?.Invoke(data);
        }
        private void oAuthAction(string data)
        {
            cyrodorSamlWebview?.oAuthlAction?.Invoke(data);
        }

        private void Control_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    // On press, the parent is told not to take over the gesture, so an enclosing
                    // scroll view cannot steal scrolls inside the page; on release, the parent may
                    // intercept again.
                    Control.Parent.RequestDisallowInterceptTouchEvent(true);
                    break;

                case MotionEventActions.Up:
                    Control.Parent.RequestDisallowInterceptTouchEvent(false);
                    break;
            }
            // The event is handed on to the WebView itself, because handling Touch otherwise keeps
            // it from the view's own touch processing.
            Control.OnTouchEvent(e.Event);
        }
    }
}
