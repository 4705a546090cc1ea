/*
 * Android renderer for the core Label type. On attach, it subscribes to the element's SizeChanged
 * event and runs ExtendRenderer's Bound and Icon helpers, and property changes go by name to the
 * matching changed helpers. While the label has SizeToFit set, each size change calls
 * ExtendRenderer.SizeToFit. Disposing the renderer also disposes the core label.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Draritia.Core.Android.UI.Extensions;
using Draritia.Core.Android.UI.Utils;
using Draritia.Core.UI.Controls;
using Cyteno.Core.Services;
using Xamarin.Forms.Platform.Android;
using CoreLabel = Draritia.Core.UI.Controls.Label;
using FormsLabel = Xamarin.Forms.Label;

namespace Draritia.Core.Android.UI.Controls
{
    public class LabelRenderer : Xamarin.Forms.Platform.Android.LabelRenderer
    {
        ///<inheritdoc/>
        public LabelRenderer(Context context) : base(context) { }

        ///<inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            (Element as CoreLabel)?.Dispose();
            base.Dispose(disposing);
        }

        ///<inheritdoc/>
        protected override void OnElementChanged(ElementChangedEventArgs<FormsLabel> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                if (e.NewElement is CoreLabel label)
                {
                    // Subscribing here links the label's own size events to the SizeToFit handling
                    // below.
                    label.SizeChanged += Draritia_SizeChanged;
                    ExtendRenderer.Bound(label, Control, Context);
                    ExtendRenderer.Icon(label, Control, Context);
                }
            }
        }

        /// <summary>
        /// SizeToFit is read on each event, so turning it on later takes effect at the next size
        /// change without subscribing again.
        /// </summary>
        private void Draritia_SizeChanged(object sender, System.EventArgs e)
        {
            if (sender is CoreLabel label && label.SizeToFit)
            {
                ExtendRenderer.SizeToFit(label);
            }
        }

        ///<inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (sender is CoreLabel label)
            {
                var propName = e.PropertyName;
                ExtendRenderer.BoundPropertyChanged(propName, label, Control, Context);
                ExtendRenderer.IconPropertyChanged(propName, label, Control, Context);
            }
        }


    }
}
