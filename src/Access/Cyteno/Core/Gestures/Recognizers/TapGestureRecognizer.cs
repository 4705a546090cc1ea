/*
 * Bindable element that holds a required tap count and raises Tapped with the tap's position. The
 * position is given in view and screen coordinates and as fractions of view and screen size.
 * Counting taps happens outside this class, which only raises the event when OnTapped is called.
 */
using System;
using Xamarin.Forms;

namespace Cyteno.Core.Gestures.Recognizers
{
    public class TapGestureRecognizer : GestureRecognizer
    {
        /// <summary>
        /// Defaults to 1, matching the constructor's default argument.
        /// </summary>
        public static readonly BindableProperty NumberOfTapsRequiredProperty = BindableProperty.Create("NumberOfTapsRequired", typeof(int), typeof(TapGestureRecognizer), 1);

        public event EventHandler<TappedEventArgs> Tapped;

        public int NumberOfTapsRequired
        {
            get { return (int)GetValue(NumberOfTapsRequiredProperty); }
            set { SetValue(NumberOfTapsRequiredProperty, value); }
        }

        public TapGestureRecognizer(int numberOfTapsRequired = 1)
        {
            NumberOfTapsRequired = numberOfTapsRequired;
        }

        /// <summary>
        /// Fractions are ratios to the sizes: y 300 on a screen 600 high gives 0.5. A zero
        /// dimension gives infinity or NaN.
        /// </summary>
        public void OnTapped(VisualElement element, double xView, double yView, 
                             double xScreen, double yScreen, Size viewSize, Size screenSize)
        {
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
