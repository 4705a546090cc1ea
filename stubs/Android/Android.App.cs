// Stand-in for Android.App (Mono.Android): the application, activities and their action bar, and
// the activity manager, as a process with no device sees them; the phone's other apps open what the
// app's activities do not.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("host")]

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Application current;
        readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();

        public Application() { current = this; }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { current = this; }

        /// <summary>The application of this process, or its base context before one is made.</summary>
        public static Context Context => (Context)current ?? ProcessContext.Instance;

        internal static Application Current => current;

        public virtual void OnCreate() { }

        public virtual void OnTerminate() { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (lifecycleCallbacks) lifecycleCallbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (lifecycleCallbacks) lifecycleCallbacks.Remove(callback);
        }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] callbacks;
            lock (lifecycleCallbacks) callbacks = lifecycleCallbacks.ToArray();
            foreach (var callback in callbacks) call(callback);
        }

        public interface IActivityLifecycleCallbacks : Android.Runtime.IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context @base) : base(@base) { }
        public virtual void SetTheme(int resid) { ThemeResId = resid; }
        internal int ThemeResId { get; private set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    /// <summary>
    /// An activity. Its lifecycle is run by this process's activity stack (see Context.StartActivity):
    /// created, started and resumed when launched; paused, stopped and destroyed when it finishes.
    /// </summary>
    public class Activity : ContextThemeWrapper
    {
        readonly ActionBar actionBar = new ActionBar();
        Window window;
        IWindowManager windowManager;

        public virtual ActionBar ActionBar => actionBar;

        public virtual Window Window => window ??= new Window(this);

        public virtual IWindowManager WindowManager => windowManager ??= new Android.Views.WindowManager(this);

        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; } = Android.Content.PM.ScreenOrientation.Unspecified;

        public virtual Intent Intent { get; set; }

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        internal bool IsResumed { get; private set; }

        internal bool IsStarted { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() { Finish(); }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }
        public virtual void OnTrimMemory([Android.Runtime.GeneratedEnum] Android.Content.TrimMemory level) { }

        /// <summary>Starts an action mode for the callback; OnActionModeFinished follows its Finish.</summary>
        public virtual ActionMode StartActionMode(ActionMode.ICallback callback) => new ActionMode(new FinishingCallback(this, callback));

        public virtual void OnActionModeFinished(ActionMode mode) { }

        sealed class FinishingCallback : Java.Lang.Object, ActionMode.ICallback
        {
            readonly Activity activity;
            readonly ActionMode.ICallback callback;
            public FinishingCallback(Activity activity, ActionMode.ICallback callback) { this.activity = activity; this.callback = callback; }
            public void OnDestroyActionMode(ActionMode mode)
            {
                callback?.OnDestroyActionMode(mode);
                activity.OnActionModeFinished(mode);
            }
        }

        internal void PerformCreate(Bundle state)
        {
            OnCreate(state);
            Application.Current?.Dispatch(c => c.OnActivityCreated(this, state));
        }

        internal void PerformStart(bool restart)
        {
            if (restart) OnRestart();
            OnStart();
            IsStarted = true;
            Application.Current?.Dispatch(c => c.OnActivityStarted(this));
        }

        internal void PerformResume()
        {
            OnResume();
            IsResumed = true;
            Application.Current?.Dispatch(c => c.OnActivityResumed(this));
        }

        internal void PerformPause()
        {
            if (!IsResumed) return;
            OnPause();
            IsResumed = false;
            Application.Current?.Dispatch(c => c.OnActivityPaused(this));
        }

        internal void PerformStop()
        {
            if (!IsStarted) return;
            OnStop();
            IsStarted = false;
            Application.Current?.Dispatch(c => c.OnActivityStopped(this));
        }

        internal void PerformDestroy()
        {
            OnDestroy();
            IsDestroyed = true;
            Application.Current?.Dispatch(c => c.OnActivityDestroyed(this));
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public virtual void SetContentView(View view) => Window.SetContent(view);

        /// <summary>Finishes the activity: the stack pauses, stops and destroys it.</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            ActivityStack.Finish(this);
        }

        public void FinishAndRemoveTask() => Finish();

        public void StartActivityForResult(Intent intent, int requestCode) => ActivityStack.Start(this, intent, requestCode);

        internal Activity ResultTo { get; set; }
        internal int ResultRequestCode { get; set; } = -1;
        internal Result ResultCode { get; private set; } = Result.Canceled;
        internal Intent ResultData { get; private set; }

        /// <summary>The result handed to the activity that started this one for a result, when this one finishes.</summary>
        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        /// <summary>This machine has no one to ask and no permission model: each permission is granted.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = new Android.Content.PM.Permission[permissions.Length];
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        /// <summary>Runs the action now on the main looper's thread (or with no main looper), else posts it there.</summary>
        public void RunOnUiThread(Action action)
        {
            var main = Looper.MainLooper;
            if (main == null || main.IsCurrentThread) action();
            else new Handler(main).Post(action);
        }

        /// <summary>The view with this id in the content view, or null.</summary>
        public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);
    }

    /// <summary>The activities of this process, the top one resumed.</summary>
    internal static class ActivityStack
    {
        static readonly List<Activity> stack = new List<Activity>();

        public static Activity Top
        {
            get { lock (stack) return stack.Count > 0 ? stack[stack.Count - 1] : null; }
        }

        public static void Start(Context from, Intent intent, int requestCode = -1)
        {
            var type = intent.ComponentType;
            if (type == null)
            {
                // No activity of the app is named: on a phone another app takes the intent; the home
                // screen comes to the front and the app goes to the background.
                OtherApps.Open(intent);
                if (intent.Categories?.Contains(Intent.CategoryHome) == true && Top is Activity top)
                {
                    top.PerformPause();
                    top.PerformStop();
                }
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(type))
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            var previous = Top;
            if ((intent.Flags & ActivityFlags.SingleTop) != 0 && previous != null && previous.GetType() == type)
            {
                // The activity on top gets the intent as a new one instead of a second instance.
                previous.PerformPause();
                previous.PerformNewIntent(intent);
                previous.PerformResume();
                return;
            }
            previous?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            if (requestCode >= 0 && from is Activity caller)
            {
                activity.ResultTo = caller;
                activity.ResultRequestCode = requestCode;
            }
            lock (stack) stack.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart(false);
            activity.PerformResume();
            if (previous != null && previous != activity && !previous.IsFinishing) previous.PerformStop();
        }

        public static void Finish(Activity activity)
        {
            bool wasTop = Top == activity;
            activity.PerformPause();
            lock (stack) stack.Remove(activity);
            if (activity.ResultTo != null)
                activity.ResultTo.PerformActivityResult(activity.ResultRequestCode, activity.ResultCode, activity.ResultData);
            var next = Top;
            if (wasTop && next != null && !next.IsResumed)
            {
                if (!next.IsStarted) next.PerformStart(true);
                next.PerformResume();
            }
            activity.PerformStop();
            activity.PerformDestroy();
        }
    }

    /// <summary>The phone's other apps: one of them takes each intent that names no activity of the app.</summary>
    public static class OtherApps
    {
        /// <summary>Raised with each intent another app takes.</summary>
        public static event Action<Intent> Opened;

        internal static void Open(Intent intent) => Opened?.Invoke(intent);
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    /// <summary>A service. Its lifecycle is run by this process (see Context.StartService).</summary>
    public abstract class Service : ContextWrapper
    {
        static readonly Dictionary<Type, Service> running = new Dictionary<Type, Service>();
        int lastStartId;

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnCreate() { }

        public virtual StartCommandResult OnStartCommand(Intent intent, [Android.Runtime.GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public virtual void OnDestroy() { }

        public virtual void OnTaskRemoved(Intent rootIntent) { }

        internal int ForegroundId { get; private set; }

        internal Notification ForegroundNotification { get; private set; }

        public void StartForeground(int id, Notification notification)
        {
            ForegroundId = id;
            ForegroundNotification = notification;
        }

        public void StartForeground(int id, Notification notification, [Android.Runtime.GeneratedEnum] Android.Content.PM.ForegroundService foregroundServiceType)
        {
            StartForeground(id, notification);
        }

        public void StopForeground(bool removeNotification)
        {
            ForegroundId = 0;
            if (removeNotification) ForegroundNotification = null;
        }

        public void StopSelf() => Stop(GetType());

        internal static void Start(Intent intent)
        {
            var type = intent.ComponentType;
            if (type == null || !typeof(Service).IsAssignableFrom(type)) return;
            Service service;
            bool created = false;
            lock (running)
            {
                if (!running.TryGetValue(type, out service))
                {
                    service = (Service)Activator.CreateInstance(type);
                    running[type] = service;
                    created = true;
                }
            }
            if (created) service.OnCreate();
            service.OnStartCommand(intent, 0, ++service.lastStartId);
        }

        internal static bool Stop(Type type)
        {
            Service service;
            lock (running)
            {
                if (type == null || !running.TryGetValue(type, out service)) return false;
                running.Remove(type);
            }
            service.OnDestroy();
            return true;
        }
    }

    public enum Importance
    {
        Foreground = 100,
        ForegroundService = 125,
        Visible = 200,
        Service = 300,
        Cached = 400,
        Background = 400,
        Gone = 1000,
    }

    public enum StartCommandResult
    {
        StickyCompatibility = 0,
        Sticky = 1,
        NotSticky = 2,
        RedeliverIntent = 3,
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2,
    }

    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public int SmallIcon { get; internal set; }
        public int Visibility { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public bool Ongoing { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public int Priority { get; internal set; }
        public long When { get; internal set; }
        public NotificationDefaults Defaults { get; internal set; }
        public List<AndroidX.Core.App.NotificationCompat.Action> Actions { get; } = new List<AndroidX.Core.App.NotificationCompat.Action>();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool Exported { get; set; }
        public bool NoHistory { get; set; }
        public string Icon { get; set; }
        public string Name { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public Android.Content.PM.ForegroundService ForegroundServiceType { get; set; }
    }

    /// <summary>An activity's action bar: it keeps what it is given to show.</summary>
    public class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public int Height { get; set; }
        public View CustomView { get; private set; }
        public Drawable Background { get; private set; }
        public Drawable HomeAsUpIndicator { get; private set; }
        public bool DisplayShowCustomEnabled { get; private set; }
        public bool DisplayShowTitleEnabled { get; private set; } = true;
        public bool DisplayHomeAsUpEnabled { get; private set; }
        public bool HomeButtonEnabled { get; private set; }

        public void SetDisplayShowCustomEnabled(bool showCustom) => DisplayShowCustomEnabled = showCustom;
        public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitleEnabled = showTitle;
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUpEnabled = showHomeAsUp;
        public void SetHomeButtonEnabled(bool enabled) => HomeButtonEnabled = enabled;
        public void SetHomeAsUpIndicator(Drawable indicator) => HomeAsUpIndicator = indicator;
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        public Drawable Icon { get; private set; }
        public void SetIcon(Drawable icon) => Icon = icon;
        public bool IsShowing { get; private set; } = true;
        public void Hide() => IsShowing = false;
        public void Show() => IsShowing = true;

        public void SetCustomView(View view, LayoutParams layoutParams)
        {
            if (view != null) view.LayoutParameters = layoutParams;
            CustomView = view;
        }

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    /// <summary>Reports this machine's memory (from /proc/meminfo where there is one).</summary>
    public class ActivityManager : Java.Lang.Object
    {
        public void GetMemoryInfo(MemoryInfo outInfo)
        {
            long total = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes, available = total;
            if (File.Exists("/proc/meminfo"))
            {
                foreach (var line in File.ReadAllLines("/proc/meminfo"))
                {
                    var parts = line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 2 || !long.TryParse(parts[1], out var kb)) continue;
                    if (parts[0] == "MemTotal") total = kb * 1024;
                    else if (parts[0] == "MemAvailable") available = kb * 1024;
                }
            }
            outInfo.TotalMem = total;
            outInfo.AvailMem = available;
        }

        /// <summary>This process: in the foreground while one of its activities is resumed.</summary>
        public static void GetMyMemoryState(RunningAppProcessInfo outState)
        {
            outState.Pid = System.Environment.ProcessId;
            outState.Importance = ActivityStack.Top != null && ActivityStack.Top.IsResumed ? Importance.Foreground : Importance.Background;
        }

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public int Pid { get; set; }
            public Importance Importance { get; set; }
        }

        public class MemoryInfo : Java.Lang.Object
        {
            public long TotalMem { get; set; }
            public long AvailMem { get; set; }
            public bool LowMemory { get; set; }
        }
    }
}
