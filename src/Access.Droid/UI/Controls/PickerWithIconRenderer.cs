/*
 * Gives pickers that name an image a custom background: a gray outline layer with the named
 * drawable drawn on top at the right edge. OnElementChanged applies it only when the element's
 * Image is non-empty; otherwise the stock picker background stays.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.Core.Content;
using com.cyrodor.Access.Droid.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(PickerWithIcon), typeof(PickerWithIconRenderer))]
namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class PickerWithIconRenderer : PickerRenderer
    {
        public PickerWithIconRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);
            var picker = (PickerWithIcon)Element;

            if (Control != null && Element != null && !string.IsNullOrEmpty(picker.Image))
            {
                Control.Background = AddPickerStyles(picker.Image);
            }
        }

        public LayerDrawable AddPickerStyles(string imagePath)
        {
            ShapeDrawable border = new ShapeDrawable();
            border.Paint.Color = Color.Gray;
            border.SetPadding(10, 10, 10, 10);
            // Stroke style draws only the outline of the shape, not a filled gray area.
            border.Paint.SetStyle(Paint.Style.Stroke);

            LayerDrawable layerDrawable = new LayerDrawable(new Drawable[]
            {
                border,
                GetDrawable(imagePath)
            });
            // Layer 0, the border, gets zero insets so it spans the whole picker.
            layerDrawable.SetLayerInset(0, 0, 0, 0, 0);

            return layerDrawable;
        }

        private BitmapDrawable GetDrawable(string imagePath)
        {
            // imagePath must be the exact name of a field of Resource.Drawable, which is found by
            // reflection. The resource must be a bitmap, because it is cast to BitmapDrawable.
            int resId = (int)typeof(Resource.Drawable).GetField(imagePath).GetValue(null);
            Bitmap originalImage = ((BitmapDrawable)ContextCompat.GetDrawable(Context, resId)).Bitmap;
            // The image is scaled to 70 by 70 pixels with filtering, and right gravity keeps it at
            // that size against the right side instead of stretching it.
            return new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(originalImage, 70, 70, true))
                   {
                       Gravity = GravityFlags.Right
                   };
        }
    }
}
