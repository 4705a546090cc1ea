/*
 * Renders a PasscodeCircles element as a horizontal, centered row of Circle views, one for each
 * unit of Count, and keeps them in sync with the element. Changing Colors or Count rebuilds the
 * row. Changing FilledCount fills the first dots with their colors and empties the rest, and
 * setting Wrong makes every dot shake. The renderer counts finished shakes and, once every dot has
 * reported, clears the wrong state and calls NotifyShaked on the element; until then, fill updates
 * are ignored.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using com.cyrodor.Access.Droid.Utils;
using com.cyrodor.Access.UI.Pages.Passcode;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.Droid.UI.Pages.Passcode
{
    public class PasscodeCirclesDroid : ViewRenderer<PasscodeCircles, LinearLayout>
    {
        #region Constants

        /// <summary>
        /// Horizontal margin on each side of a dot, and also the radius each dot starts at and
        /// grows to, in pixels.
        /// </summary>
        private const int MARGIN_CIRCLE = 20;
        /// <summary>
        /// Width and height of each dot's view in pixels; a radius of 20 fills it exactly.
        /// </summary>
        private const int WIDTH_CIRCLE = 40;

        #endregion Constants

        #region Fields

        private IList<Circle> iCircles;
        /// <summary>
        /// Colors taken from the element when the row is built, indexed like the circles.
        /// </summary>
        private IList<Color> iColors;
        /// <summary>
        /// True from a wrong signal until every dot has finished shaking.
        /// </summary>
        private bool iIsWrong;
        /// <summary>
        /// Number of dots that have finished their shake since the last wrong signal.
        /// </summary>
        private int iShakedCircles;

        #endregion Fields

        #region Methods

        private void createCircles(PasscodeCircles pc)
        {
            var qty = 0;

            if (iCircles != null)
            {
                qty = iCircles.Count;

                // Each old circle is removed from its own parent layout before the list is
                // dropped.
                for (int i = 0; i < qty; i++)
                {
                    ((LinearLayout)iCircles[i].Parent).RemoveView(iCircles[i]);
                }

                iCircles.Clear();
                iCircles = null;
            }

            qty = pc.Count;

            var red = Android.Graphics.Color.Red;
            iCircles = new List<Circle>(qty);
            iColors = pc.Colors;
            Circle circle;
            // One layout params object is shared by every new circle.
            var layoutParams = new LinearLayout.LayoutParams(WIDTH_CIRCLE, WIDTH_CIRCLE);

            layoutParams.SetMargins(MARGIN_CIRCLE, 0, MARGIN_CIRCLE, 0);

            for (var i = 0; i < qty; i++)
            {
                circle = new Circle(Context)
                {
                    Radius = MARGIN_CIRCLE,
                    LayoutParameters = layoutParams, WrongColor = red
                };

                // Each dot starts at radius 20 but transparent, so it is not visible until it is
                // filled.
                circle.Empty();
                // Every circle reports the end of its shake to the same counter.
                circle.Shaked = shaked;
                iCircles.Add(circle);
                Control.AddViewSafe(circle);
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<PasscodeCircles> e)
        {
            base.OnElementChanged(e);

            var element = e.NewElement;

            if (element == null)
                return;

            if (Control == null)
            {
                var layout = new LinearLayout(Context);
                SetNativeControl(layout);
            }

            Control.Orientation = Orientation.Horizontal;
            Control.SetGravity(GravityFlags.CenterHorizontal);

            createCircles(element);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var propertyName = e.PropertyName;

            if (string.Equals(propertyName, nameof(Element.Colors), System.StringComparison.Ordinal)
                || string.Equals(propertyName, nameof(Element.Count), System.StringComparison.Ordinal))
            {
                createCircles(Element);
            }
            else if (string.Equals(propertyName, nameof(Element.FilledCount), System.StringComparison.Ordinal))
            {
                updateFilledCount(Element);
            }
            else if (string.Equals(propertyName, nameof(Element.Wrong), System.StringComparison.Ordinal))
            {
                wrong();
            }
        }

        private void shaked()
        {
            var passcode = Element;
            iShakedCircles++;

            // Completes only when exactly Count shakes have arrived, so 4 dots need 4 callbacks;
            // if Count changes mid-shake, the target changes with it.
            if (iShakedCircles == passcode.Count)
            {
                iShakedCircles = 0;
                iIsWrong = false;
                passcode.NotifyShaked();
            }
        }

        private void updateFilledCount(PasscodeCircles pc)
        {
            // Fill changes are dropped while the dots are shaking, so they keep the wrong color.
            if (iIsWrong)
                return;

            var qtyFilled = pc.FilledCount;
            Circle circle;

            // Requires FilledCount ≤ Count and at least FilledCount colors. With Count 4 and
            // FilledCount 2, dots 0 and 1 get colors 0 and 1 and grow, dots 2 and 3 are emptied,
            // and dots that are already filled are not restarted.
            for (int i = 0; i < qtyFilled; i++)
            {
                circle = iCircles[i];

                if (!circle.Filled)
                {
                    circle.ColorCircle = iColors[i].ToAndroid();
                    circle.Fill(MARGIN_CIRCLE);
                }
            }

            for (int i = qtyFilled, size = pc.Count; i < size; i++)
                iCircles[i].Empty();
        }

        private void wrong()
        {
            iIsWrong = true;
            iShakedCircles = 0;

            // The counter is reset above before any dot shakes, so callbacks from an earlier round
            // don't count toward this one.
            for (var i = 0; i < iCircles.Count; i++)
                iCircles[i].Wrong();
        }

        #endregion Methods
    }
}
