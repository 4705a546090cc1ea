/*
 * Sets the horizontal gravity of the native picker text from the core Picker's TextAligment and
 * makes the native control non-focusable. Disposing the renderer also disposes the core picker.
 */
using Android.Views;
using Cyteno.Core.Utils;
using CorePicker = Draritia.Core.UI.Controls.Picker;
using CorePickerTextAligment = Draritia.Core.UI.Controls.PickerTextAligment;

namespace Draritia.Core.Android.UI.Controls
{
    public class PickerRenderer : Xamarin.Forms.Platform.Android.AppCompat.PickerRenderer
    {
        ///<inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            (Element as CorePicker)?.Dispose();
            base.Dispose(disposing);
        }

        ///<inheritdoc/>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                var formsPicker = e.NewElement as CorePicker;

                // Right and Center map to their gravities, and any other value falls to Left.
                if (formsPicker.TextAligment == CorePickerTextAligment.Right)
                    Control.Gravity = GravityFlags.Right;
                else if (formsPicker.TextAligment == CorePickerTextAligment.Center)
                    Control.Gravity = GravityFlags.CenterHorizontal;
                else
                    Control.Gravity = GravityFlags.Left;
            }

            // This runs apart from the element check above, so focus is turned off even when the
            // element is being detached.
            if (Control != null)
                Control.Focusable = false;
        }
    }
}
