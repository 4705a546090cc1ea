/*
 * Makes the native switch wrap its content in both directions once it is attached to a new
 * element.
 */
using Android.Content;
using CoreSwitch = Draritia.Core.UI.Controls.Switch;
namespace Draritia.Core.Android.UI.Controls
{
    public class SwitchRenderer : Xamarin.Forms.Platform.Android.SwitchRenderer
    {
        ///<inheritdoc/>
        public SwitchRenderer(Context context) : base(context) { }

        ///<inheritdoc/>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Switch> e)
        {
            base.OnElementChanged(e);
            if (Control != null && e.NewElement != null)
            {
                var param = Control.LayoutParameters;
                // -2 is Android's WRAP_CONTENT, and assigning the params back to the view is what
                // applies the new size.
                param.Height = -2;
                param.Width = -2;
                Control.LayoutParameters = param;
            }
        }
    }
}
