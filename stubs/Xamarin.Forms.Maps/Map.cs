// Stand-in for Xamarin.Forms.Maps (the package is not served here): the map view and the position
// type that the app's own map control builds on; the drawing is the platform renderer's.
using Xamarin.Forms;

namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
        public static readonly BindableProperty IsShowingUserProperty =
            BindableProperty.Create(nameof(IsShowingUser), typeof(bool), typeof(Map), false);

        public bool IsShowingUser
        {
            get { return (bool)GetValue(IsShowingUserProperty); }
            set { SetValue(IsShowingUserProperty, value); }
        }
    }

    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = System.Math.Min(System.Math.Max(latitude, -90.0), 90.0);
            Longitude = System.Math.Min(System.Math.Max(longitude, -180.0), 180.0);
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
