/*
 * Moves a MovingRelativeLayout's top view upward when the window's visible frame shrinks below 80%
 * of the screen height. The shift is the amount by which its ContentDataView's offset exceeds the
 * frame height. Otherwise the position is restored through ResetPosition. Other element types are
 * ignored, and each layout pass recomputes the shift.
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
    public class MovingRelativeLayoutRenderer : Xamarin.Forms.Platform.Android.ViewRenderer
    {
        readonly double ScreenHeight;
        readonly double Density;
        public MovingRelativeLayoutRenderer(Context context) : base(context)
        {
            var dialog = context;
            ScreenHeight = dialog.Resources.DisplayMetrics.HeightPixels;
            Density = dialog.Resources.DisplayMetrics.Density;
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            var movingBox = Element as com.cyrodor.Access.CyroDor.UI.Controls.Authentication.MovingRelativeLayout;
            if (movingBox == null)
                return;

            var screenRect = new Android.Graphics.Rect();
            CytenoActivity.GetActivity().Window.DecorView.GetWindowVisibleDisplayFrame(screenRect);
            if (screenRect != null && screenRect.Height() > 0 && screenRect.Height() < ScreenHeight * 0.8)
            {
                // Here the frame height is converted to density-independent units before
                // subtracting, unlike the margin renderers, which scale the offset up to pixels.
                // At density 2, an offset of 700 against a 1200 px frame gives 100.
                double position_top = com.cyrodor.Access.Droid.Utils.Utils.getOffset(movingBox.ContentDataView) - screenRect.Height() / Density;

                if (position_top > 0)
                {
                    double newPosition = movingBox.TopViewPosition - position_top;
                    // The position is clamped at zero: a TopViewPosition of 80 shifted by 100
                    // becomes 0, not -20.
                    if (newPosition < 0)
                    {
                        newPosition = 0;
                    }
                    movingBox.TopViewPosition = newPosition;
                }
            }
            else
            {
                movingBox.ResetPosition();
            }
        }
    }
}
