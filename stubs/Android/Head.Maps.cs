// Stand-in for Google Maps on Android (Android.Gms.Maps, Android.Gms.Maps.Model) and
// Android.Locations, as the app head's map renderer (Access.Droid/UI/Controls/Map) calls them.
// Google Play services are not on this machine, so no map view gets a GoogleMap (the renderer's
// NativeMap stays null) and no location provider is enabled; the model types, the projection and
// the location math do their real work.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Graphics
{
    public class Point : Java.Lang.Object
    {
        public Point(int x, int y) { X = x; Y = y; }
        public int X { get; set; }
        public int Y { get; set; }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = Math.Max(-90, Math.Min(90, latitude));
            Longitude = longitude >= -180 && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target;
            Zoom = zoom;
            Tilt = tilt;
            Bearing = bearing;
        }

        public LatLng Target { get; }
        public float Zoom { get; }
        public float Tilt { get; }
        public float Bearing { get; }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(Android.Graphics.Bitmap bitmap, int resourceId) { Bitmap = bitmap; ResourceId = resourceId; }
        internal Android.Graphics.Bitmap Bitmap { get; }
        internal int ResourceId { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromBitmap(Android.Graphics.Bitmap image) => new BitmapDescriptor(image, 0);

        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(null, resourceId);
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }

        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public class Marker : Java.Lang.Object
    {
        internal Marker(MarkerOptions options)
        {
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public bool IsInfoWindowShown { get; private set; }

        public void ShowInfoWindow() => IsInfoWindowShown = true;

        public void HideInfoWindow() => IsInfoWindowShown = false;

        internal Action Removed;

        /// <summary>Takes the marker off its map.</summary>
        public void Remove() => Removed?.Invoke();
    }

    public class PolygonOptions : Java.Lang.Object
    {
        public IList<LatLng> Points { get; } = new List<LatLng>();
        public int StrokeColor { get; private set; }

        public PolygonOptions Add(LatLng point) { Points.Add(point); return this; }

        public PolygonOptions InvokeStrokeColor(int color) { StrokeColor = color; return this; }
    }

    public class Polygon : Java.Lang.Object
    {
        internal Polygon(PolygonOptions options) { Points = new List<LatLng>(options.Points); }
        public IList<LatLng> Points { get; }
        internal Action Removed;

        public void Remove() => Removed?.Invoke();
    }

    public class GroundOverlayOptions : Java.Lang.Object
    {
        public float AnchorU { get; private set; }
        public float AnchorV { get; private set; }
        public BitmapDescriptor Image { get; private set; }
        public float Bearing { get; private set; }
        public LatLng Location { get; private set; }
        public float Width { get; private set; }

        public GroundOverlayOptions Anchor(float u, float v) { AnchorU = u; AnchorV = v; return this; }
        public GroundOverlayOptions InvokeImage(BitmapDescriptor image) { Image = image; return this; }
        public GroundOverlayOptions InvokeBearing(float bearing) { Bearing = bearing; return this; }

        /// <summary>Places the overlay at the location, width metres wide.</summary>
        public GroundOverlayOptions Position(LatLng location, float width) { Location = location; Width = width; return this; }
    }

    public class GroundOverlay : Java.Lang.Object
    {
        internal GroundOverlay(GroundOverlayOptions options) { Options = options; }
        internal GroundOverlayOptions Options { get; }
        internal Action Removed;

        public void Remove() => Removed?.Invoke();
    }
}

namespace Android.Gms.Maps
{
    using Android.Gms.Maps.Model;

    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply) { Apply = apply; }
        internal Func<CameraPosition, CameraPosition> Apply { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate ZoomOut() => new CameraUpdate(p => new CameraPosition(p.Target, Math.Max(2f, p.Zoom - 1), p.Tilt, p.Bearing));

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(p => cameraPosition);
    }

    /// <summary>A map view: it gets a GoogleMap only from Google Play services, which this machine lacks.</summary>
    public class MapView : Android.Widget.LinearLayout
    {
        public MapView(Context context) : base(context) { }
    }

    public class Projection : Java.Lang.Object
    {
        readonly GoogleMap map;

        internal Projection(GoogleMap map) { this.map = map; }

        /// <summary>The position under a screen point, at the camera's zoom (Web Mercator, 256 px tiles).</summary>
        public LatLng FromScreenLocation(Android.Graphics.Point point)
        {
            var camera = map.CameraPosition;
            var scale = 256 * Math.Pow(2, camera.Zoom);
            double x = (camera.Target.Longitude + 180) / 360 * scale;
            var sin = Math.Sin(camera.Target.Latitude * Math.PI / 180);
            double y = (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * scale;
            x += point.X - map.Width / 2.0;
            y += point.Y - map.Height / 2.0;
            var longitude = x / scale * 360 - 180;
            var n = Math.PI - 2 * Math.PI * y / scale;
            var latitude = 180 / Math.PI * Math.Atan(Math.Sinh(n));
            return new LatLng(latitude, longitude);
        }
    }

    /// <summary>The Google map: it keeps its camera and what is added to it.</summary>
    public class GoogleMap : Java.Lang.Object
    {
        IInfoWindowAdapter infoWindowAdapter;
        IOnInfoWindowClickListener infoWindowClickListener;

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2f, 0f, 0f);
        public bool BuildingsEnabled { get; set; }
        public bool TrafficEnabled { get; set; }
        public bool IsIndoorEnabled { get; private set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public IList<Marker> Markers { get; } = new List<Marker>();
        public IList<Polygon> Polygons { get; } = new List<Polygon>();
        public IList<GroundOverlay> GroundOverlays { get; } = new List<GroundOverlay>();

        public Projection Projection => new Projection(this);

        public event EventHandler<CameraChangeEventArgs> CameraChange;
        public event EventHandler<MarkerClickEventArgs> MarkerClick;

        public bool SetIndoorEnabled(bool enabled) { IsIndoorEnabled = enabled; return true; }

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => infoWindowAdapter = adapter;

        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => infoWindowClickListener = listener;

        public void MoveCamera(CameraUpdate update)
        {
            CameraPosition = update.Apply(CameraPosition);
            CameraChange?.Invoke(this, new CameraChangeEventArgs(CameraPosition));
        }

        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options);
            Markers.Add(marker);
            marker.Removed = () => Markers.Remove(marker);
            return marker;
        }

        public Polygon AddPolygon(PolygonOptions options)
        {
            var polygon = new Polygon(options);
            Polygons.Add(polygon);
            polygon.Removed = () => Polygons.Remove(polygon);
            return polygon;
        }

        public GroundOverlay AddGroundOverlay(GroundOverlayOptions options)
        {
            var overlay = new GroundOverlay(options);
            GroundOverlays.Add(overlay);
            overlay.Removed = () => GroundOverlays.Remove(overlay);
            return overlay;
        }

        /// <summary>A tap on the marker: the MarkerClick handlers hear of it.</summary>
        public void ClickMarker(Marker marker) => MarkerClick?.Invoke(this, new MarkerClickEventArgs(marker));

        public class CameraChangeEventArgs : EventArgs
        {
            public CameraChangeEventArgs(CameraPosition position) { Position = position; }
            public CameraPosition Position { get; }
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
            public bool Handled { get; set; } = true;
        }

        public interface IInfoWindowAdapter : Android.Runtime.IJavaObject
        {
            Android.Views.View GetInfoContents(Marker marker);
            Android.Views.View GetInfoWindow(Marker marker);
        }

        public interface IOnInfoWindowClickListener : Android.Runtime.IJavaObject
        {
            void OnInfoWindowClick(Marker marker);
        }

        public interface IOnMarkerClickListener : Android.Runtime.IJavaObject
        {
            bool OnMarkerClick(Marker marker);
        }
    }
}

namespace Android.Locations
{
    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2,
    }

    public class Location : Java.Lang.Object
    {
        const double EarthRadius = 6371008.8;

        public Location(string provider) { Provider = provider; }

        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        /// <summary>The initial bearing, in degrees east of true north, of the great circle to dest.</summary>
        public float BearingTo(Location dest)
        {
            double f1 = Latitude * Math.PI / 180, f2 = dest.Latitude * Math.PI / 180;
            double dl = (dest.Longitude - Longitude) * Math.PI / 180;
            double y = Math.Sin(dl) * Math.Cos(f2);
            double x = Math.Cos(f1) * Math.Sin(f2) - Math.Sin(f1) * Math.Cos(f2) * Math.Cos(dl);
            return (float)(Math.Atan2(y, x) * 180 / Math.PI);
        }

        /// <summary>The great-circle distance to dest, in metres.</summary>
        public float DistanceTo(Location dest)
        {
            double f1 = Latitude * Math.PI / 180, f2 = dest.Latitude * Math.PI / 180;
            double df = f2 - f1, dl = (dest.Longitude - Longitude) * Math.PI / 180;
            double a = Math.Sin(df / 2) * Math.Sin(df / 2) + Math.Cos(f1) * Math.Cos(f2) * Math.Sin(dl / 2) * Math.Sin(dl / 2);
            return (float)(EarthRadius * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a)));
        }
    }

    public interface ILocationListener : Android.Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
    }

    /// <summary>This machine has no location provider enabled and no known location.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        readonly List<ILocationListener> listeners = new List<ILocationListener>();

        public bool IsProviderEnabled(string provider) => false;

        public Location GetLastKnownLocation(string provider) => null;

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener) => listeners.Add(listener);

        public void RemoveUpdates(ILocationListener listener) => listeners.Remove(listener);
    }
}
