/*
 * Adds dragging to a view. Attach installs one Xamarin.Forms PanGestureRecognizer per view and
 * keeps it, with the caller's callbacks, in attached properties. Each pan update goes through
 * OnPanUpdated. On Running it moves the view with Gesture.TranslatingTo using the event's
 * cumulative totals. On Completed it commits the result with Gesture.SetXYOffset, so the next pan
 * starts from there. Callbacks receive the view, the gesture id, and Size values whose Width and
 * Height carry X and Y translations or totals.
 */
using System;
using Xamarin.Forms;

namespace Cyteno.Core.Gestures
{
    public static class PanGesture
    {
        #region Properties		 
        /// <summary>
        /// Whether this property is set is what Attach and Detach test to decide whether to act.
        /// </summary>
        static readonly BindableProperty PanGestureProperty =
			BindableProperty.CreateAttached("PanGesture", typeof(PanGestureRecognizer), typeof(View), default(PanGestureRecognizer), BindingMode.TwoWay);

		static readonly BindableProperty PanActionProperty =
			BindableProperty.CreateAttached("PanAction", typeof(PanAction), typeof(View), default(PanAction), BindingMode.TwoWay);

        static readonly BindableProperty PanGestureEnabledProperty =
            BindableProperty.CreateAttached("PanGestureEnabled", typeof(bool), typeof(View), true, BindingMode.TwoWay);        

        #endregion

        /// <summary>
        /// Does nothing when a recognizer is already stored. Repeated calls therefore neither add a
        /// second recognizer nor replace the callbacks; the Set…Action methods do that.
        /// </summary>
        public static void Attach(View view, Action<View, int, Size> started = null, Action<View, int, Size, Size> running = null, Action<View, int, Size> completed = null)
        {
            var panGestureRecognizer = view.GetValue(PanGestureProperty) as PanGestureRecognizer;
            if (panGestureRecognizer == null)
            {
                panGestureRecognizer = new PanGestureRecognizer();
                panGestureRecognizer.PanUpdated += OnPanUpdated;
                view.GestureRecognizers.Add(panGestureRecognizer);

                view.SetValue(PanGestureProperty, panGestureRecognizer);
                SetAction(view, started, running, completed);
            }
        }

		public static void Detach(View view)
		{
            // Unhooks the handler, removes the recognizer and clears both properties, so a later
            // Attach starts afresh; the enabled flag is kept.
            var panGestureRecognizer = view.GetValue(PanGestureProperty) as PanGestureRecognizer;
            if (panGestureRecognizer != null)
            {
                panGestureRecognizer.PanUpdated -= OnPanUpdated;
                view.GestureRecognizers.Remove(panGestureRecognizer);
                view.ClearValue(PanGestureProperty);
                view.ClearValue(PanActionProperty);
            }
		}

        private static void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
			// Updates are ignored if the sender is not a View, if panning is disabled, or if the
			// view has no View parent.
			if (!(sender is View view)) return;
            if (!GetEnabled(view)) return;
            if (!(view.Parent is View parentView)) return;

            var panAction = view.GetValue(PanActionProperty) as PanAction;
            switch (e.StatusType)
			{
				case GestureStatus.Started:
                    // Reports the translation the pan starts from.
                    panAction?.Started?.Invoke(view, e.GestureId, new Size(view.TranslationX, view.TranslationY));
					break;
				case GestureStatus.Running:
                    // TotalX/TotalY count from the start of the pan, so they are added to the
                    // stored offset, not to the current translation. For example, offset 10,
                    // TotalX 20 and scale 2 give 50 before bounding.
                    Gesture.TranslatingTo(view, e.TotalX, e.TotalY, view.Scale);                    
                    // Running gets both the raw totals and the bounded translation that resulted.
                    panAction?.Running?.Invoke(view, e.GestureId, new Size(e.TotalX, e.TotalY), new Size(view.TranslationX, view.TranslationY));
					break;
				case GestureStatus.Completed:
					//the user has released the pan so update the translation observable property
                    Gesture.SetXYOffset(view);
                    panAction?.Completed?.Invoke(view, e.GestureId, new Size(view.TranslationX, view.TranslationY));
					break;
			}
        }

        public static bool GetEnabled(View view)
        {
            return (bool)view.GetValue(PanGestureEnabledProperty);
        }

        /// <summary>
        /// Replaces all three callbacks together; null ones are skipped by the null-conditional
        /// invokes.
        /// </summary>
        public static void SetAction(View view, Action<View, int, Size> started, Action<View, int, Size, Size> running, Action<View, int, Size> completed)
        {
            view.SetValue(PanActionProperty, new PanAction
            {
                Started = started,
                Running = running,
                Completed = completed
            });

        }
        public static void SetEnabled(View view, bool enabled)
        {
            view.SetValue(PanGestureEnabledProperty, enabled);
        }

        /// <summary>
        /// Each single setter edits the stored PanAction in place, or creates a new one that holds
        /// only this callback.
        /// </summary>
        public static void SetStartedAction(View view, Action<View, int, Size> started)
        {
            var panAction = view.GetValue(PanActionProperty) as PanAction;
            if (panAction == null)
                SetAction(view, started, null, null);
            else
                panAction.Started = started;
        }

        public static void SetRunningAction(View view, Action<View, int, Size, Size> running)
        {

            var panAction = view.GetValue(PanActionProperty) as PanAction;
            if (panAction == null)
                SetAction(view, null, running, null);
            else
                panAction.Running = running;
        }
        public static void SetCompletedAction(View view, Action<View, int, Size> completed)
        {
            var panAction = view.GetValue(PanActionProperty) as PanAction;
            if (panAction == null)
                SetAction(view, null, null, completed);
            else
                panAction.Completed = completed;
        }

     }

    internal class PanAction
    {
        public Action<View, int, Size> Started { get; set; }
        public Action<View, int, Size, Size> Running { get; set; }
        public Action<View, int, Size> Completed { get; set; }
    }
}
