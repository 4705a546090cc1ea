/*
 * Adds a bottom margin to a control when the window's visible frame shrinks below 80% of the
 * screen height, and clears the margin once the frame is back. The check runs on every layout
 * pass, using the pixel screen height and density cached at construction.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Cyteno.Core.Android;
using Xamarin.Forms;
using static Android.OS.Process;

namespace com.cyrodor.Access.share.Droid.CyroDor.Renderers
{
    public class AuthenticateControlRenderer : Xamarin.Forms.Platform.Android.ViewRenderer
    {
        private readonly double ScreenHeight;
        private readonly double Density;
        public AuthenticateControlRenderer(Context context) : base(context)
        {
            var dialog = context;
            ScreenHeight = dialog.Resources.DisplayMetrics.HeightPixels;
            Density = dialog.Resources.DisplayMetrics.Density;
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            var screenRect = new Android.Graphics.Rect();
            CytenoActivity.GetActivity().Window.DecorView.GetWindowVisibleDisplayFrame(screenRect);
            if (screenRect != null && screenRect.Height() > 0 && screenRect.Height() < (ScreenHeight * 0.8))
            {
                var element_bottom = com.cyrodor.Access.Droid.Utils.Utils.getOffset(Element) * Density;
                // The overlap in pixels is converted back to density-independent units: at density
                // 2, a scaled bottom of 1400 px against a 1200 px frame gives a margin of 100.
                var offset = (element_bottom - screenRect.Height()) / Density;

                if (offset > 0)
                {
                    // The margin only grows, so a later, smaller overlap keeps the larger value.
                    if (offset > Element.Margin.Bottom)
                    {
                        Element.Margin = new Thickness(0, 0, 0, offset);
                    }
                }
            }
            else
            {
                Element.Margin = new Thickness(0);
            }
        }

    }
}
