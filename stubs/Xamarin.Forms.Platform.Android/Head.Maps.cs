// Stand-in for Xamarin.Forms.Maps.Android as the app head calls it: FormsMaps.Init records that
// maps were set up for the activity, and MapRenderer shows a Forms Map in a map view. The GoogleMap
// comes from Google Play services, which this machine lacks, so NativeMap stays null.
using Android.App;
using Android.OS;

namespace Xamarin
{
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }

        public static Activity Context { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            Context = activity;
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Maps.Android
{
    public class MapRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<Xamarin.Forms.Maps.Map, global::Android.Gms.Maps.MapView>
    {
        public MapRenderer(global::Android.Content.Context context) : base(context) { }

        [System.Obsolete("Use the constructor that takes a Context.")]
        public MapRenderer() { }

        /// <summary>The Google map of the view: none without Google Play services.</summary>
        protected global::Android.Gms.Maps.GoogleMap NativeMap { get; private set; }

        protected override global::Android.Gms.Maps.MapView CreateNativeControl() => new global::Android.Gms.Maps.MapView(Context);
    }
}
