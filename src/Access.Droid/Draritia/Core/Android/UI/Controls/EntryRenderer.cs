/*
 * Android renderer for the core Entry type. On attach, it runs ExtendRenderer's Bound, Text,
 * Placeholder and Icon helpers against the native edit control. On each property change, it passes
 * the property name to the matching changed helpers in the same order. Disposing the renderer also
 * disposes the core element.
 */
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Draritia.Core.Android.UI.Extensions;
using Draritia.Core.Android.UI.Utils;
using Draritia.Core.UI.Controls;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using CoreEntry = Draritia.Core.UI.Controls.Entry;
using CoreTextExtendProperty = Draritia.Core.UI.Properties.TextExtendProperty;
using CorePlaceholderProperty = Draritia.Core.UI.Properties.PlaceholderExtendProperty;
using FormsEntry = Xamarin.Forms.Entry;
namespace Draritia.Core.Android.UI.Controls
{
    public class EntryRenderer : Xamarin.Forms.Platform.Android.EntryRenderer
    {
        ///<inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            (Element as CoreEntry)?.Dispose();
            // The core element's Dispose runs before this, whether disposing is true or false;
            // elements not of the core type skip it through the as cast.
            base.Dispose(disposing);
        }

        ///<inheritdoc/>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<FormsEntry> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                if (e.NewElement is CoreEntry entry)
                {
                    ExtendRenderer.Bound(entry, Control, Context);
                    ExtendRenderer.Text(entry as CoreTextExtendProperty, Control, Context);
                    // Unlike the other helpers, Placeholder takes only the control and no context.
                    ExtendRenderer.Placeholder(entry as CorePlaceholderProperty, Control);
                    ExtendRenderer.Icon(entry, Control, Context);
                }
            }
        }

        ///<inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The as casts pass the entry typed as the text and placeholder property types that
            // those two helpers take.
            if (sender is CoreEntry entry)
            {
                var propName = e.PropertyName;
                ExtendRenderer.BoundPropertyChanged(propName, entry, Control, Context);
                ExtendRenderer.TextPropertyChanged(propName, entry as CoreTextExtendProperty, Control, Context);
                ExtendRenderer.PlaceholderPropertyChanged(propName, entry as CorePlaceholderProperty, Control);
                ExtendRenderer.IconPropertyChanged(propName, entry, Control, Context);
            }
        }
    }
}
