// Stand-in for the parts of Android.App, Android.Preferences, Android.Util.Base64, Android.Gms.Common,
// AndroidX.Core.App and AndroidX.AppCompat that the app head calls: alarms, pending intents,
// notifications and their channels, the night-mode switch and the shared preferences, as a process
// with no device keeps them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1,
        ElapsedRealtimeWakeup = 2,
        ElapsedRealtime = 3,
    }

    /// <summary>Keeps the alarms set: no clock fires them on this machine.</summary>
    public class AlarmManager : Java.Lang.Object
    {
        readonly Dictionary<PendingIntent, (AlarmType type, long triggerAtMillis)> alarms = new Dictionary<PendingIntent, (AlarmType, long)>();

        /// <summary>The alarm set for the pending intent, or null; a later Set with an equal pending intent replaces it.</summary>
        public (AlarmType type, long triggerAtMillis)? GetAlarm(PendingIntent operation)
        {
            lock (alarms) return alarms.TryGetValue(operation, out var alarm) ? alarm : null;
        }

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            lock (alarms) alarms[operation] = (type, triggerAtMillis);
        }

        public void Cancel(PendingIntent operation)
        {
            lock (alarms) alarms.Remove(operation);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        NoCreate = 536870912,
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728,
        Immutable = 67108864,
        Mutable = 33554432,
    }

    /// <summary>An intent to be sent later; two pending intents are equal when their kind, request code and target match.</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        enum Kind { Activity, Broadcast, Service }

        readonly Kind kind;
        readonly Context context;
        readonly int requestCode;

        PendingIntent(Kind kind, Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            this.kind = kind;
            this.context = context;
            this.requestCode = requestCode;
            Intent = intent;
            Flags = flags;
        }

        public Intent Intent { get; }

        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kind.Activity, context, requestCode, intent, flags);

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kind.Broadcast, context, requestCode, intent, flags);

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kind.Service, context, requestCode, intent, flags);

        /// <summary>Does what the intent was made for: starts the activity or service, or sends the broadcast.</summary>
        public void Send()
        {
            switch (kind)
            {
                case Kind.Activity: context.StartActivity(Intent); break;
                case Kind.Broadcast: context.SendBroadcast(Intent); break;
                case Kind.Service: context.StartService(Intent); break;
            }
        }

        public override bool Equals(object obj) => obj is PendingIntent other && other.kind == kind && other.requestCode == requestCode
            && other.Intent?.Action == Intent?.Action && other.Intent?.ComponentType == Intent?.ComponentType;

        public override int GetHashCode() => HashCode.Combine(kind, requestCode, Intent?.Action, Intent?.ComponentType);
    }

    [Flags]
    public enum NotificationDefaults
    {
        All = -1,
        Sound = 1,
        Vibrate = 2,
        Lights = 4,
    }

    public enum NotificationPriority
    {
        Min = -2,
        Low = -1,
        Default = 0,
        High = 1,
        Max = 2,
    }

    public enum NotificationImportance
    {
        Unspecified = -1000,
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
        public bool ShowBadge { get; private set; } = true;

        public void SetShowBadge(bool showBadge) => ShowBadge = showBadge;
    }

    /// <summary>Holds the notification channels and the notifications posted; no shade shows them here.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
        readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification>();

        public NotificationChannel GetNotificationChannel(string channelId)
        {
            lock (channels) return channels.TryGetValue(channelId, out var channel) ? channel : null;
        }

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (channels)
                if (!channels.ContainsKey(channel.Id)) channels[channel.Id] = channel;
        }

        public IList<NotificationChannel> NotificationChannels
        {
            get { lock (channels) return channels.Values.ToList(); }
        }

        public void Notify(int id, Notification notification)
        {
            lock (posted) posted[id] = notification;
        }

        public void Cancel(int id)
        {
            lock (posted) posted.Remove(id);
        }

        public void CancelAll()
        {
            lock (posted) posted.Clear();
        }

        /// <summary>The notifications posted and not cancelled, by id.</summary>
        public IDictionary<int, Notification> ActiveNotifications
        {
            get { lock (posted) return new Dictionary<int, Notification>(posted); }
        }
    }

    public enum UiNightMode
    {
        Auto = 0,
        No = 1,
        Yes = 2,
    }

    public class UiModeManager : Java.Lang.Object
    {
        public int ApplicationNightMode { get; private set; }

        public void SetApplicationNightMode(int mode) => ApplicationNightMode = mode;
    }
}

namespace Android.Content
{
    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        long GetLong(string key, long defValue);
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
    }

    /// <summary>
    /// A preferences file: kept in memory and, as on a device, in an XML file under the app's data folder
    /// (shared_prefs/NAME.xml), so values outlive the process.
    /// </summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> opened = new Dictionary<string, SharedPreferences>();

        readonly string path;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        SharedPreferences(string path)
        {
            this.path = path;
            if (File.Exists(path))
            {
                foreach (var element in XDocument.Load(path).Root.Elements())
                {
                    var name = (string)element.Attribute("name");
                    var value = (string)element.Attribute("value");
                    values[name] = element.Name.LocalName switch
                    {
                        "int" => int.Parse(value),
                        "long" => long.Parse(value),
                        "boolean" => bool.Parse(value),
                        _ => element.Value,
                    };
                }
            }
        }

        public static SharedPreferences Open(string name)
        {
            var folder = Path.Combine(Android.OS.Environment.DataDirectory.AbsolutePath, Android.App.Application.Context.PackageName, "shared_prefs");
            var file = Path.Combine(folder, name + ".xml");
            lock (opened)
            {
                if (!opened.TryGetValue(file, out var preferences))
                    opened[file] = preferences = new SharedPreferences(file);
                return preferences;
            }
        }

        T Get<T>(string key, T defValue)
        {
            lock (values) return values.TryGetValue(key, out var v) && v is T t ? t : defValue;
        }

        public int GetInt(string key, int defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);

        public bool Contains(string key)
        {
            lock (values) return values.ContainsKey(key);
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Write(Dictionary<string, object> changes, HashSet<string> removed, bool clear)
        {
            XElement root;
            lock (values)
            {
                if (clear) values.Clear();
                foreach (var key in removed) values.Remove(key);
                foreach (var change in changes) values[change.Key] = change.Value;
                root = new XElement("map", values.Select(v => v.Value switch
                {
                    int i => new XElement("int", new XAttribute("name", v.Key), new XAttribute("value", i)),
                    long l => new XElement("long", new XAttribute("name", v.Key), new XAttribute("value", l)),
                    bool b => new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b)),
                    _ => new XElement("string", new XAttribute("name", v.Key), v.Value?.ToString()),
                }));
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                root.Save(path);
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            readonly HashSet<string> removed = new HashSet<string>();
            bool clear;

            public Editor(SharedPreferences owner) { this.owner = owner; }

            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) { removed.Add(key); return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            public bool Commit() { owner.Write(changes, removed, clear); return true; }
            public void Apply() => owner.Write(changes, removed, clear);
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        /// <summary>The app's default preferences file (PACKAGE_preferences).</summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => SharedPreferences.Open((context?.PackageName ?? "app") + "_preferences");
    }
}

namespace Android.Util
{
    [Flags]
    public enum Base64Flags
    {
        Default = 0,
        NoPadding = 1,
        NoWrap = 2,
        Crlf = 4,
        UrlSafe = 8,
    }

    public static class Base64
    {
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var text = Convert.ToBase64String(input);
            if (flags.HasFlag(Base64Flags.UrlSafe)) text = text.Replace('+', '-').Replace('/', '_');
            if (flags.HasFlag(Base64Flags.NoPadding)) text = text.TrimEnd('=');
            if (!flags.HasFlag(Base64Flags.NoWrap))
            {
                var newline = flags.HasFlag(Base64Flags.Crlf) ? "\r\n" : "\n";
                var lines = Enumerable.Range(0, (text.Length + 75) / 76).Select(i => text.Substring(i * 76, Math.Min(76, text.Length - i * 76)));
                text = string.Join(newline, lines) + newline;
            }
            return text;
        }

        public static byte[] Decode(string str, Base64Flags flags)
        {
            var text = new string(str.Where(c => !char.IsWhiteSpace(c)).ToArray());
            if (flags.HasFlag(Base64Flags.UrlSafe)) text = text.Replace('-', '+').Replace('_', '/');
            text = text.PadRight(text.Length + (4 - text.Length % 4) % 4, '=');
            return Convert.FromBase64String(text);
        }
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    /// <summary>Google Play services are not installed on this machine.</summary>
    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.ServiceMissing;
    }
}

namespace AndroidX.Core.App
{
    /// <summary>Builds a notification from what the app sets on it.</summary>
    public static class NotificationCompat
    {
        public const int VisibilityPublic = 1;
        public const int VisibilityPrivate = 0;
        public const int VisibilitySecret = -1;
        public const int PriorityDefault = 0;
        public const int PriorityHigh = 1;
        public const int PriorityMax = 2;

        public class Builder : Java.Lang.Object
        {
            readonly Android.App.Notification notification = new Android.App.Notification();

            public Builder(Context context, string channelId) { notification.ChannelId = channelId; }

            public Builder(Context context) { }

            public Builder SetChannelId(string channelId) { notification.ChannelId = channelId; return this; }
            public Builder SetWhen(long when) { notification.When = when; return this; }
            public Builder SetDefaults(int defaults) { notification.Defaults = (Android.App.NotificationDefaults)defaults; return this; }

            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { notification.SmallIcon = icon; return this; }
            public Builder SetVisibility(int visibility) { notification.Visibility = visibility; return this; }
            public Builder SetContentIntent(Android.App.PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Builder SetOngoing(bool ongoing) { notification.Ongoing = ongoing; return this; }
            public Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
            public Builder SetPriority(int priority) { notification.Priority = priority; return this; }
            public Builder AddAction(Action action) { notification.Actions.Add(action); return this; }
            public Android.App.Notification Build() => notification;
        }

        public class Action : Java.Lang.Object
        {
            public Action(int icon, string title, Android.App.PendingIntent intent)
            {
                Icon = icon;
                Title = title;
                ActionIntent = intent;
            }

            public int Icon { get; }
            public string Title { get; }
            public Android.App.PendingIntent ActionIntent { get; }

            public class Builder : Java.Lang.Object
            {
                readonly Action action;

                public Builder(int icon, Java.Lang.ICharSequence title, Android.App.PendingIntent intent) { action = new Action(icon, title?.ToString(), intent); }

                public Builder(int icon, string title, Android.App.PendingIntent intent) { action = new Action(icon, title, intent); }

                public Action Build() => action;
            }
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public static class AppCompatDelegate
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;

        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;
    }
}

namespace Android.Content
{
    [Flags]
    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }
}

namespace Android.Security.Keystore
{
    /// <summary>The settings of a key in the Android keystore (this machine has no keystore).</summary>
    public sealed class KeyGenParameterSpec : Java.Lang.Object
    {
        KeyGenParameterSpec() { }

        public bool IsStrongBoxBacked { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly KeyGenParameterSpec spec = new KeyGenParameterSpec();

            public Builder SetIsStrongBoxBacked(bool isStrongBoxBacked) { spec.IsStrongBoxBacked = isStrongBoxBacked; return this; }

            public KeyGenParameterSpec Build() => spec;
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);

        /// <summary>No permission was ever refused here, so no rationale is due.</summary>
        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;
    }
}
