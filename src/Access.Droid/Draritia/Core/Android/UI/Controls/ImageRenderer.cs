/*
 * Draws core Image elements as circles on Android when their corner radius in pixels equals half
 * the view width. In that case the child is clipped to a circle filled with the background colour,
 * and an optional border ring is stroked on top. Any other radius, any other element type or any
 * drawing error falls back to base drawing. Attach and property changes also pass through
 * ExtendRenderer's bound helpers.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Draritia.Core.Android.UI.Utils;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using Xamarin.Forms.Platform.Android;
using CoreImage = Draritia.Core.UI.Controls.Image;

namespace Draritia.Core.Android.UI.Controls
{
    public class ImageRenderer : Xamarin.Forms.Platform.Android.ImageRenderer
    {
        /// <summary>
        /// Log tag used as the prefix when circle drawing throws.
        /// </summary>
        const string TAG = "[Draritia.Core.Android.UI.Controls.ImageRenderer]";

        ///<inheritdoc/>
        protected override bool DrawChild(Canvas canvas, global::Android.Views.View child, long drawingTime)
        {
            try
            {
                if (Element is CoreImage coreImage)
                {
                    // Adding 0.5 before the int cast rounds a non-negative pixel value to the
                    // nearest whole number, so 100.4 becomes 100 and 100.6 becomes 101.
                    int radius = (int)(DisplayMetricsUtil.DpToPixel(Context, coreImage.CornerRadius) + 0.5f);
                    int viewWitdh = Width;
                    int viewHeight = Height;

                    // This uses integer division, so a view 201 px wide gives 100, and a radius of
                    // 100 px still takes the circle path.
                    if (radius == (viewWitdh / 2))
                    {
                        var paint = new Paint();
                        paint.AntiAlias = true;
                        paint.SetStyle(Paint.Style.FillAndStroke);

                        // The width stays in dp when it is zero or negative; only a positive width
                        // is converted to whole pixels.
                        float borderWidth = (float)coreImage.BorderWidth;
                        if (borderWidth > 0)
                        {
                            borderWidth = (int)(DisplayMetricsUtil.DpToPixel(Context, coreImage.BorderWidth) + 0.5f);
                        }

                        // A stroke is centred on its path, so pulling the radius in by half the
                        // border keeps the ring inside the view. With a radius of 100 and a border
                        // of 4 px, the circle is at 98 and the stroke spans 96 to 100.
                        radius -= (int)(borderWidth / 2);

                        var path = new Path();
                        float x = viewWitdh / 2f;
                        float y = viewHeight / 2f;
                        path.AddCircle(x, y, radius, Path.Direction.Ccw);

                        // Save and Restore bracket the clip, so only the fill and the child are
                        // limited to the circle; the border drawn after Restore is not cut.
                        canvas.Save();
                        canvas.ClipPath(path);

                        paint.Color = coreImage.BackgroundColor.ToAndroid();
                        canvas.DrawPath(path, paint);

                        // The child is drawn after the fill, so the background colour shows only
                        // where the image is transparent.
                        bool result = base.DrawChild(canvas, child, drawingTime);

                        path.Dispose();
                        canvas.Restore();

                        if (borderWidth > 0)
                        {
                            path = new Path();
                            path.AddCircle(x, y, radius, Path.Direction.Ccw);
                            paint = new Paint();
                            paint.AntiAlias = true;
                            paint.StrokeWidth = borderWidth;
                            paint.SetStyle(Paint.Style.Stroke);
                            paint.Color = coreImage.BorderColor.ToAndroid();
                            canvas.DrawPath(path, paint);
                        }

                        paint.Dispose();
                        path.Dispose();

                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, $"Unable to create circle image: {ex}");
            }

            return base.DrawChild(canvas, child, drawingTime);
        }

        ///<inheritdoc/>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                if (e.NewElement is CoreImage image)
                {
                    ExtendRenderer.Bound(image, Control, Context);
                }
            }
        }

        ///<inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (sender is CoreImage image)
            {
                ExtendRenderer.BoundPropertyChanged(e.PropertyName, image, Control, Context);
            }
        }
    }
}
