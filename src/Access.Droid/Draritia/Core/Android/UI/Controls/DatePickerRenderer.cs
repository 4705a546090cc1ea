/*
 * Extends the Android date picker renderer so that a picker of the core DatePicker type gets extra
 * bound, text and icon handling. When a core picker is attached, the element, the native control
 * and the context go to ExtendRenderer's Bound, Text and Icon helpers. After that, each property
 * change reaches the three matching changed helpers by name. Plain Forms date pickers keep only
 * the base behaviour.
 */
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Draritia.Core.Android.UI.Extensions;
using Draritia.Core.Android.UI.Utils;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using CoreDatePicker = Draritia.Core.UI.Controls.DatePicker;
using FormsDatePicker = Xamarin.Forms.DatePicker;

namespace Draritia.Core.Android.UI.Controls
{
    public class DatePickerRenderer : Xamarin.Forms.Platform.Android.DatePickerRenderer
    {
        ///<inheritdoc/>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<FormsDatePicker> e)
        {
            base.OnElementChanged(e);

            // Control exists only after the base call has built the native view, and NewElement is
            // null while the renderer is being detached, so both must be checked.
            if (Control != null && e.NewElement != null)
            {
                if (e.NewElement is CoreDatePicker datepicker)
                {
                    ExtendRenderer.Bound(datepicker, Control, Context);
                    ExtendRenderer.Text(datepicker, Control, Context);
                    ExtendRenderer.Icon(datepicker, Control, Context);
                }
            }
        }

        ///<inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The base handler runs first, and each helper then receives every property name, not
            // a filtered one.
            if (sender is CoreDatePicker datepicker)
            {
                var propName = e.PropertyName;
                ExtendRenderer.BoundPropertyChanged(propName, datepicker, Control, Context);
                ExtendRenderer.TextPropertyChanged(propName, datepicker, Control, Context);
                ExtendRenderer.IconPropertyChanged(propName, datepicker, Control, Context);
            }
        }
    }
}
