/*
 * Aligns the text of a MaterialDatePicker's native field from its PickerTextAlignment each time
 * the element is attached or any of its properties changes. AlignText sets three things together:
 * the container's horizontal gravity, the inner EditText's TextAlignment, and the EditText's
 * gravity. Center, Right and any other value map to centered, end-aligned and start-aligned text.
 * After every property change the EditText background is also made transparent.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Material.Android;
using Xamarin.Forms.Platform.Android;
using AndroidColor = Android.Graphics.Color;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class CustomMaterialDatePickerRenderer : MaterialDatePickerRenderer
    {
        public CustomMaterialDatePickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            AlignText();
            // Runs after every property change, whatever its name, so the transparent background
            // is reapplied after each update the base class handles.
            EditText.SetBackgroundColor(Android.Graphics.Color.Transparent);
        }

        void AlignText()
        {
            // If the element is not a MaterialDatePicker, or the native control is not yet built,
            // nothing is changed.
            var element = Element as MaterialDatePicker;

            if (Control != null && element != null)
            {
                if (element.TextAlignment == Const.PickerTextAlignment.Center)
                {
                    Control.SetHorizontalGravity(Android.Views.GravityFlags.CenterHorizontal);
                    EditText.TextAlignment = Android.Views.TextAlignment.Center;
                    EditText.Gravity = global::Android.Views.GravityFlags.Center;
                }
                else if (element.TextAlignment == Const.PickerTextAlignment.Right)
                {
                    Control.SetHorizontalGravity(Android.Views.GravityFlags.Right);
                    EditText.TextAlignment = Android.Views.TextAlignment.TextEnd;
                    EditText.Gravity = global::Android.Views.GravityFlags.End;
                }
                else
                {
                    // Any value other than Center or Right lands here, so the default is start
                    // alignment.
                    Control.SetHorizontalGravity(Android.Views.GravityFlags.Left);
                    EditText.TextAlignment = Android.Views.TextAlignment.TextStart;
                    EditText.Gravity = global::Android.Views.GravityFlags.Start;
                }
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            AlignText();
        }
    }
}
