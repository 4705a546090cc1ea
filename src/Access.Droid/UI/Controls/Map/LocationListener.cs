/*
 * Reads the device's last known network position for the map and keeps the map's camera following
 * new fixes. The constructor runs getContentValue at once, which registers this object with the
 * system LocationManager and fills MyLocation. From then on, OnLocationChanged animates the camera
 * for each update until StopUsingGPS removes the registration.
 */
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Widget;
using Android.Locations;
using System.Threading.Tasks;
using Cyteno.Core.Android;

using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.UI.Controls.Map
{
    public class LocationListener : Service, ILocationListener
    {
        /// <summary>
        /// Updates are delivered only after at least 10 meters of movement and at least one minute
        /// (60,000 ms) since the previous one.
        /// </summary>
        private const long MIN_DISTANCE_CHANGE_FOR_UPDATE = 10; // 10 meters
        private const long MIN_TIME_BW_UPDATES = 1000 * 60 * 1; // 1 minute

        private const string TAG = "[com.cyrodor.Access.Droid.UI.Controls.Map.LocationListener]";

        private GoogleMap iMap;
        private LocationManager iLocationManager;
        private double iLat;
        private double iLng;

        /// <summary>
        /// Null when the network provider is disabled or has no cached position.
        /// </summary>
        public Location MyLocation { get; private set; }

        public LocationListener(GoogleMap map)
        {
            iMap = map;
            getContentValue();
        }
        private Task<Location> getContentValue()
        {
            iLocationManager = (LocationManager)CytenoActivity.GetContext().GetSystemService(LocationService);
            // Only the network provider is used; when it is off, a toast is shown and no updates
            // are requested.
            if (iLocationManager.IsProviderEnabled(LocationManager.NetworkProvider))
            {
                iLocationManager.RequestLocationUpdates(LocationManager.NetworkProvider, MIN_TIME_BW_UPDATES, MIN_DISTANCE_CHANGE_FOR_UPDATE, this);
                if (iLocationManager != null)
                {
                    // The cached fix may be stale; fresher ones arrive later through
                    // OnLocationChanged.
                    MyLocation = iLocationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                    if (MyLocation != null)
                    {
                        iLat = MyLocation.Latitude;
                        iLng = MyLocation.Longitude;
                    }
                }
            }
            else
            {
                Toast.MakeText(CytenoActivity.GetContext(), "GPS is not enable !", ToastLength.Short).Show();
            }
            return Task.FromResult(MyLocation);
        }

        public override global::Android.OS.IBinder OnBind(Intent intent)
        {
            return null;
        }

        public void OnLocationChanged(Location location)
        {
            try
            {
                if (location != null && iMap != null)
                {
                    // Each fix recentres the map at zoom 13 with a 30 degree tilt and a 112.5
                    // degree bearing, replacing whatever view the user had.
                    CameraPosition cameraPosition = new CameraPosition(new global::Android.Gms.Maps.Model.LatLng(location.Latitude, location.Longitude), 13f, 30.0f, 112.5f);
                    iMap.AnimateCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition));
                }
            }
            catch (System.Exception ex)
            {
                // A failed animation is logged and that fix is dropped.
                Log.Debug(TAG, "Google Maps AnimateCamera error" + ex.Message);
            }
        }
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, global::Android.Locations.Availability status, global::Android.OS.Bundle extras)
        {
        }

        public void StopUsingGPS()
        {
            if (iLocationManager != null)
            {
                // Until this runs, the LocationManager keeps calling this object, and through it
                // the map.
                iLocationManager.RemoveUpdates(this);
            }
        }

    }
}
