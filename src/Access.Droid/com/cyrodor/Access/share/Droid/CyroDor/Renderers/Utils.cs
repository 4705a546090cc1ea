/*
 * Converts between density-independent pixels and physical pixels using the display density of the
 * given context. At density 2.5, 10 dp is 25 px and 25 px is 10 dp.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace com.cyrodor.Access.share.Droid.CyroDor.Renderers
{
    public static class Utils
    {
        public static float pxFromDp(Context context, float dp)
        {
            return dp * context.Resources.DisplayMetrics.Density;
        }

        public static float dpFromPx(Context context, float px)
        {
            return px / context.Resources.DisplayMetrics.Density;
        }
    }
}
