/*
 * Converts between Xamarin.Forms points and positions, Google Maps LatLng and Android Location,
 * and builds ground overlay options from two corner points.
 */
using Android.Gms.Maps.Model;
using com.cyrodor.Access.UI.Controls;
using xPoint = Xamarin.Forms.Point;
using xPosition = Xamarin.Forms.Maps.Position;

namespace com.cyrodor.Access.Droid.UI.Controls.Map
{
    public static class MapUtils
    {
        public static GroundOverlayOptions BuildGroundOverlay(BitmapDescriptor image, LatLng sw, LatLng nw)
        {
            GroundOverlayOptions lGroundOverlay = new GroundOverlayOptions();
            // Anchor (0, 1) is the image's bottom-left corner, which is pinned to the first point.
            lGroundOverlay.Anchor(0.0f, 1.0f);
            lGroundOverlay.InvokeImage(image);

            Android.Locations.Location point1location = LocationFromLatLng(sw);
            Android.Locations.Location point2location = LocationFromLatLng(nw);
            // The image is rotated by the bearing from the first point to the second, and its
            // width is set to their distance in meters. A second point 100 m due east gives
            // bearing 90 and width 100 m, with the height following the image's aspect ratio.
            float lBearing = point1location.BearingTo(point2location);
            lGroundOverlay.InvokeBearing(lBearing);

            var lDistance = point1location.DistanceTo(point2location);

            lGroundOverlay.Position(sw, lDistance);
            return lGroundOverlay;
        }
        public static LatLng LatLngFromPoint(xPoint point)
        {
            // X is read as latitude and Y as longitude.
            return new LatLng(point.X, point.Y);
        }
        public static Android.Locations.Location LocationFromLatLng(LatLng latLng)
        {
            return new Android.Locations.Location("")
            {
                Latitude = latLng.Latitude,
                Longitude = latLng.Longitude
            };
        }
        public static LatLng PositionToLatLng(xPosition position)
        {
            return new LatLng(position.Latitude, position.Longitude);
        }
    }
}
