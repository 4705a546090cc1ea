/*
 * Draws an Image's native view clipped to a rounded rectangle when the image sits directly in a
 * Frame that clips to bounds. The Frame's corner radius is passed through
 * DisplayMetricsUtil.DpToPixel first. Other images, and any draw that throws while clipping, fall
 * back to plain base drawing, with the error logged first.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using com.cyrodor.Access.UI.Controls;
using Draritia.Core.Android.UI.Utils;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using Path = Android.Graphics.Path;
using View = Android.Views.View;

namespace com.cyrodor.Access.Droid.UI.Controls
{
    public class OrginalImageRenderer : ImageRenderer
    {
        public OrginalImageRenderer(Context context) : base(context)
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
        }

        protected override bool DrawChild(Canvas canvas, View child,
            long drawingTime)
        {
            try
            {
                var parent = Element?.Parent as Frame;
                if (parent != null && parent.IsClippedToBounds)
                {
                    // The converted value is used as both the x and y corner radius below.
                    float cornerRadius = DisplayMetricsUtil.DpToPixel(Context, parent.CornerRadius);
                    Path clipPath = new Path();
                    // The clip rectangle covers the renderer's full width and height.
                    RectF rect = new RectF(0, 0, this.Width, this.Height);
                    clipPath.AddRoundRect(rect, cornerRadius, cornerRadius, Path.Direction.Ccw);
                    canvas.Save();
                    canvas.ClipPath(clipPath);
                    var ret = base.DrawChild(canvas, child, drawingTime);
                    clipPath.Dispose();
                    return ret;
                }
            }
            catch (Exception e)
            {
                // After logging, the child is drawn again below without any clipping.
                Log.Exception(GetType().FullName, e.Message, e);
            }
            return base.DrawChild(canvas, child, drawingTime);
        }
    }
}
