/*
 * Bindable element that holds a minimum press duration and raises Tapped with the tap's position.
 * The position is given in view and screen coordinates and as fractions of each size. The class
 * does not time presses itself: a caller invokes OnTapped with coordinates and sizes.
 */
using System;

using Xamarin.Forms;

namespace Cyteno.Core.Gestures.Recognizers
{
    public class LongTapGestureRecognizer : GestureRecognizer
    {
        /// <summary>
        /// Defaults to 0.5, matching the constructor's default argument.
        /// </summary>
        public static readonly BindableProperty MinimumSecondPressDurationProperty = BindableProperty.Create("MinimumSecondPressDuration", typeof(double), typeof(LongTapGestureRecognizer), 0.5);

        public event EventHandler<TappedEventArgs> Tapped;

        public double MinimumSecondPressDuration
        {
            get { return (double)GetValue(MinimumSecondPressDurationProperty); }
            set { SetValue(MinimumSecondPressDurationProperty, value); }
        }

        public LongTapGestureRecognizer(double minimumSecondPressDuration = 0.5)
        {
            // Stored through the bindable property, so bindings and styles can later change it.
            MinimumSecondPressDuration = minimumSecondPressDuration;
        }

        /// <summary>
        /// The fractions are plain ratios, not percentages: x 50 in a view 200 wide gives 0.25. A
        /// zero width or height gives infinity or NaN.
        /// </summary>
        public void OnTapped(VisualElement element, double xView, double yView, 
                             double xScreen, double yScreen, Size viewSize, Size screenSize)
        {
            // With no subscribers nothing is computed.
            if (Tapped != null)
            {
                Tapped(element, new TappedEventArgs
                {
                       XView = xView,
                       XViewPercent = xView / viewSize.Width,
                       YView = yView,
                       YViewPercent = yView / viewSize.Height,
                       XScreen = xScreen,
                       XScreenPercent = xScreen / screenSize.Width,
                       YScreen = yScreen,
                       YScreenPercent = yScreen / screenSize.Height
                });
            }
        }
    }
}
