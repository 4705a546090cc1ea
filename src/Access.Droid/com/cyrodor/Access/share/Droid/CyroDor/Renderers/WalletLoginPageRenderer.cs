/*
 * Scrolls a WalletLoginPage so its auth view ends above the bottom of the window's visible frame.
 * While attached, the renderer registers a KeyboardCallback on the activity's decor view, and
 * UpdateCustomLayout then runs whenever a window insets animation finishes. If registration
 * throws, the field stays null and every OnLayout pass runs the update instead.
 */
using System;
using Xamarin.Forms;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using com.cyrodor.Access.UI.Pages;
using Cyteno.Core.Android;
using Android.Views;


namespace com.cyrodor.Access.share.Droid.CyroDor.Renderers
{
    public class WalletLoginPageRenderer : PageRenderer
    {
        KeyboardCallback keyboardCallback;
        public WalletLoginPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnAttachedToWindow()
        {
            try
            {
                keyboardCallback = new KeyboardCallback();
                keyboardCallback.KeyboardAction = UpdateCustomLayout;
                CytenoActivity.GetActivity().Window?.DecorView?.SetWindowInsetsAnimationCallback(keyboardCallback);
            }
            catch (System.Exception)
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
                // Clearing the decor view's callback stops it from calling into this renderer
                // after detach. Exceptions are swallowed and the field is still cleared in
                // finally.
                CytenoActivity.GetActivity().Window?.DecorView.SetWindowInsetsAnimationCallback(null);
            }
            catch (System.Exception) { }
            finally
            {
                keyboardCallback = null;
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            if (keyboardCallback == null)
            {
                UpdateCustomLayout();
            }
        }

        void UpdateCustomLayout()
        {
            if (Element == null)
                return;

            if (!(Element is WalletLoginPage page))
            {
                return;
            }

            var windowRect = new Android.Graphics.Rect();
            CytenoActivity.GetActivity().Window?.DecorView.GetWindowVisibleDisplayFrame(windowRect);
            if (windowRect.Height() <= 0)
            {
                return;
            }

            var authView = page.getAuthView();
            var authRenderer = authView.GetRenderer();
            var nativeAuthView = authRenderer.View;
            var authPosition = new int[2];
            nativeAuthView.GetLocationOnScreen(authPosition);
            // There is nothing to do when the auth view's bottom edge, its on-screen top plus its
            // height, is already at or above the visible frame's bottom.
            if(nativeAuthView.Height + authPosition[1] <= windowRect.Bottom)
            {
                return;
            }

            var offset = nativeAuthView.Height + authPosition[1] - windowRect.Bottom;
            // The overlap is converted to dp plus 10 more: a 300 px view at y 1000 against a frame
            // bottom of 1200 overlaps by 100 px, which at density 2 gives a scroll of 60.
            var offsetdpx = Utils.dpFromPx(Context, offset) + 10;
            page.Scroll(offsetdpx);
        }

    }
}
