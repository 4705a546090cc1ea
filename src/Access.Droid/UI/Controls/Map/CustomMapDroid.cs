/*
 * Renders the shared CustomMap on Google Maps, mirroring its pins, image overlays and polygon
 * overlays as native markers, ground overlays and one polygon. OnElementChanged binds the native
 * map, centres it on the last known network location, and subscribes to camera changes and marker
 * clicks. From then on, OnElementPropertyChanged rebuilds whichever collection changed from the
 * element's current data. The native objects created here are kept in fields so that each rebuild
 * can remove them first, and camera moves write the visible centre back into the element's Region.
 */
using System;
using System.Collections.Generic;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;
using Android.Widget;
using com.cyrodor.Access.Droid.UI.Controls.Map;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using Cyteno.Core.Android;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;
using CustomMap = com.cyrodor.Access.UI.Controls.CustomMap;

[assembly: ExportRenderer(typeof(CustomMap), typeof(CustomMapDroid))]
namespace com.cyrodor.Access.Droid.UI.Controls.Map
{
    public class CustomMapDroid : MapRenderer, GoogleMap.IOnMarkerClickListener, GoogleMap.IOnInfoWindowClickListener
    {
        private const string TAG = "[com.cyrodor.Access.Droid.UI.Controls.Map.CustomMapDroid]";

        /// <summary>
        /// iControl, iMap and iPcl are set in OnElementChanged; the update methods read them and
        /// return early or skip work while the map is null.
        /// </summary>
        private MapView iControl;
        private GoogleMap iMap;
        private CustomMap iPcl;
        private PolygonOptions iPolygon;
        private global::Android.Gms.Maps.Model.Polygon iPolygonShape;
        /// <summary>
        /// Tracks only the overlays actually added to the map, so updateGroundOverlay can remove
        /// exactly those before adding the new set.
        /// </summary>
        private readonly List<global::Android.Gms.Maps.Model.GroundOverlay> iGroundOverlays = new List<global::Android.Gms.Maps.Model.GroundOverlay>();
        private readonly List<Marker> iMarkers = new List<Marker>();

        public CustomMapDroid()
        {
        }

        /// <summary>
        /// The camera handler is detached here so the native map stops calling back into this
        /// renderer once it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (iMap != null)
            {
                iMap.CameraChange -= onCameraChange;
            }
            base.Dispose(disposing);
        }
        private void onCameraChange(object sender, GoogleMap.CameraChangeEventArgs e)
        {
            if (iMap != null)
            {
                // The screen centre is half the control size: a 1080 by 1920 pixel view gives
                // pixel (540, 960), which the map projection turns into a latitude and longitude.
                var centerPixel = new global::Android.Graphics.Point(iControl.Width / 2, iControl.Height / 2);
                global::Android.Gms.Maps.Model.LatLng centerPosition = iMap.Projection.FromScreenLocation(centerPixel);
                // Region holds latitude in X and longitude in Y, and its size is the control's
                // pixel width and height, not a span in degrees.
                iPcl.Region = new Rectangle(centerPosition.Latitude, centerPosition.Longitude, iControl.Width, iControl.Height);
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Maps.Map> e)
        {
            base.OnElementChanged(e);
            // Without a native map, a toast is shown and no setup happens, so later property
            // changes find iMap null and do nothing.
            if (NativeMap == null)
            {
                Toast.MakeText(Context, TranslationData.BUILDING_MAP_NATIVE, ToastLength.Short).Show();
                return;
            }
            iControl = Control;
            if (iControl == null)
            {
                // A MapView is created only when the base renderer left no native control.
                SetNativeControl(new MapView(Context));
                iControl = Control;
            }
            iPcl = e.NewElement as CustomMap;

            iControl.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            iMap = NativeMap;
            if (iMap != null)
            {
                // ZoomOut moves the camera out one zoom level from wherever it starts.
                iMap.MoveCamera(CameraUpdateFactory.ZoomOut());
                iMap.SetOnInfoWindowClickListener(this);
                // Building the listener registers it for network location updates, which from then
                // on animate this map's camera.
                LocationListener lLocMgr = new LocationListener(iMap);
                global::Android.Locations.Location lLastKnownLocation = lLocMgr.MyLocation;
                if (lLastKnownLocation != null)
                {
                    var lLatlng = new global::Android.Gms.Maps.Model.LatLng(lLastKnownLocation.Latitude, lLastKnownLocation.Longitude);
                    // Indoor maps, buildings and traffic are turned on only when a last known
                    // location exists.
                    iMap.SetIndoorEnabled(true);
                    iMap.BuildingsEnabled = true;
                    iMap.TrafficEnabled = true;
                    zoomCenter(lLatlng);
                }

                iMap.CameraChange += onCameraChange;
                // Every marker click calls performPinAction with the element's TappedPin callback.
                iMap.MarkerClick += (sender, ed) =>
                {
                    performPinAction(iPcl.TappedPin, ed.Marker);
                    return;
                };
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            Log.Debug(TAG, "OnElementPropertyChanged()");
            var propertyName = e.PropertyName;
            // Changes that arrive before the element and native control exist are ignored; the
            // rebuild happens on the next change of that property.
            if (iPcl == null || Control == null)
            {
                Log.Debug(TAG, "Element or Control is null");
                return;
            }
            Log.Debug(TAG, "Property changed = " + propertyName);

            // Only the three overlay properties trigger a rebuild, and each rebuild replaces the
            // whole set for that property.
            if (string.Equals(propertyName, CustomMap.PinsProperty.PropertyName))
            {
                updateMarkers();
            }
            else if (string.Equals(propertyName, CustomMap.ImageOverlaysProperty.PropertyName))
            {
                updateGroundOverlay();
            }
            else if (string.Equals(propertyName, CustomMap.PolygonOverlaysProperty.PropertyName))
            {
                updatePolygons();
            }
        }
        public void OnInfoWindowClick(global::Android.Gms.Maps.Model.Marker marker)
        {
            Toast.MakeText(Context, "OnInfoWindowClick", ToastLength.Short).Show();
        }

        /// <summary>
        /// Layout is skipped entirely while there is no native map.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            if (NativeMap == null)
            {
                return;
            }
            base.OnLayout(changed, left, top, right, bottom);
        }

        /// <summary>
        /// Centres and zooms on the clicked marker and returns true, which tells Google Maps the
        /// click is handled so its default behaviour does not run.
        /// </summary>
        public bool OnMarkerClick(global::Android.Gms.Maps.Model.Marker marker)
        {
            zoomCenter(marker.Position);
            return true;
        }
        public void performPinAction(Action<CustomPin> act, global::Android.Gms.Maps.Model.Marker marker)
        {
            Log.Debug(TAG, "performPinAction()");
            Log.Debug(TAG, "Getting pin");
            // Nothing happens when no TappedPin callback is set.
            if (act == null || marker == null)
            {
                Log.Debug(TAG, "TappedPin is not set");
                return;
            }
            var pins = iPcl.CustomPins;
            // The callback is invoked once for every pin in CustomPins, in list order; the marker
            // itself is only checked for null.
            for (int p = 0, c = pins.Count; p < c; p++)
            {
                CustomPin cp = pins[p];
                act(cp);
            }
        }

        /// <summary>
        /// Each change removes the existing ground overlays and adds every overlay again.
        /// </summary>
        private void updateGroundOverlay()
        {
            foreach (var groundOverlay in iGroundOverlays)
            {
                groundOverlay.Remove();
            }
            iGroundOverlays.Clear();
            var overlays = iPcl.ImageOverlays;
            for (int o = 0, c = overlays.Count; o < c; o++)
            {
                ImageOverlay io = overlays[o];
                global::Android.Gms.Maps.Model.BitmapDescriptor image = null;
                // Pictures given as bytes are decoded, and an overlay with no bytes falls back to
                // the Template drawable. If decoding returns null, the descriptor stays null and
                // is passed on as is.
                if (io.Image != null)
                {
                    var bitmap = global::Android.Graphics.BitmapFactory.DecodeByteArray(io.Image, 0, io.Image.Length);
                    if (bitmap != null)
                    {
                        image = BitmapDescriptorFactory.FromBitmap(bitmap);
                    }
                }
                else
                {
                    image = BitmapDescriptorFactory.FromResource(Resource.Drawable.Template);
                }
                if (iMap != null)
                {
                    // TopLeft is passed as the anchor point and BotRight as the second point;
                    // BuildGroundOverlay derives the size and rotation from this pair.
                    iGroundOverlays.Add(iMap.AddGroundOverlay(MapUtils.BuildGroundOverlay(image, MapUtils.LatLngFromPoint(io.TopLeft), MapUtils.LatLngFromPoint(io.BotRight))));
                }
            }
        }
        private void updateMarkers()
        {
            if (iMap == null)
            {
                return;
            }
            foreach (var oldMarker in iMarkers)
            {
                // Old markers are removed from the map first, so repeated pin updates do not stack
                // duplicates.
                oldMarker.Remove();
            }
            iMarkers.Clear();
            var pins = iPcl.CustomPins;
            var length = pins.Count;
            for (int p = 0; p < length; p++)
            {
                MarkerOptions mo = new MarkerOptions();
                CustomPin cp = pins[p];
                Xamarin.Forms.Maps.Position pos = cp.Position;
                mo.SetPosition(MapUtils.PositionToLatLng(pos));
                // The pin's Title goes into the marker snippet and its Subtitle into the marker
                // title, which InfoWindowView shows as two lines.
                mo.SetSnippet(cp.Title);
                mo.SetTitle(cp.Subtitle);
                // The icon is looked up by the drawable name held in cp.Image.
                mo.SetIcon(BitmapDescriptorFactory.FromResource(ResourceManager.GetDrawableByName(cp.Image)));
                Marker marker = iMap.AddMarker(mo);
                iMarkers.Add(marker);
                InfoWindowAdapter infoWindowAdapter = new InfoWindowAdapter(Context);
                // The adapter is replaced for every pin, so the last one created serves all
                // markers.
                iMap.SetInfoWindowAdapter(infoWindowAdapter);
                // Google Maps shows one info window at a time, so after the loop only the last
                // pin's window stays open.
                marker.ShowInfoWindow();
            }
        }
        private void updatePolygons()
        {
            if (iMap == null)
            {
                return;
            }
            Log.Debug(TAG, "Handle polygon overlay changed");
            if (iPolygon != null)
            {
                Log.Debug(TAG, "Clear old polygon overlays");
                // Only the drawn shape needs removing; the options object is rebuilt from scratch
                // below.
                iPolygonShape?.Remove();
                iPolygonShape = null;
                iPolygon = null;
            }
            var polygonsOverlays = iPcl.PolygonOverlays;
            iPolygon = new PolygonOptions();
            iPolygon.InvokeStrokeColor((int)Android.Graphics.Color.Blue);
            // All points of all polygon overlays go into the same options, so they form one
            // polygon: two overlays of 3 and 4 points give a single 7-vertex shape.
            for (int p = 0, c = polygonsOverlays.Count; p < c; p++)
            {
                Xamarin.Forms.Point[] points = polygonsOverlays[p].Points;
                var length = points.Length;
                for (int q = 0; q < length; q++)
                {
                    iPolygon.Add(MapUtils.LatLngFromPoint(points[q]));
                }
            }
            iPolygonShape = iMap.AddPolygon(iPolygon);
        }
        private void zoomCenter(global::Android.Gms.Maps.Model.LatLng latLng)
        {
            if (iMap == null)
            {
                return;
            }
            try
            {
                if (latLng != null && iMap != null)
                {
                    // Zoom 20 is a building-level close-up, with a 40 degree tilt and the map
                    // rotated 10 degrees from north.
                    CameraPosition cameraPosition = new CameraPosition(latLng, 20.0f, 40.0f, 10.0f);
                    iMap.AnimateCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition));
                }
            }
            catch (Exception ex)
            {
                // Camera failures are only logged, so a bad position leaves the camera where it
                // was.
                Log.Debug(TAG, ex.Message);
            }
        }
    }
}
