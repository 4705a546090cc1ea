/*
 * Sets the gravity of the native date field once, when a CustomDatePicker element is attached,
 * from its PickerTextAlignment. Center gives CenterHorizontal, Right gives Right, and any other
 * value gives Left. Later changes to the alignment property are not watched here, so the gravity
 * stays as it was at attachment.
 */
using Android.Content;
using Android.Widget;
using com.cyrodor.Access.Const;
using com.cyrodor.Access.Droid.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XFormsControls = Xamarin.Forms.DatePicker;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class CustomDatePickerRenderer : DatePickerRenderer
    {
        public CustomDatePickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                var picker = Element as com.cyrodor.Access.CyroDor.UI.Controls.CustomDatePicker;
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
