/*
 * Reads the stored kill reason, and unless it is BY_USER, starts the foreground service and arms
 * the next wake-up alarm, whose broadcast comes back to this receiver.
 */
using Android.Content;
using com.cyrodor.Access.Droid.Utils;
using Cyteno.Core.Android.Services;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    public abstract class BootReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (Utils.Utils.GetLastSessionInfo(context).killReason == APP_KILL_REASON.BY_USER)
            {
                return;
            }
            Utils.Utils.StartForegroundService(context);
            Utils.Utils.setupAlarmForWakeup(context, Utils.Utils.WAKEUP_INTERVAL_IN_SECONDS);
        }
    }
}
