/*
 * Sets the gravity of the native time field once, when a CustomTimePicker element is attached,
 * from its PickerTextAlignment. Center gives CenterHorizontal, Right gives Right, and any other
 * value gives Left. Changes made after attachment are not applied.
 */
using Android.Content;
using com.cyrodor.Access.Const;
using com.cyrodor.Access.Droid.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XFormsControls = Xamarin.Forms.TimePicker;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class CustomTimePickerRenderer : TimePickerRenderer
    {
        public CustomTimePickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                var picker = Element as com.cyrodor.Access.CyroDor.UI.Controls.CustomTimePicker;
                // The three cases are checked in order, so only an exact Center or Right match
                // avoids the Left fallback.
                if (picker.TextAlignment == PickerTextAlignment.Center)
                    Control.Gravity = global::Android.Views.GravityFlags.CenterHorizontal;
                else if (picker.TextAlignment == PickerTextAlignment.Right)
                    Control.Gravity = global::Android.Views.GravityFlags.Right;
                else Control.Gravity = global::Android.Views.GravityFlags.Left;
            }
        }
    }
}
