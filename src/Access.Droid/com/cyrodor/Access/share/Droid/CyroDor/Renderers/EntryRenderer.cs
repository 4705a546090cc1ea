/*
 * Adjusts the native Android entry behind each Xamarin.Forms Entry. It mirrors a transparent
 * background and centered alignment, and strips the default padding.
 */
using Xamarin.Forms.Platform.Android;
using AndroidX.Core.Content;
using Android.Text;
using Android.Content;
using Xamarin.Forms;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Android.Text.Method;

namespace com.cyrodor.Access.share.Droid.CyroDor.Renderers
{
    public class EntryRenderer : Xamarin.Forms.Platform.Android.EntryRenderer
    {
        public EntryRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            if (Element != null)
            {
                if (Element.BackgroundColor == Xamarin.Forms.Color.Transparent)
                   Control.SetBackgroundColor(Android.Graphics.Color.Transparent);

    		    if (Element.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.Center)
                    Control.Gravity = GravityFlags.Center;
                // This runs for every entry, not only transparent or centered ones, so every entry
                // rendered here loses the native control's inner padding.
                Control.SetPadding(0, 0, 0, 0);
                
            }
        }
    }
}
