// Stand-in for AndroidX's DrawerLayout (AndroidX.DrawerLayout.Widget), the base of Xamarin.Forms' Android
// MasterDetailRenderer that the app head (MainPageDroid) derives from. With no surface here a
// draw happens only when called.
using Android.Content;
using Android.Graphics;

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : Android.Views.ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }

        /// <summary>DrawerLayout makes View's onDraw public.</summary>
        public new virtual void OnDraw(Canvas c) { }
    }
}
