// Stand-in for the Android types the app head's media service (MediaDroid) takes and reads
// pictures with: parcelable extras, content values, the activities that can handle an intent, the
// rotation matrix and the EXIF reader. There is no camera, gallery or media provider on this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Android.OS
{
    /// <summary>A value an intent can carry as an extra.</summary>
    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }
}

namespace Android.Content
{
    /// <summary>The column values of a row to insert through a content resolver.</summary>
    public class ContentValues : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Put(string key, string value) => values[key] = value;
        public int Size() => values.Count;
    }
}

namespace Android.Content.PM
{
    /// <summary>An activity, as its manifest declares it.</summary>
    public class ActivityInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string Name { get; set; }
    }

    /// <summary>An activity that can handle an intent.</summary>
    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
    }
}

namespace Android.Graphics
{
    /// <summary>A 3x3 transform; the app only rotates with it.</summary>
    public class Matrix : Java.Lang.Object
    {
        /// <summary>The rotation in degrees this matrix applies.</summary>
        public float Degrees { get; private set; }

        public bool PreRotate(float degrees)
        {
            Degrees = (Degrees + degrees) % 360f;
            return true;
        }
    }
}

namespace Android.Media
{
    /// <summary>Reads the EXIF tags of a JPEG file (here: the GPS position).</summary>
    public class ExifInterface : Java.Lang.Object
    {
        readonly string filename;

        public ExifInterface(string filename)
        {
            if (filename == null) throw new ArgumentNullException(nameof(filename));
            this.filename = filename;
        }

        /// <summary>
        /// Fills output with latitude and longitude in degrees when the file holds a GPS position;
        /// false when it holds none (or is no JPEG with EXIF data).
        /// </summary>
        public bool GetLatLong(float[] output)
        {
            byte[] data;
            try { data = System.IO.File.ReadAllBytes(filename); }
            catch (System.IO.IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }

            var gps = ReadGps(data);
            if (gps == null) return false;
            output[0] = gps.Value.Item1;
            output[1] = gps.Value.Item2;
            return true;
        }

        // JPEG APP1 "Exif" segment -> TIFF header -> IFD0 -> GPS IFD (tag 0x8825): tags 1-4.
        static (float, float)? ReadGps(byte[] d)
        {
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return null;
            int p = 2;
            while (p + 4 <= d.Length && d[p] == 0xFF)
            {
                int marker = d[p + 1];
                int len = d[p + 2] << 8 | d[p + 3];
                if (marker == 0xE1 && p + 10 <= d.Length && Encoding.ASCII.GetString(d, p + 4, 4) == "Exif")
                    return ReadTiff(d, p + 10, Math.Min(d.Length, p + 2 + len));
                if (marker == 0xDA) break;
                p += 2 + len;
            }
            return null;
        }

        static (float, float)? ReadTiff(byte[] d, int t, int end)
        {
            if (t + 8 > end) return null;
            bool le = d[t] == 'I';
            int U16(int o) => o < 0 || o + 2 > end ? -1 : le ? d[o] | d[o + 1] << 8 : d[o] << 8 | d[o + 1];
            long U32(int o) => o < 0 || o + 4 > end ? -1 : le ? (uint)(d[o] | d[o + 1] << 8 | d[o + 2] << 16 | d[o + 3] << 24) : (uint)(d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3]);

            Dictionary<int, int> Entries(long ifd)
            {
                var map = new Dictionary<int, int>();
                int at = t + (int)ifd;
                int n = U16(at);
                for (int i = 0; i < n && at + 2 + i * 12 + 12 <= end; i++)
                {
                    int e = at + 2 + i * 12;
                    map[U16(e)] = e;
                }
                return map;
            }

            var ifd0 = Entries(U32(t + 4));
            if (ifd0.Count == 0) return null;
            if (!ifd0.TryGetValue(0x8825, out var gpsEntry)) return null;
            var gps = Entries(U32(gpsEntry + 8));
            if (!gps.TryGetValue(2, out var latE) || !gps.TryGetValue(4, out var lonE)) return null;

            double Degrees(int entry)
            {
                int off = t + (int)U32(entry + 8);
                double r(int k) { long den = U32(off + k * 8 + 4); return den <= 0 ? 0 : (double)U32(off + k * 8) / den; }
                return r(0) + r(1) / 60d + r(2) / 3600d;
            }
            char Ref(int tag) => gps.TryGetValue(tag, out var e) ? (char)d[e + 8] : 'N';

            double lat = Degrees(latE) * (Ref(1) == 'S' ? -1 : 1);
            double lon = Degrees(lonE) * (Ref(3) == 'W' ? -1 : 1);
            return ((float)lat, (float)lon);
        }
    }
}
