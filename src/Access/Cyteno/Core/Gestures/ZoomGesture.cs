/*
 * Adds pinch-to-zoom to a View through a Xamarin PinchGestureRecognizer. The recognizer, a
 * disabled flag, the callbacks, the starting scale and the pinch origin are all kept as attached
 * bindable properties on the view, so each view carries its own state. On Started, the handler
 * records scale and origin and moves the anchor to the top-left corner. On Running, it grows the
 * scale within Gesture's min and max values and calls Gesture.ZoomingTo. On Completed, it calls
 * Gesture.SetXYOffset. Each phase then runs the matching optional callback.
 */
using System;
using Xamarin.Forms;

namespace Cyteno.Core.Gestures
{
    public static class ZoomGesture
    {
        /// <summary>
        /// Its presence marks a view as attached, which blocks duplicate recognizers.
        /// </summary>
        static readonly BindableProperty ZoomGestureProperty =
            BindableProperty.CreateAttached("ZoomGesture", typeof(PinchGestureRecognizer), typeof(View), default(PinchGestureRecognizer));

        static readonly BindableProperty ZoomDisabledProperty =
            BindableProperty.CreateAttached("ZoomDisabled", typeof(bool), typeof(View), default(bool));

        static readonly BindableProperty ZoomActionProperty =
            BindableProperty.CreateAttached("ZoomAction", typeof(ZoomAction), typeof(View), default(ZoomAction));

        /// <summary>
        /// Defaults to 1.0; each Started phase overwrites it.
        /// </summary>
        static readonly BindableProperty StartScaleProperty =
            BindableProperty.CreateAttached("StartScale", typeof(double), typeof(View), 1.0);

        static readonly BindableProperty ZoomMidPointProperty =
            BindableProperty.CreateAttached("ZoomMidPoint", typeof(Point), typeof(View), default(Point));

        public static void Attach(View view, 
                                  Action<View, double, Point> started = null,
                                  Action<View, double, Size> running = null,
                                  Action<View, double, Size> completed = null)
        {
            // A second Attach on the same view does nothing, and its callbacks are dropped; use
            // SetAction to replace them.
            bool attached = (view.GetValue(ZoomGestureProperty)) is PinchGestureRecognizer;

            if (!attached)
            {
                var pinchGesture = new PinchGestureRecognizer();
                pinchGesture.PinchUpdated += OnZoomUpdated;

                view.GestureRecognizers.Add(pinchGesture);

                view.SetValue(ZoomGestureProperty, pinchGesture);
                view.SetValue(ZoomActionProperty, new ZoomAction()
                {
                    Started = started,
                    Running = running,
                    Completed = completed
                });
            }
        }

        /// <summary>
        /// A view never attached is left untouched. Clearing the values restores their defaults, so
        /// IsDisabled then returns false. StartScale and ZoomMidPoint stay set until the next
        /// Started overwrites them.
        /// </summary>
        public static void Detach(View view)
        {
            var pinchGesture = view.GetValue(ZoomGestureProperty) as PinchGestureRecognizer;
            if (pinchGesture != null)
            {
                pinchGesture.PinchUpdated -= OnZoomUpdated;

                view.GestureRecognizers.Remove(pinchGesture);

                view.ClearValue(ZoomGestureProperty);
                view.ClearValue(ZoomDisabledProperty);
                view.ClearValue(ZoomActionProperty);
            }
        }

        /// <summary>
        /// Stores the flag as an attached property on this view only.
        /// </summary>
        public static void Disabled(View view, bool disabled)
        {
            view.SetValue(ZoomDisabledProperty, disabled);
        }

        public static bool IsDisabled(View view)
        {
            return (bool)view.GetValue(ZoomDisabledProperty);
        }

        static void OnZoomUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            // Xamarin passes the view as sender; any other sender is ignored.
            var view = sender as View;

            if (view == null)
                return;

            // Updates are skipped unless the view sits inside another View, for example directly
            // under a Page.
            if (!(view.Parent is View))
                return;

            // Read on every update, so callbacks changed mid-gesture take effect at once.
            var action = view.GetValue(ZoomActionProperty) as ZoomAction;

            if (e.Status == GestureStatus.Started)
            {
                // Running scales relative to this recorded value.
                view.SetValue(StartScaleProperty, view.Scale);
                view.SetValue(ZoomMidPointProperty, e.ScaleOrigin);
                // Anchor 0,0 makes Scale grow from the top-left corner.
                view.AnchorX = 0;
                view.AnchorY = 0;

                if (action != null && action.Started != null)
                {
                    action.Started(view, view.Scale, e.ScaleOrigin);
                }
            }
            else if (e.Status == GestureStatus.Running)
            {
                var startScale = (double) view.GetValue(StartScaleProperty);
                var currentScale = (double) view.GetValue(Gesture.CurrentScaleProperty);
                var minScale = (double) view.GetValue(Gesture.MinScaleProperty);
                var maxScale = (double) view.GetValue(Gesture.MaxScaleProperty);
                var midPoint = (Point) view.GetValue(ZoomMidPointProperty);

                // e.Scale is the change since the previous update, so steps add up. From start 2
                // and current 2, an update of 1.1 adds 0.1 × 2, giving 2.2.
                currentScale += (e.Scale - 1) * startScale;
                currentScale = Math.Max(minScale, currentScale);

                // A max of 0 or less means no upper limit; the minimum always applies.
                if (maxScale > 0)
                {
                    currentScale = Math.Min(maxScale, currentScale);
                }

                Gesture.ZoomingTo(view, startScale, currentScale, midPoint.X, midPoint.Y);

                if (action != null && action.Running != null)
                {
                    // The view's translation is passed as a Size, with Width holding X and Height
                    // holding Y.
                    action.Running(view, currentScale, new Size(view.TranslationX, view.TranslationY));
                }
            }
            else if (e.Status == GestureStatus.Completed)
            {
                Gesture.SetXYOffset(view);

                if (action != null && action.Completed != null)
                {
                    // Reports view.Scale as it stands after SetXYOffset.
                    action.Completed(view, view.Scale, new Size(view.TranslationX, view.TranslationY));
                }
            }
        }

        /// <summary>
        /// Replaces all three callbacks at once; any null argument clears that callback.
        /// </summary>
        public static void SetAction(View view, 
                                Action<View, double, Point> started,
                                Action<View, double, Size> running,
                                Action<View, double, Size> completed)
        {
            view.SetValue(ZoomActionProperty, new ZoomAction()
                {
                    Started = started,
                    Running = running,
                    Completed = completed
                });
        }

        /// <summary>
        /// Creates a holder if none exists; otherwise changes the existing holder in place, which
        /// the pinch handler reads on its next update.
        /// </summary>
        public static void SetStartedAction(View view,
                                              Action<View, double, Point> started)
        {
            var action = view.GetValue(ZoomActionProperty) as ZoomAction;
            if (action == null)
            {
                SetAction(view, started, null, null);
                return;
            }
            action.Started = started;
        }

        public static void SetRunningAction(View view,
                                              Action<View, double, Size> running)
        {
            var action = view.GetValue(ZoomActionProperty) as ZoomAction;
            if (action == null)
            {
                SetAction(view, null, running, null);
                return;
            }
            action.Running = running;
        }

        public static void SetCompletedAction(View view,
                                                Action<View, double, Size> completed)
        {
            var action = view.GetValue(ZoomActionProperty) as ZoomAction;
            if (action == null)
            {
                SetAction(view, null, null, completed);
                return;
            }
            action.Completed = completed;
        }
    }

    /// <summary>
    /// Holds the optional callbacks for one view; each one is checked for null before it is
    /// invoked.
    /// </summary>
    internal class ZoomAction
    {
        public Action<View, double, Point> Started { get; set; }
        public Action<View, double, Size> Running { get; set; }
        public Action<View, double, Size> Completed { get; set; }
    }
}
