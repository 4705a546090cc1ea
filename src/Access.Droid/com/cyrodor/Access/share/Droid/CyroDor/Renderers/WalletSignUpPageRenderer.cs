/*
 * Keeps the auth view of a WalletSignUpPage above the bottom of the window's visible frame by
 * asking the page to scroll. UpdateCustomLayout is driven by a KeyboardCallback registered on the
 * activity's decor view while the renderer is attached. When no callback is held, it is driven by
 * each OnLayout pass instead, either because registering threw or because detach cleared the
 * field.
 */
using System;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using com.cyrodor.Access.UI.Pages;
using Android.Views;
using Cyteno.Core.Android;
using Xamarin.Forms;

namespace com.cyrodor.Access.share.Droid.CyroDor.Renderers
{
    public class WalletSignUpPageRenderer : PageRenderer
    {
        KeyboardCallback keyboardCallback;
        public WalletSignUpPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnAttachedToWindow()
        {
            try
            {
                keyboardCallback = new KeyboardCallback();
                keyboardCallback.KeyboardAction = () =>
                {
                    UpdateCustomLayout();
                };
                CytenoActivity.GetActivity().Window?.DecorView?.SetWindowInsetsAnimationCallback(keyboardCallback);
            }
            catch(System.Exception)
            {
                keyboardCallback = null;
            }

            base.OnAttachedToWindow();            
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            try
            {
                CytenoActivity.GetActivity().Window?.DecorView?.SetWindowInsetsAnimationCallback(null);               
            }
            catch(System.Exception) { }
            finally
            {
                // The field is cleared in finally even if unregistering throws, so any later
                // layout pass falls back to calling UpdateCustomLayout directly.
                keyboardCallback = null;
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            if(keyboardCallback == null)
            {
                UpdateCustomLayout();
            }
        }

        void UpdateCustomLayout()
        {
            if (Element == null)
                return;

            if(!(Element is WalletSignUpPage page))
            {
                return;
            }

            var windowRect = new Android.Graphics.Rect();
            CytenoActivity.GetActivity().Window?.DecorView.GetWindowVisibleDisplayFrame(windowRect);
            // The whole adjustment is skipped when the frame height is zero or negative.
            if (windowRect.Height() > 0)
            {
                var authView = page.getAuthView();
                var authRenderer = authView.GetRenderer();
                var nativeAuthView = authRenderer.View;
                var authPosition = new int[2];
                // GetLocationOnScreen writes the view's screen x and y into the array, so index 1
                // is its top edge in pixels.
                nativeAuthView.GetLocationOnScreen(authPosition);
                if (nativeAuthView.Height + authPosition[1] > windowRect.Bottom)
                {
                    var offset = nativeAuthView.Height + authPosition[1] - windowRect.Bottom;
                    // The pixel overlap becomes dp with 10 dp added: a 450 px overlap at density 3
                    // is 150 dp, so the page scrolls by 160.
                    var offsetdpx = Utils.dpFromPx(Context, offset) + 10;
                    page.Scroll(offsetdpx);
                }
            }
        }
    }
}
