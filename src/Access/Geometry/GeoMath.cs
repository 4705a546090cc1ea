using System;

namespace com.cyrodor.Access.Geometry
{
    /// <summary>
    /// Distances on the earth, in meters, between points given as latitude and longitude in
    /// degrees (the geofence shapes: Circle, PolyGon).
    /// </summary>
    public static class GeoMath
    {
        private const double EARTH_RADIUS_METERS = 6371000d;

        /// <summary>
        /// Great-circle (haversine) distance between two points.
        /// </summary>
        public static double GetShortestDistance(double lat1, double lng1, double lat2, double lng2)
        {
            var dLat = ToRadians(lat2 - lat1);
            var dLng = ToRadians(lng2 - lng1);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                    + Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return EARTH_RADIUS_METERS * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>
        /// Distance from a point to the segment between two points. The segment is projected onto
        /// a plane around the point, which is exact enough at geofence sizes.
        /// </summary>
        public static double GetShortestDistance(double lat, double lng, double lat1, double lng1, double lat2, double lng2)
        {
            var cosLat = Math.Cos(ToRadians(lat));
            // Meters east (x) and north (y) of the point.
            var x1 = ToRadians(lng1 - lng) * cosLat * EARTH_RADIUS_METERS;
            var y1 = ToRadians(lat1 - lat) * EARTH_RADIUS_METERS;
            var x2 = ToRadians(lng2 - lng) * cosLat * EARTH_RADIUS_METERS;
            var y2 = ToRadians(lat2 - lat) * EARTH_RADIUS_METERS;

            var dx = x2 - x1;
            var dy = y2 - y1;
            var lengthSquared = dx * dx + dy * dy;
            // The nearest point of the segment: its start, its end, or the foot of the perpendicular.
            var t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, -(x1 * dx + y1 * dy) / lengthSquared));
            var nx = x1 + t * dx;
            var ny = y1 + t * dy;
            return Math.Sqrt(nx * nx + ny * ny);
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180d;
        }
    }
}
