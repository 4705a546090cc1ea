/*
 * Starts the foreground service whenever the broadcast arrives, without checking the stored kill
 * reason.
 */
using Android.Content;
using com.cyrodor.Access.Droid.Utils;

namespace com.cyrodor.Access.Droid.Services
{
    public abstract class PackageReplacedReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            Utils.Utils.StartForegroundService(context);
        }
    }
}
