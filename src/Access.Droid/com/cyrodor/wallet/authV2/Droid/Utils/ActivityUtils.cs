/*
 * Looks up the Android application and activity from Android's global context first, then from the
 * Xamarin.Forms context; either lookup may return null.
 */
using Android.App;
using X = Xamarin.Forms;

namespace com.cyrodor.wallet.authV2.Droid.Utils;

public class ActivityUtils
{
    public static Application? GetContext()
    {
        var context = Android.App.Application.Context?.ApplicationContext ?? X.Forms.Context?.ApplicationContext;
        return context as Application;
    }

    public static Activity? GetActivity()
    {
        var activity = Android.App.Application.Context as Activity ?? X.Forms.Context as Activity;
        return activity;
    }
}
