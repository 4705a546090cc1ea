/*
 * Strips the border and underline from a Forms Picker's native view. On first attach the
 * background is cleared and the margins and padding of both the renderer and the control are set
 * to zero. On every attach and property change the background is replaced with a drawable that has
 * a transparent, zero-width stroke. A disabled control also gets the app's blue text color after
 * each property change.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using com.cyrodor.Access.Droid.UI.Controls;
using com.cyrodor.Access.CyroDor;
using com.cyrodor.Access.UI.Controls;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XFormsControls = Xamarin.Forms.Picker;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class PickerBorderlessRenderer : PickerRenderer
    {
        public PickerBorderlessRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            removeUnderLine();

            // Only a disabled control is recolored, and only when some property changes.
            if (Control != null && !Control.Enabled)
            {
                Control.SetTextColor(com.cyrodor.Access.CyroDor.Color.BlueText.ToAndroid());
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);

            // OldElement is null only on first attachment, so the margin and padding reset is not
            // repeated when the element is swapped.
            if (Control != null && e.OldElement == null)
            {
                Control.Background = null;
                // One layout params object, copied from the control's current one, is assigned to
                // both the renderer and the control.
                var relLayoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                relLayoutParams.SetMargins(0, 0, 0, 0);
                this.LayoutParameters = relLayoutParams;
                Control.LayoutParameters = relLayoutParams;
                Control.SetPadding(0, 0, 0, 0);
                this.SetPadding(0, 0, 0, 0);
            }

            removeUnderLine();
        }

        private void removeUnderLine()
        {
            if (Control != null)
            {
                // A new drawable is built on each call and passed to both background setters.
                GradientDrawable gd = new GradientDrawable();
                gd.SetStroke(0, global::Android.Graphics.Color.Transparent);
                Control.SetBackgroundDrawable(gd);
                Control.SetBackground(gd);
            }
        }
    }
}
