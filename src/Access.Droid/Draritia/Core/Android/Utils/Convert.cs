using global::Android.Content;
using global::Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Draritia.Core.Android.Utils
{
    public static class Convert
    {
        /// <summary>
        /// Renders a Forms view as a native view of the given pixel size: the view is laid out at
        /// that size in device-independent units and its renderer's view takes the layout params.
        /// </summary>
        public static global::Android.Views.View ConvertXFViewToNativeView(Xamarin.Forms.View view, Context context, ViewGroup.LayoutParams layoutParams)
        {
            var renderer = Xamarin.Forms.Platform.Android.Platform.GetRenderer(view) ?? Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(view, context);
            var density = context.Resources.DisplayMetrics.Density;
            view.Layout(new Rectangle(0, 0, layoutParams.Width / density, layoutParams.Height / density));
            var nativeView = renderer.View;
            nativeView.LayoutParameters = layoutParams;
            nativeView.Layout(0, 0, layoutParams.Width, layoutParams.Height);
            return nativeView;
        }
    }
}
