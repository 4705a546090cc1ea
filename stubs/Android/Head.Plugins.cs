// Stand-in for the Android side of the small plugins the app head calls: Plugin.CurrentActivity,
// Plugin.Fingerprint's activity resolver, Plugin.GoogleClient's activity-result hook, Plugin.Permissions'
// Android result hook, and Glide (Android.Glide). None is served here; each keeps the state it is given.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        Context AppContext { get; }
        void Init(Activity activity, Bundle bundle);
    }

    /// <summary>Remembers the activity the app last set as current.</summary>
    public class CurrentActivityImplementation : ICurrentActivity
    {
        public Activity Activity { get; set; }

        public Context AppContext => Application.Context;

        public void Init(Activity activity, Bundle bundle)
        {
            Activity = activity;
        }
    }

    public static class CrossCurrentActivity
    {
        static readonly Lazy<ICurrentActivity> current = new Lazy<ICurrentActivity>(() => new CurrentActivityImplementation());

        public static ICurrentActivity Current => current.Value;
    }
}

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        static Func<Activity> activityResolver;

        /// <summary>The activity fingerprint prompts are shown over, resolved when a prompt opens.</summary>
        public static Activity CurrentActivity => activityResolver?.Invoke();

        public static void SetCurrentActivityResolver(Func<Activity> resolver)
        {
            activityResolver = resolver;
        }
    }
}

namespace Plugin.GoogleClient
{
    public static class GoogleClientManager
    {
        /// <summary>Request code of the Google sign-in activity.</summary>
        public const int AuthActivityID = 9637;

        /// <summary>Raised with the result of the Google sign-in activity.</summary>
        public static event Action<Result, Intent> AuthCompleted;

        public static void OnAuthCompleted(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != AuthActivityID) return;
            AuthCompleted?.Invoke(resultCode, data);
        }
    }
}

namespace Plugin.Permissions
{
    /// <summary>The Android hook of Plugin.Permissions: hands permission results to the requests waiting for them.</summary>
    public class PermissionsImplementation
    {
        static readonly Lazy<PermissionsImplementation> current = new Lazy<PermissionsImplementation>(() => new PermissionsImplementation());

        public static PermissionsImplementation Current => current.Value;

        /// <summary>Raised with each permission result the activity receives.</summary>
        public event Action<int, string[], Android.Content.PM.Permission[]> PermissionsResult;

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            PermissionsResult?.Invoke(requestCode, permissions, grantResults);
        }
    }
}

namespace Android.Glide
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static bool Debug { get; private set; }

        public static void Init(bool debug)
        {
            Debug = debug;
            IsInitialized = true;
        }
    }

    /// <summary>Glide's image cache: this process loads no images through Glide, so there is nothing cached.</summary>
    public class Glide : Java.Lang.Object
    {
        static Glide instance;

        public static Glide Get(Context context) => instance ??= new Glide();

        public void ClearMemory() { }

        public void ClearDiskCache() { }
    }
}

namespace Xamarin.Essentials
{
    /// <summary>The Android part of Xamarin.Essentials' Platform that the netstandard build lacks.</summary>
    public static class Platform
    {
        /// <summary>Raised with each permission result the activity receives.</summary>
        public static event Action<int, string[], Android.Content.PM.Permission[]> PermissionsResult;

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            PermissionsResult?.Invoke(requestCode, permissions, grantResults);
        }
    }
}
