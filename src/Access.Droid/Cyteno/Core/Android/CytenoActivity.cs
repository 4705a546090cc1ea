using global::Android.App;
using global::Android.Content;

namespace Cyteno.Core.Android
{
    /// <summary>
    /// The activity Forms runs in: the context Forms.Init was last given (the main activity once it
    /// has started).
    /// </summary>
    public static class CytenoActivity
    {
        public static Context GetContext()
        {
            return Xamarin.Forms.Forms.Context;
        }

        public static Activity GetActivity()
        {
            return Xamarin.Forms.Forms.Context as Activity;
        }
    }
}
