/*
 * Draws Xamarin.Forms frames as elevated cards with a fixed shadow depth and, where the platform
 * supports it, gray shadows.
 */
using Xamarin.Forms.Platform.Android.FastRenderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.share.Droid.CyroDor.Renderers
{
    public class ShadowFrameRenderer : FrameRenderer
    {
        public ShadowFrameRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            // The base setup runs first, so the elevation and colors below are reapplied on every
            // element change.
            base.OnElementChanged(e);

            // set cardview elevation
            CardElevation = 10f;

            // set shadow color on sdk28+
            if ((int)Android.OS.Build.VERSION.SdkInt >= 28)
            {
                SetOutlineSpotShadowColor(Color.Gray.ToAndroid());
                SetOutlineAmbientShadowColor(Color.Gray.ToAndroid());
            }
        }
    }
}
