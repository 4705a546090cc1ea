/*
 * Adds single, double and long taps to visual elements using the library's own recognizers. These
 * are handed to a platform GestureNative service from DependencyService rather than added to
 * GestureRecognizers. Tap recognizers live in a per-view list, at most one per tap count; the
 * long-tap recognizer has its own property, and each kind has an attached flag. Native
 * registration is deferred: adding a recognizer clears the flag, and the next SizeChanged performs
 * the native attach and sets the flag. The tap methods return the view, so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.Gestures.Recognizers;
using Xamarin.Forms;
using TapGestureRecognizer = Cyteno.Core.Gestures.Recognizers.TapGestureRecognizer;
using TappedEventArgs = Cyteno.Core.Gestures.Recognizers.TappedEventArgs;

namespace Cyteno.Core.Gestures
{
    public static class TapGesture
    {
        #region Properties		

        /// <summary>
        /// Property names come from the recognizer type's full name; the flags add an Attached
        /// suffix.
        /// </summary>
        static readonly BindableProperty TapGesturesProperty =
            BindableProperty.CreateAttached( typeof(TapGestureRecognizer).FullName, typeof(IList<TapGestureRecognizer>), typeof(VisualElement), default(IList<TapGestureRecognizer>), BindingMode.TwoWay);

        static readonly BindableProperty TapGestureAttachedProperty =
           BindableProperty.CreateAttached(typeof(TapGestureRecognizer).FullName + "Attached", typeof(bool), typeof(VisualElement), default(bool), BindingMode.TwoWay);

        static readonly BindableProperty LongTapGestureProperty =
            BindableProperty.CreateAttached(typeof(LongTapGestureRecognizer).FullName, typeof(LongTapGestureRecognizer), typeof(VisualElement), default(LongTapGestureRecognizer), BindingMode.TwoWay);


        static readonly BindableProperty LongTapGestureAttachedProperty =
           BindableProperty.CreateAttached(typeof(LongTapGestureRecognizer).FullName + "Attached", typeof(bool), typeof(VisualElement), default(bool), BindingMode.TwoWay);
        #endregion

        #region Tap
        /// <summary>
        /// SingleTap and DoubleTap are Tap with one or two required taps.
        /// </summary>
        public static T SingleTap<T>(T view, EventHandler<TappedEventArgs> onTapped) where T : VisualElement
        {
            return Tap(view, 1, onTapped);
        }

        public static T DoubleTap<T>(T view, EventHandler<TappedEventArgs> onTapped) where T : VisualElement
        {
            return Tap(view, 2, onTapped);
        }


        public static T LongTap<T>(T view, EventHandler<TappedEventArgs> onTapped,double minimumSecondPressDuration=0.5) where T : VisualElement
        {
            // The flag is cleared first, so the next SizeChanged attaches the stored recognizer
            // even when one already existed. In that case the new handler and duration are not
            // applied.
            view.SetValue(LongTapGestureAttachedProperty, false);
            var longTapGestureRecognizer = view.GetValue(LongTapGestureProperty) as LongTapGestureRecognizer;
            if (longTapGestureRecognizer == null)
            {
                longTapGestureRecognizer = new LongTapGestureRecognizer(0.5);
                longTapGestureRecognizer.MinimumSecondPressDuration = minimumSecondPressDuration;
                longTapGestureRecognizer.Tapped += onTapped;
                view.SetValue(LongTapGestureProperty, longTapGestureRecognizer);
                // This handler is added only when the recognizer is created. It attaches natively
                // once for each time the flag is cleared.
                view.SizeChanged += (object sender, EventArgs e) =>
                {
                    if (!(bool)view.GetValue(LongTapGestureAttachedProperty))
                    {
                        var recognizer = view.GetValue(LongTapGestureProperty) as LongTapGestureRecognizer;
                        if (recognizer != null)
                        {
                            DependencyService.Get<GestureNative>().Attach(view, recognizer);
                        }
                        view.SetValue(LongTapGestureAttachedProperty, true);
                    }
                };
            }
            return view;
      
        }

        public static T Tap<T>(T view, int numberOfTapsRequired, EventHandler<TappedEventArgs> onTapped) where T : VisualElement
        {
            var tapGestureRecognizers = view.GetValue(TapGesturesProperty) as IList<TapGestureRecognizer>;
            if (tapGestureRecognizers == null)
            {
                tapGestureRecognizers = new List<TapGestureRecognizer>();
                view.SetValue(TapGesturesProperty, tapGestureRecognizers);

                // One handler per view, added together with the list. It reads the list when the
                // event fires, so later additions are picked up at the next size change after the
                // flag is cleared.
                view.SizeChanged += (object sender, EventArgs e) =>
                {
                    if (!(bool)view.GetValue(TapGestureAttachedProperty))
                    {
                        var gestureRecognizers = view.GetValue(TapGesturesProperty) as IList<TapGestureRecognizer>;
                        if (gestureRecognizers != null && gestureRecognizers.Count > 0)
                        {
                            // Every recognizer in the list is passed to Detach and then to Attach,
                            // covering ones handled earlier as well as new ones.
                            for (int i = 0, count = gestureRecognizers.Count; i < count; i++)
                            {
                                DependencyService.Get<GestureNative>().Detach(view, gestureRecognizers[i]);
                                DependencyService.Get<GestureNative>().Attach(view, gestureRecognizers[i]);
                            }

                        }
                        view.SetValue(TapGestureAttachedProperty, true);
                    }
                };
            }

            // Asking again for a tap count that already has a recognizer keeps that recognizer and
            // does not subscribe the new handler.
            var tapGestureRecognizer = tapGestureRecognizers.FirstOrDefault(p => p.NumberOfTapsRequired == numberOfTapsRequired);
            if (tapGestureRecognizer == null)
            {
                // Cleared so that the next SizeChanged hands the enlarged list to the native
                // service.
                view.SetValue(TapGestureAttachedProperty, false);
                tapGestureRecognizer = new TapGestureRecognizer(1);
                tapGestureRecognizer.NumberOfTapsRequired = numberOfTapsRequired;
                tapGestureRecognizer.Tapped += onTapped;
                tapGestureRecognizers.Add(tapGestureRecognizer);
                view.SetValue(TapGesturesProperty, tapGestureRecognizers);
            }

            return view;
        }

        /// <summary>
        /// Removal calls the native Detach right away instead of waiting for a size change; a
        /// missing list, an empty list or an unknown count does nothing.
        /// </summary>
        public static void RemoveTap(VisualElement view, int numberOfTapsRequired)
        {
            var tapGestureRecognizers = view.GetValue(TapGesturesProperty) as IList<TapGestureRecognizer>;
            if (tapGestureRecognizers != null && tapGestureRecognizers.Count > 0)
            {
                var tapGestureRecognizer = tapGestureRecognizers.FirstOrDefault(p => p.NumberOfTapsRequired == numberOfTapsRequired);
                if (tapGestureRecognizer != null)
                {
                    DependencyService.Get<GestureNative>().Detach(view, tapGestureRecognizer);
                    tapGestureRecognizers.Remove(tapGestureRecognizer);
                    view.SetValue(TapGesturesProperty, tapGestureRecognizers);
                }
            }
        }

        public static void RemoveLongTap(VisualElement view)
        {
            // Clearing both the recognizer and its flag lets a later LongTap create and attach a
            // new one.
            var longTapGestureRecognizer = view.GetValue(LongTapGestureProperty) as LongTapGestureRecognizer;
            if (longTapGestureRecognizer != null)
            {
                DependencyService.Get<GestureNative>().Detach(view, longTapGestureRecognizer);
                view.ClearValue(LongTapGestureProperty);
                view.ClearValue(LongTapGestureAttachedProperty);
            }
        }
        #endregion


    }
}
