// Stand-in for Android.Content, Android.Content.Res and Android.Content.PM (Mono.Android). All
// contexts of this process share one base: its package (read from AndroidManifest.xml beside the
// program when there is one), its resources (the app's Resource classes) and its system services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string SensorService = "sensor";
        public const string BluetoothService = "bluetooth";
        public const string VibratorService = "vibrator";
        public const string NotificationService = "notification";
        public const string LocationService = "location";
        public const string PowerService = "power";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string AlarmService = "alarm";
        public const string WindowService = "window";
        public const string UiModeService = "uimode";
        public const string AudioService = "audio";

        public abstract Resources Resources { get; }
        public abstract string PackageName { get; }
        public abstract PackageManager PackageManager { get; }
        public abstract ContentResolver ContentResolver { get; }
        public abstract AssetManager Assets { get; }
        public abstract Context ApplicationContext { get; }
        public abstract Java.Lang.Object GetSystemService(string name);
        public virtual Android.Content.PM.ApplicationInfo ApplicationInfo => ProcessContext.Instance.Info;

        /// <summary>The program's own file: its entry assembly.</summary>
        public virtual string PackageCodePath => System.Reflection.Assembly.GetEntryAssembly()?.Location;

        /// <summary>Launches the activity the intent names on this process's activity stack.</summary>
        public virtual void StartActivity(Intent intent) => Android.App.ActivityStack.Start(this, intent);

        /// <summary>Starts (creating it first if it is not running) the service the intent names.</summary>
        public virtual ComponentName StartService(Intent service)
        {
            Android.App.Service.Start(service);
            return service.Component;
        }

        public virtual ComponentName StartForegroundService(Intent service) => StartService(service);

        public virtual bool StopService(Intent name) => Android.App.Service.Stop(name.ComponentType);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => Broadcasts.Register(receiver, filter);

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => Broadcasts.Unregister(receiver);

        public virtual void SendBroadcast(Intent intent) => Broadcasts.Send(this, intent);

        /// <summary>A private preferences file of the app.</summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public Java.Lang.ICharSequence GetText(int resId) => new Java.Lang.String(Resources.GetString(resId));

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>No permission model limits this process: each permission is granted.</summary>
        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission) => Android.Content.PM.Permission.Granted;
    }

    /// <summary>Receivers registered in this process, and explicit broadcasts to a receiver class.</summary>
    internal static class Broadcasts
    {
        static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> registered = new List<(BroadcastReceiver, IntentFilter)>();

        public static Intent Register(BroadcastReceiver receiver, IntentFilter filter)
        {
            if (receiver != null)
                lock (registered) registered.Add((receiver, filter));
            return null;
        }

        public static void Unregister(BroadcastReceiver receiver)
        {
            lock (registered)
            {
                if (registered.RemoveAll(r => r.receiver == receiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
            }
        }

        public static void Send(Context context, Intent intent)
        {
            if (intent.ComponentType != null)
            {
                if (typeof(BroadcastReceiver).IsAssignableFrom(intent.ComponentType))
                    ((BroadcastReceiver)Activator.CreateInstance(intent.ComponentType)).OnReceive(context, intent);
                return;
            }
            (BroadcastReceiver receiver, IntentFilter filter)[] targets;
            lock (registered) targets = registered.Where(r => r.filter.HasAction(intent.Action)).ToArray();
            foreach (var target in targets) target.receiver.OnReceive(context, intent);
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();

        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }

        public void AddAction(string action) => actions.Add(action);
        public bool HasAction(string action) => actions.Contains(action);
        public int Priority { get; set; }
    }

    public enum IntentFilterPriority
    {
        LowPriority = -1000,
        HighPriority = 1000,
    }

    public enum TrimMemory
    {
        Complete = 80,
        Moderate = 60,
        Background = 40,
        UiHidden = 20,
        RunningCritical = 15,
        RunningLow = 10,
        RunningModerate = 5,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
        public string DataMimeType { get; set; }
        public int Priority { get; set; }
        public bool AutoVerify { get; set; }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class ContextWrapper : Context
    {
        Context baseContext;

        public ContextWrapper(Context @base) { baseContext = @base; }

        protected ContextWrapper() { }

        public virtual Context BaseContext => baseContext ?? ProcessContext.Instance;

        public override Resources Resources => BaseContext.Resources;
        public override string PackageName => BaseContext.PackageName;
        public override PackageManager PackageManager => BaseContext.PackageManager;
        public override ContentResolver ContentResolver => BaseContext.ContentResolver;
        public override AssetManager Assets => BaseContext.Assets;
        public override Context ApplicationContext => Android.App.Application.Context;
        public override Java.Lang.Object GetSystemService(string name) => BaseContext.GetSystemService(name);
    }

    /// <summary>The base context of this process: what every activity, service and the application share.</summary>
    internal sealed class ProcessContext : Context
    {
        public static readonly ProcessContext Instance = new ProcessContext();

        readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        readonly string packageName;

        ProcessContext()
        {
            var entry = System.Reflection.Assembly.GetEntryAssembly();
            var version = entry?.GetName().Version ?? new Version(1, 0);
            packageName = entry?.GetName().Name ?? "app";
            VersionName = version.ToString(3);
            VersionCode = version.Major;
            var manifest = System.IO.Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            if (File.Exists(manifest))
            {
                XNamespace android = "http://schemas.android.com/apk/res/android";
                var root = XDocument.Load(manifest).Root;
                packageName = (string)root.Attribute("package") ?? packageName;
                VersionName = (string)root.Attribute(android + "versionName") ?? VersionName;
                if (int.TryParse((string)root.Attribute(android + "versionCode"), out var code)) VersionCode = code;
                RequestedPermissions = root.Elements("uses-permission").Select(e => (string)e.Attribute(android + "name")).Where(n => n != null).ToList();
            }
            Resources = new Resources(Resources.System.DisplayMetrics);
            PackageManager = new PackageManager(this);
            ContentResolver = new ContentResolver();
            Assets = new AssetManager();
        }

        public string VersionName { get; }
        public int VersionCode { get; }
        /// <summary>The uses-permission names of the manifest beside the program.</summary>
        public IList<string> RequestedPermissions { get; } = new List<string>();
        internal Android.Content.PM.ApplicationInfo Info { get; } = new Android.Content.PM.ApplicationInfo();
        public override Resources Resources { get; }
        public override string PackageName => packageName;
        public override PackageManager PackageManager { get; }
        public override ContentResolver ContentResolver { get; }
        public override AssetManager Assets { get; }
        public override Context ApplicationContext => Android.App.Application.Context;

        public override Java.Lang.Object GetSystemService(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        SensorService => new Android.Hardware.SensorManager(),
                        ActivityService => new Android.App.ActivityManager(),
                        VibratorService => new Android.OS.Vibrator(),
                        AlarmService => new Android.App.AlarmManager(),
                        NotificationService => new Android.App.NotificationManager(),
                        UiModeService => new Android.App.UiModeManager(),
                        AudioService => new Android.Media.AudioManager(),
                        LocationService => new Android.Locations.LocationManager(),
                        _ => null,
                    };
                    if (service != null) services[name] = service;
                }
                return service;
            }
        }
    }

    /// <summary>No content provider runs in this process.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        /// <summary>No provider holds the URI here, so it is unknown, as Android reports it.</summary>
        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values) => throw new Java.Lang.IllegalArgumentException("Unknown URL " + url);
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        MultipleTask = 0x08000000,
        ClearTop = 0x04000000,
        ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000,
        ClearTask = 0x00008000,
    }

    /// <summary>What to do, to what: an action, data, extras, and for an explicit intent the class it names.</summary>
    public class Intent : Java.Lang.Object, Android.OS.IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string ActionMyPackageReplaced = "android.intent.action.MY_PACKAGE_REPLACED";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        /// <summary>The activity that would handle the intent: only the app's own activities are on this machine.</summary>
        public ComponentName ResolveActivity(PackageManager pm) => ComponentType != null && typeof(Android.App.Activity).IsAssignableFrom(ComponentType) ? Component : null;
        public Intent(Context packageContext, Type type) { SetClass(packageContext, type); }
        public Intent(Intent o)
        {
            Action = o.Action;
            Data = o.Data;
            ComponentType = o.ComponentType;
            Component = o.Component;
            Flags = o.Flags;
            Package = o.Package;
            if (o.Extras != null) PutExtras(o.Extras);
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; set; }
        public string Package { get; private set; }
        public ComponentName Component { get; private set; }
        internal Type ComponentType { get; private set; }
        public Android.OS.Bundle Extras { get; private set; }

        Android.OS.Bundle Bundle => Extras ??= new Android.OS.Bundle();

        public string Type { get; private set; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public ICollection<string> Categories { get; private set; }
        public Intent AddCategory(string category) { (Categories ??= new List<string>()).Add(category); return this; }

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            Component = new ComponentName(packageContext?.PackageName, type.FullName);
            return this;
        }

        public Intent PutExtra(string name, string value) { Bundle.PutString(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Bundle.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, int value) { Bundle.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { Bundle.PutLong(name, value); return this; }
        public Intent PutExtras(Android.OS.Bundle extras) { if (extras != null) Bundle.PutAll(extras); return this; }
        public Intent PutExtras(Intent src) => PutExtras(src?.Extras);
        public Intent PutExtra(string name, Android.OS.IParcelable value) { Bundle.PutParcelable(name, value); return this; }
        public Intent PutExtra(string name, Android.OS.IParcelable[] value) { Bundle.PutParcelableArray(name, value); return this; }
        public Intent SetComponent(ComponentName component) { Component = component; ComponentType = null; return this; }

        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        /// <summary>An intent that lets the user pick the activity for target.</summary>
        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            if (title != null) chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public string GetStringExtra(string name) => Extras?.GetString(name);
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras != null && Extras.ContainsKey(name) ? Extras.GetBoolean(name) : defaultValue;
        public int GetIntExtra(string name, int defaultValue) => Extras != null && Extras.ContainsKey(name) ? Extras.GetInt(name) : defaultValue;
        public long GetLongExtra(string name, long defaultValue) => Extras != null && Extras.ContainsKey(name) ? Extras.GetLong(name) : defaultValue;
        public bool HasExtra(string name) => Extras != null && Extras.ContainsKey(name);

        public override string ToString() => "Intent { act=" + Action + (Component != null ? " cmp=" + Component.ClassName : "") + " }";
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        ReverseLandscape = 8,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        KeyboardHidden = 32,
        ScreenSize = 1024,
        UiMode = 512,
        Locale = 4,
    }

    [Flags]
    public enum ForegroundService
    {
        TypeDataSync = 1,
        TypeMediaPlayback = 2,
        TypePhoneCall = 4,
        TypeLocation = 8,
        TypeConnectedDevice = 16,
    }

    [Flags]
    public enum ApplicationInfoFlags
    {
        System = 1,
        Debuggable = 2,
    }

    /// <summary>The running app; it is built as a debug build when its entry assembly was.</summary>
    public class ApplicationInfo : Java.Lang.Object
    {
        public ApplicationInfoFlags Flags { get; set; } = IsDebugBuild() ? ApplicationInfoFlags.Debuggable : 0;

        static bool IsDebugBuild()
        {
            var entry = System.Reflection.Assembly.GetEntryAssembly();
            var debuggable = entry?.GetCustomAttributes(typeof(System.Diagnostics.DebuggableAttribute), false);
            return debuggable != null && debuggable.Length > 0 && ((System.Diagnostics.DebuggableAttribute)debuggable[0]).IsJITOptimizerDisabled;
        }
    }

    public enum PackageInfoFlags
    {
        Activities = 1,
        MetaData = 128,
        Permissions = 4096,
        Signatures = 64,
        SigningCertificates = 134217728,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        public long LongVersionCode => VersionCode;
        /// <summary>The permissions the manifest asks for (read with PackageInfoFlags.Permissions).</summary>
        public IList<string> RequestedPermissions { get; set; }
        /// <summary>The app's signing certificates (read with PackageInfoFlags.Signatures).</summary>
        public IList<Signature> Signatures { get; set; }
        /// <summary>The app's signing information (read with PackageInfoFlags.SigningCertificates).</summary>
        public SigningInfo SigningInfo { get; set; }
    }

    /// <summary>Knows the one package installed here: the running app.</summary>
    public class PackageManager : Java.Lang.Object
    {
        readonly ProcessContext context;

        public const string FeatureCameraAny = "android.hardware.camera.any";
        public const string FeatureBluetoothLe = "android.hardware.bluetooth_le";
        public const string FeatureNfc = "android.hardware.nfc";

        internal PackageManager(ProcessContext context) { this.context = context; }

        /// <summary>Nothing on this machine lets the app install other packages.</summary>
        public bool CanRequestPackageInstalls() => false;

        /// <summary>This machine has none of the device features (camera, Bluetooth, NFC...).</summary>
        public bool HasSystemFeature(string featureName) => false;

        /// <summary>The activities that handle the intent: only the app's own activities are installed here.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var component = intent.ResolveActivity(this);
            var found = new List<ResolveInfo>();
            if (component != null) found.Add(new ResolveInfo { ActivityInfo = new ActivityInfo { PackageName = component.PackageName, Name = component.ClassName } });
            return found;
        }

        /// <summary>The intent that starts the app's main launcher activity, found beside its application class.</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var launcher = packageName != context.PackageName ? null : Android.App.Application.Current?.GetType().Assembly.GetTypes()
                .FirstOrDefault(t => t.GetCustomAttribute<Android.App.ActivityAttribute>()?.MainLauncher == true);
            return launcher == null ? null : new Intent(context, launcher);
        }

        /// <summary>Nothing installed the app here: no installer.</summary>
        public string GetInstallerPackageName(string packageName) => null;

        public InstallSourceInfo GetInstallSourceInfo(string packageName)
        {
            if (packageName != context.PackageName)
                throw new NameNotFoundException(packageName);
            return new InstallSourceInfo();
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != context.PackageName)
                throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = context.VersionName, VersionCode = context.VersionCode,
                RequestedPermissions = flags.HasFlag(PackageInfoFlags.Permissions) ? context.RequestedPermissions : null,
                Signatures = flags.HasFlag(PackageInfoFlags.Signatures) ? new List<Signature>() : null,
                SigningInfo = flags.HasFlag(PackageInfoFlags.SigningCertificates) ? new SigningInfo() : null };
        }

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
    }

    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale => Java.Util.Locale.Default;
        public float FontScale { get; set; } = 1f;
        /// <summary>The orientation of the screen: this machine's window is upright.</summary>
        public Android.Content.Res.Orientation Orientation { get; set; } = Android.Content.Res.Orientation.Portrait;
    }

    /// <summary>Files of the app's Assets folder beside the program.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal string PathOf(string fileName) => System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", fileName);

        public Stream Open(string fileName)
        {
            var path = PathOf(fileName);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(fileName);
            return File.OpenRead(path);
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            Colors = colors;
            DefaultColor = colors.Length > 0 ? colors[colors.Length - 1] : 0;
            for (int i = 0; i < states.Length; i++)
                if (states[i] == null || states[i].Length == 0) { DefaultColor = colors[i]; break; }
        }

        internal int[] Colors { get; }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new[] { new int[0] }, new int[] { color.ToArgb() });
    }

    /// <summary>
    /// The app's resources: the ids its Resource classes hold (as aapt would have made them), and
    /// the display metrics of this machine, which has no screen.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        static Resources system;

        internal Resources(DisplayMetrics metrics) { DisplayMetrics = metrics; }

        public static Resources System => system ??= new Resources(new DisplayMetrics());

        public DisplayMetrics DisplayMetrics { get; }

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            if (metrics == null || metrics == DisplayMetrics) return;
            DisplayMetrics.Density = metrics.Density;
            DisplayMetrics.ScaledDensity = metrics.ScaledDensity;
            DisplayMetrics.DensityDpi = metrics.DensityDpi;
            DisplayMetrics.WidthPixels = metrics.WidthPixels;
            DisplayMetrics.HeightPixels = metrics.HeightPixels;
        }

        public Configuration Configuration { get; } = new Configuration();

        /// <summary>Finds name in the nested class defType ("drawable" - Drawable) of the app's Resource classes; 0 when none holds it.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name) || defPackage == "android") return 0;
            foreach (var entry in Entries())
                if (entry.Value.type == defType && entry.Value.name == name)
                    return entry.Key;
            return 0;
        }

        public string GetResourceEntryName(int resid)
        {
            if (Entries().TryGetValue(resid, out var entry)) return entry.name;
            throw new NotFoundException("Resource ID #0x" + resid.ToString("x"));
        }

        /// <summary>A drawable the app holds: its art is not here, so it is a blank bitmap.</summary>
        public Drawable GetDrawable(int id, Theme theme)
        {
            if (!Entries().TryGetValue(id, out var entry) || (entry.type != "drawable" && entry.type != "mipmap"))
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return new BitmapDrawable();
        }

        public Drawable GetDrawable(int id) => GetDrawable(id, null);

        static Dictionary<string, string> strings;

        /// <summary>A string the app holds: its value from the app's res/values XML files (Resources/values/*.xml beside the program).</summary>
        public string GetString(int id)
        {
            if (!Entries().TryGetValue(id, out var entry) || entry.type != "string")
                throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
            if (strings == null)
            {
                var result = new Dictionary<string, string>();
                var folder = global::System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "values");
                if (Directory.Exists(folder))
                    foreach (var file in Directory.GetFiles(folder, "*.xml"))
                        foreach (var element in XDocument.Load(file).Root.Elements("string"))
                            result[(string)element.Attribute("name")] = element.Value;
                strings = result;
            }
            if (!strings.TryGetValue(entry.name, out var value))
                throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
            return value;
        }

        static Dictionary<int, (string type, string name)> entries;

        static Dictionary<int, (string type, string name)> Entries()
        {
            if (entries != null) return entries;
            var result = new Dictionary<int, (string type, string name)>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types.Where(t => t.Name == "Resource" && !t.IsNested))
                    foreach (var nested in type.GetNestedTypes())
                        foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                            result[(int)field.GetValue(null)] = (nested.Name.ToLowerInvariant(), field.Name);
            }
            return entries = result;
        }

        public class Theme : Java.Lang.Object
        {
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
