/*
 * Adjusts the native Android view behind each Forms button. It turns off all-caps text, gives the
 * button whose StyleId is "login.back.button" vertical centering and no padding, recolors buttons
 * whose background equals the theme's page-header color, and maps the element's TextAlignment to
 * horizontal gravity through AlignmentHelper. All three steps run when the element is attached.
 * Later property changes rerun the caps and padding step every time, and the color or alignment
 * step only for the matching property.
 */
using Android.Content;
using Android.Graphics;
using com.cyrodor.Access.CyroDor;
using com.cyrodor.Access.UI.Themes;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    /// <summary>
    /// Renderes all the standard <see cref="Button"/>'s throughout the app
    /// </summary>
    public class AppButtonRenderer : ButtonRenderer
    {
        public AppButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            // Control is null until the base renderer has built the native view. Order matters
            // here: SetTextAlignment runs last, so its gravity replaces the vertical centering
            // that setControl gives the login back button.
            if (Control != null)
            {
                setControl();
                SetColors();
                SetTextAlignment();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Runs for every property change, whatever its name, so caps and padding are reapplied
            // on each update.
            setControl();

            if (e.PropertyName == nameof(Element.IsEnabled))
            {
                SetColors();
            }
            else if (e.PropertyName == nameof(Draritia.Core.UI.Controls.Button.TextAlignment))
            {
                SetTextAlignment();
            }
        }

        private void SetColors()
        {
            // Only buttons whose background equals the page-header color are recolored. A disabled
            // one turns gray and an enabled one keeps its own background, so setting IsEnabled to
            // false switches it to Android gray.
            if (Element != null && Element.BackgroundColor == Theme.ColorPageHeaderBackground)
            {
                Control.SetTextColor(Element.TextColor.ToAndroid());
                Control.SetBackgroundColor(Element.IsEnabled ? Element.BackgroundColor.ToAndroid() : Android.Graphics.Color.Gray);
            }
        }


        private void setControl()
        {
            var control = Control;
            control.SetAllCaps(false);

            if (string.Equals(Element.StyleId, "login.back.button"))
            {
                control.Gravity = Android.Views.GravityFlags.CenterVertical;
                control.SetPadding(0, 0, 0, 0);
            }
        }

        public void SetTextAlignment()
        {
            // Assumes the element is the Draritia button type; any other Button makes this cast
            // throw.
            Control.Gravity = ((Draritia.Core.UI.Controls.Button)Element).TextAlignment.ToHorizontalGravityFlags();
        }
    }

    public static class AlignmentHelper
    {
        /// <summary>
        /// Start maps to Left, End to Right, and Center to the Center flag, which centers on both
        /// axes; any other value falls back to Left.
        /// </summary>
        public static Android.Views.GravityFlags ToHorizontalGravityFlags(this TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Start: return Android.Views.GravityFlags.Left;
                case TextAlignment.Center: return Android.Views.GravityFlags.Center;
                case TextAlignment.End: return Android.Views.GravityFlags.Right;
                default: return Android.Views.GravityFlags.Left;
            }
        }
    }
}
