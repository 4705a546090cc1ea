/*
 * Keeps pan and zoom state for a view in attached properties and moves or scales the view from it.
 * The stored X and Y offsets hold the translation at the end of the last committed step.
 * TranslatingTo and ZoomingTo work from those stored values, not from the live TranslationX/Y, so
 * they can be called again and again with cumulative totals. TranslateTo and ZoomTo do one step
 * and then commit it with SetXYOffset.
 */
using System;
using Xamarin.Forms;

namespace Cyteno.Core.Gestures
{
    public static class Gesture
    {
        /// <summary>
        /// Attached properties keep state per view, so one static class serves any number of views.
        /// </summary>
        internal static readonly BindableProperty CurrentScaleProperty = BindableProperty.CreateAttached("CurrentScale", typeof(double), typeof(View), 1.0,BindingMode.TwoWay);
        internal static readonly BindableProperty MinScaleProperty = BindableProperty.CreateAttached("MinScale", typeof(double), typeof(View), 0.05,BindingMode.TwoWay);
        internal static readonly BindableProperty MaxScaleProperty = BindableProperty.CreateAttached("MaxScale", typeof(double), typeof(View), -1.0,BindingMode.TwoWay);
        internal static readonly BindableProperty XOffsetProperty = BindableProperty.CreateAttached("XOffset", typeof(double), typeof(View), 0.0,BindingMode.TwoWay);
        internal static readonly BindableProperty YOffsetProperty = BindableProperty.CreateAttached("YOffset", typeof(double), typeof(View), 0.0,BindingMode.TwoWay);

        /// <summary>
        /// Zero and negative values throw; SetMaxScale has no such check.
        /// </summary>
        public static void SetMinScale(View View, double value)
        {
            if (value <= 0)
                throw new ArgumentException("value must be greater than 0");
            View.SetValue(MinScaleProperty, value);
        }


        public static void SetMaxScale(View View, double value)
        {
            View.SetValue(MaxScaleProperty, value);
        }

        /// <summary>
        /// Commits the current translation as the base for the next TranslatingTo or ZoomingTo
        /// call.
        /// </summary>
        public static void SetXYOffset(View view)
        {
            view.SetValue(XOffsetProperty, view.TranslationX);
            view.SetValue(YOffsetProperty, view.TranslationY);
        }

        /// <summary>
        /// Zeroes both the visible transform and the stored offsets and scale, so the next gesture
        /// does not build on the old base.
        /// </summary>
        public static void ResetTransform(View view)
        {
            view.TranslationX = 0;
            view.SetValue(XOffsetProperty, 0.0);
            view.TranslationY = 0;
            view.SetValue(YOffsetProperty, 0.0);
            view.Scale = 1;
            view.SetValue(CurrentScaleProperty, 1.0);
        }


        internal static void TranslatingTo(View view, double deltaX, double deltaY, double deltaScale = 1)
        {
            var currentx = (double)view.GetValue(XOffsetProperty);
            var currenty = (double)view.GetValue(YOffsetProperty);

            // The bounds need the parent's size, so without a View parent the view is left
            // unchanged.
            if (!(view.Parent is View parentView)) return;
            
            var width = view.Width * view.Scale;
            var parentWidth = parentView.Width * parentView.Scale;
            var height = view.Height * view.Scale;
            var parentHeight = parentView.Height * parentView.Scale;
            var newx = currentx + deltaX * deltaScale;
            var newy = currenty + deltaY * deltaScale;
            // Narrower than the parent: with X 10, width 100 and parent width 300, the bounds are
            // -10 and 190. Wider: with X 0, width 400 and parent width 300, they are -100 and 0.
            if (width < parentWidth)
            {
                view.TranslationX = Extensions.Doubles.Clamp(newx, -Math.Abs(view.X), Math.Abs(parentWidth - width - view.X));
            }
            else
            {
                view.TranslationX = Extensions.Doubles.Clamp(newx, -Math.Abs(width - parentWidth + view.X), 0);
            }
            if (height < parentHeight)
            {
                view.TranslationY = Extensions.Doubles.Clamp(newy, -Math.Abs(view.Y), Math.Abs(parentHeight - height - view.Y));
            }
            else
            {
                view.TranslationY = Extensions.Doubles.Clamp(newy, -Math.Abs(height - parentHeight + view.Y), 0);
            }
            
        }

        public static void TranslateTo(View view, double deltaX, double deltaY, double deltaScale = 1)
        {
            TranslatingTo(view, deltaX,deltaY, deltaScale);
            SetXYOffset(view);
        }
        public static void ZoomTo(View view, double oldScale, double newScale, double anchorX = 0.5, double anchorY = 0.5)
        {
            ZoomingTo(view, oldScale, newScale, anchorX, anchorY);
            SetXYOffset(view);
        }
        internal static void ZoomingTo(View view, double oldScale, double newScale, double anchorX = 0.5,
            double anchorY = 0.5)
        {
            var currentx = (double) view.GetValue(XOffsetProperty);
            var currenty = (double) view.GetValue(YOffsetProperty);

            // The stored offset moves by the growth in size times the anchor: width 100 zoomed
            // from 1 to 2 with anchor 0.5 gives offset minus 50.
            view.TranslationX = currentx - (view.Width * newScale - view.Width * oldScale) * anchorX;
            view.TranslationY = currenty - (view.Height * newScale - view.Height * oldScale) * anchorY;
            view.Scale = newScale;
            view.SetValue(CurrentScaleProperty, newScale);
        }
    }

}
