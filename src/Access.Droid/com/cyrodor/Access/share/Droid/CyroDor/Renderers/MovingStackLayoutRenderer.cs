/*
 * Gives a layout a bottom margin equal to its overlap with the shrunken visible frame, as
 * AuthenticateControlRenderer does. It skips elements whose scaled bottom lies in the lowest 20%
 * of the screen. The margin is cleared only when the frame is back to at least 80% of the screen
 * height.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Cyteno.Core.Android;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.OS.Process;

namespace com.cyrodor.Access.share.Droid.CyroDor.Renderers
{
    public class MovingStackLayoutRenderer : Xamarin.Forms.Platform.Android.ViewRenderer
    {
        readonly double ScreenHeight;
        readonly double Density;
        public MovingStackLayoutRenderer(Context context) : base(context)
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
                double element_bottom = com.cyrodor.Access.Droid.Utils.Utils.getOffset(Element) * Density;

                // When the element's bottom is at or beyond this line, neither branch touches the
                // margin, so a margin set earlier stays in place.
                if (element_bottom < ScreenHeight * 0.8)
                {
                    // With a 1200 px visible frame and a 1300 px element bottom, the margin
                    // becomes 100 px, given in dp (50 at density 2).
                    double offset = (element_bottom - screenRect.Height()) / Density;

                    if (offset > 0)
                    {
                        // While the frame stays small, the margin is only raised, never lowered.
                        if (offset > Element.Margin.Bottom)
                        {
                            Element.Margin = new Thickness(0, 0, 0, offset);
                        }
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
