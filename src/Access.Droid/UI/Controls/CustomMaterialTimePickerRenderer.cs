/*
 * Keeps the native Material time picker's text alignment in step with the shared element's
 * TextAlignment value. Both the element-changed and property-changed hooks call AlignText after
 * the base renderer has run, so the native views exist and the chosen alignment is set again after
 * every change the base handles.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using com.cyrodor.Access.Const;
using com.cyrodor.Access.Droid.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Material.Android;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MaterialTimePicker), typeof(CustomMaterialTimePickerRenderer))]
namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class CustomMaterialTimePickerRenderer : MaterialTimePickerRenderer
    {
        public CustomMaterialTimePickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            AlignText();
        }

        private void AlignText()
        {
            // The cast yields null for any element that is not a MaterialTimePicker, and then
            // nothing is changed; Control is null until the base has built the native view.
            MaterialTimePicker view = Element as MaterialTimePicker;

            if (Control != null && view != null)
            {
                if (view.TextAlignment == PickerTextAlignment.Center)
                {
                    // Each branch sets the gravity of the outer control and both the alignment and
                    // the gravity of the inner EditText.
                    Control.SetHorizontalGravity(GravityFlags.CenterHorizontal);
                    EditText.TextAlignment = global::Android.Views.TextAlignment.Center;
                    EditText.Gravity = GravityFlags.Center;
                }
                else if (view.TextAlignment == PickerTextAlignment.Right)
                {
                    Control.SetHorizontalGravity(GravityFlags.Right);
                    EditText.TextAlignment = global::Android.Views.TextAlignment.TextEnd;
                    EditText.Gravity = GravityFlags.End;
                }
                else
                {
                    // Left and any value other than Center or Right end up here, so start
                    // alignment is the default.
                    Control.SetHorizontalGravity(GravityFlags.Left);
                    EditText.TextAlignment = global::Android.Views.TextAlignment.TextStart;
                    EditText.Gravity = GravityFlags.Start;
                }
            }
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.TimePicker> e)
        {
            base.OnElementChanged(e);
            AlignText();
        }
    }
}
