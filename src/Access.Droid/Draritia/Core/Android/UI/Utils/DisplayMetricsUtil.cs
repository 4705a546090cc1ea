/*
 * Converts density-independent pixels to physical pixels using the context's display density and
 * truncates toward zero; for example, 10 dp at density 2.75 gives 27.
 */
using Android.Content;
using Android.Util;

namespace Draritia.Core.Android.UI.Utils
{
    public static class DisplayMetricsUtil
    {
        public static int DpToPixel(Context context, int dp) {
            DisplayMetrics displayMetrics = context.Resources.DisplayMetrics;
            return (int) (displayMetrics.Density * dp);
        }

        public static int DpToPixel(Context context, double dp)
        {
            DisplayMetrics displayMetrics = context.Resources.DisplayMetrics;
            return (int) (displayMetrics.Density * dp);
        }

    }
}
