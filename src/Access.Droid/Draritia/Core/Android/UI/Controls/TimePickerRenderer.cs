/*
 * Android time picker renderer that adds the extra handling of the core TimePicker. When a core
 * picker is attached, ExtendRenderer's Bound, Text and Icon helpers set up the native control.
 * Each later property change reaches the three matching changed helpers with its name. Other time
 * pickers are rendered by the base class alone.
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
using CoreTimePicker = Draritia.Core.UI.Controls.TimePicker;
using FormsTimePicker = Xamarin.Forms.TimePicker;

namespace Draritia.Core.Android.UI.Controls
{
    public class TimePickerRenderer : Xamarin.Forms.Platform.Android.TimePickerRenderer
    {
        ///<inheritdoc/>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<FormsTimePicker> e)
        {
            base.OnElementChanged(e);

            // The native control is created by the base call, and a null NewElement marks a
            // detach, so the helpers run only with both present.
            if (Control != null && e.NewElement != null)
            {
                if (e.NewElement is CoreTimePicker timepicker)
                {
                    ExtendRenderer.Bound(timepicker, Control, Context);
                    ExtendRenderer.Text(timepicker, Control, Context);
                    ExtendRenderer.Icon(timepicker, Control, Context);
                }
            }
        }

        ///<inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The base handler runs first, so the helpers act after any update it makes for the
            // same property.
            if (sender is CoreTimePicker timepicker)
            {
                var propName = e.PropertyName;
                ExtendRenderer.BoundPropertyChanged(propName, timepicker, Control, Context);
                ExtendRenderer.TextPropertyChanged(propName, timepicker, Control, Context);
                ExtendRenderer.IconPropertyChanged(propName, timepicker, Control, Context);
            }
        }
    }
}
