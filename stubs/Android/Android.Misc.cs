// Stand-in for Android.Util, Android.Text, Android.Hardware, Android.Net, Java.Util, Java.IO, Java.Security, Org.Json
// and the AndroidX helpers (ResourcesCompat, ContextCompat, LocalBroadcastManager) that the Android
// parts call (Mono.Android and its bindings).
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Util
{
    /// <summary>Attributes of a view from a layout file; views here are made in code, with none.</summary>
    public interface IAttributeSet : IJavaObject
    {
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public const int DensityDefault = 160;

        /// <summary>This machine has no screen: the baseline density and no pixels.</summary>
        public float Density { get; set; } = 1f;
        public float ScaledDensity { get; set; } = 1f;
        public int DensityDpi { get; set; } = DensityDefault;
        public float Xdpi { get; set; } = DensityDefault;
        public float Ydpi { get; set; } = DensityDefault;
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Px: return value;
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return 0;
            }
        }
    }

    /// <summary>The system log: lines go to this process's debug output.</summary>
    public static class Log
    {
        static int Write(string level, string tag, string msg)
        {
            var line = level + "/" + tag + ": " + msg;
            System.Diagnostics.Debug.WriteLine(line);
            return line.Length;
        }

        public static int Verbose(string tag, string msg) => Write("V", tag, msg);
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        TextVariationPassword = 128,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
    }

    public interface IInputFilter : IJavaObject
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }

        /// <summary>Keeps as much of the new text as fits in Max characters: null accepts it all, an empty text refuses it.</summary>
        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var keep = Max - ((dest?.ToString().Length ?? 0) - (dend - dstart));
            if (keep <= 0) return new Java.Lang.String(string.Empty);
            if (keep >= end - start) return null;
            return new Java.Lang.String(source.ToString().Substring(start, keep));
        }
    }
}

namespace Android.Text.Util
{
    [Flags]
    public enum MatchOptions
    {
        WebUrls = 1,
        EmailAddresses = 2,
        PhoneNumbers = 4,
        MapAddresses = 8,
        All = 15,
    }
}

namespace Android.Text.Method
{
    public interface ITransformationMethod : IJavaObject
    {
    }

    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        /// <summary>Whether this machine's culture writes times on a 24-hour clock.</summary>
        public static bool Is24HourFormat(Context context) => CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("H");
    }
}

namespace Android.Hardware
{
    public enum SensorType
    {
        Accelerometer = 1,
        MagneticField = 2,
        Orientation = 3,
        Gyroscope = 4,
        Light = 5,
        Proximity = 8,
    }

    public enum SensorDelay
    {
        Fastest = 0,
        Game = 1,
        Ui = 2,
        Normal = 3,
    }

    public enum SensorStatus
    {
        NoContact = -1,
        Unreliable = 0,
        AccuracyLow = 1,
        AccuracyMedium = 2,
        AccuracyHigh = 3,
    }

    public class Sensor : Java.Lang.Object
    {
        internal Sensor(SensorType type) { Type = type; }
        public SensorType Type { get; }
    }

    /// <summary>Readings of a sensor: values as the sensor gives them (for an accelerometer, m/s² on x, y, z).</summary>
    public class SensorEvent : Java.Lang.Object
    {
        public SensorEvent(Sensor sensor, float[] values) { Sensor = sensor; Values = values; Timestamp = DateTime.UtcNow.Ticks * 100; }
        public Sensor Sensor { get; }
        public IList<float> Values { get; }
        public long Timestamp { get; }
        public SensorStatus Accuracy { get; } = SensorStatus.AccuracyHigh;
    }

    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    /// <summary>
    /// The sensor service: it keeps which listener listens to which sensor. This machine has no
    /// sensor hardware, so no reading ever comes from it.
    /// </summary>
    public class SensorManager : Java.Lang.Object
    {
        public const float GravityEarth = 9.80665f;

        readonly Dictionary<SensorType, Sensor> sensors = new Dictionary<SensorType, Sensor>();
        readonly Dictionary<ISensorEventListener, List<Sensor>> listeners = new Dictionary<ISensorEventListener, List<Sensor>>();

        public Sensor GetDefaultSensor(SensorType type)
        {
            lock (sensors)
            {
                if (!sensors.TryGetValue(type, out var sensor)) sensors[type] = sensor = new Sensor(type);
                return sensor;
            }
        }

        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs)
        {
            if (listener == null || sensor == null) return false;
            lock (listeners)
            {
                if (!listeners.TryGetValue(listener, out var list)) listeners[listener] = list = new List<Sensor>();
                if (!list.Contains(sensor)) list.Add(sensor);
            }
            return true;
        }

        public void UnregisterListener(ISensorEventListener listener)
        {
            lock (listeners) listeners.Remove(listener);
        }

        /// <summary>The listeners registered for sensor.</summary>
        public IList<ISensorEventListener> GetListeners(Sensor sensor)
        {
            lock (listeners)
            {
                var result = new List<ISensorEventListener>();
                foreach (var pair in listeners)
                    if (pair.Value.Contains(sensor)) result.Add(pair.Key);
                return result;
            }
        }
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        readonly CultureInfo culture;
        Locale(CultureInfo culture) { this.culture = culture; }

        /// <summary>This machine's culture.</summary>
        public static Locale Default => new Locale(CultureInfo.CurrentCulture);

        public string Language => culture.TwoLetterISOLanguageName;
        public string Country => culture.Name.Contains("-") ? culture.Name.Substring(culture.Name.LastIndexOf('-') + 1) : string.Empty;

        /// <summary>language_COUNTRY, e.g. en_US.</summary>
        public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string CanonicalPath => new System.IO.FileInfo(AbsolutePath).ResolveLinkTarget(true)?.FullName ?? AbsolutePath;

        public static readonly string Separator = System.IO.Path.DirectorySeparatorChar.ToString();
        public string Parent => System.IO.Path.GetDirectoryName(Path.TrimEnd(System.IO.Path.DirectorySeparatorChar)) is string p && p.Length > 0 ? p : null;
        public File ParentFile => Parent == null ? null : new File(Parent);
        public bool IsDirectory => System.IO.Directory.Exists(Path);
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public bool Mkdirs()
        {
            if (IsDirectory) return false;
            try { System.IO.Directory.CreateDirectory(Path); return true; }
            catch (System.IO.IOException) { return false; }
            catch (System.UnauthorizedAccessException) { return false; }
        }
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id, theme);
    }
}

namespace Android.Util
{
    public class Pair : Java.Lang.Object
    {
        public Pair(Java.Lang.Object first, Java.Lang.Object second) { First = first; Second = second; }
        public Java.Lang.Object First { get; }
        public Java.Lang.Object Second { get; }
    }
}

namespace Android.Runtime
{
    public static class JavaList<T>
    {
        /// <summary>The list a JNI reference names (null for none).</summary>
        public static System.Collections.Generic.IList<T> FromJniHandle(System.IntPtr handle, JniHandleOwnership transfer)
        {
            var value = Java.Interop.JniReferences.Get(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef) JNIEnv.DeleteLocalRef(handle);
            if (value == null) return null;
            return value as System.Collections.Generic.IList<T> ?? new System.Collections.Generic.List<T>((System.Collections.Generic.IEnumerable<T>)value);
        }

        public static System.IntPtr ToLocalJniHandle(System.Collections.Generic.IList<T> items) => Java.Interop.JniReferences.Add(items);
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly System.Uri uri;
        readonly string text;
        Uri(string text) { this.text = text; System.Uri.TryCreate(text, System.UriKind.RelativeOrAbsolute, out uri); }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public string Scheme => uri != null && uri.IsAbsoluteUri ? uri.Scheme : null;
        public string Host => uri != null && uri.IsAbsoluteUri ? uri.Host : null;
        public string Path => uri != null && uri.IsAbsoluteUri ? uri.AbsolutePath : text;
        public string Query => uri != null && uri.IsAbsoluteUri && uri.Query.Length > 0 ? uri.Query.Substring(1) : null;
        public string GetQueryParameter(string key)
        {
            if (Query == null) return null;
            foreach (var part in Query.Split('&'))
            {
                var kv = part.Split(new[] { '=' }, 2);
                if (System.Uri.UnescapeDataString(kv[0]) == key) return kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : string.Empty;
            }
            return null;
        }
        public override string ToString() => text;
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Android.Content.PM.Permission CheckSelfPermission(Android.Content.Context context, string permission) => context.CheckSelfPermission(permission);

        public static Drawable GetDrawable(Android.Content.Context context, int id) => context.Resources.GetDrawable(id, null);
    }
}

namespace AndroidX.LocalBroadcastManager.Content
{
    /// <summary>Broadcasts within this process only.</summary>
    public class LocalBroadcastManager : Java.Lang.Object
    {
        static readonly LocalBroadcastManager instance = new LocalBroadcastManager();
        readonly List<(Android.Content.BroadcastReceiver receiver, Android.Content.IntentFilter filter)> receivers = new List<(Android.Content.BroadcastReceiver, Android.Content.IntentFilter)>();
        Android.Content.Context context;

        public static LocalBroadcastManager GetInstance(Android.Content.Context context)
        {
            instance.context ??= context.ApplicationContext ?? context;
            return instance;
        }

        public void RegisterReceiver(Android.Content.BroadcastReceiver receiver, Android.Content.IntentFilter filter)
        {
            lock (receivers) receivers.Add((receiver, filter));
        }

        public void UnregisterReceiver(Android.Content.BroadcastReceiver receiver)
        {
            lock (receivers) receivers.RemoveAll(r => r.receiver == receiver);
        }

        public void SendBroadcastSync(Android.Content.Intent intent) => SendBroadcast(intent);

        public bool SendBroadcast(Android.Content.Intent intent)
        {
            (Android.Content.BroadcastReceiver receiver, Android.Content.IntentFilter filter)[] targets;
            lock (receivers) targets = receivers.FindAll(r => r.filter.HasAction(intent.Action)).ToArray();
            foreach (var target in targets) target.receiver.OnReceive(context, intent);
            return targets.Length > 0;
        }
    }
}

namespace Java.Security
{
    /// <summary>A message digest, computed with .NET's own algorithms.</summary>
    public class MessageDigest : Java.Lang.Object
    {
        readonly System.Security.Cryptography.IncrementalHash hash;
        MessageDigest(System.Security.Cryptography.HashAlgorithmName name) { hash = System.Security.Cryptography.IncrementalHash.CreateHash(name); }

        public static MessageDigest GetInstance(string algorithm)
        {
            switch (algorithm.ToUpperInvariant().Replace("-", ""))
            {
                case "MD5": return new MessageDigest(System.Security.Cryptography.HashAlgorithmName.MD5);
                case "SHA1": return new MessageDigest(System.Security.Cryptography.HashAlgorithmName.SHA1);
                case "SHA256": return new MessageDigest(System.Security.Cryptography.HashAlgorithmName.SHA256);
                case "SHA512": return new MessageDigest(System.Security.Cryptography.HashAlgorithmName.SHA512);
                default: throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            }
        }

        public void Update(byte[] input) => hash.AppendData(input);

        public byte[] Digest() => hash.GetHashAndReset();

        public byte[] Digest(byte[] input)
        {
            Update(input);
            return Digest();
        }
    }

    public class NoSuchAlgorithmException : Java.Lang.Exception
    {
        public NoSuchAlgorithmException(string message) : base(message) { }
    }
}
