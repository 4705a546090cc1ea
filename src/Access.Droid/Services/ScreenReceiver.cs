/*
 * Passes each screen on or off broadcast to ScreenStateTracker as a single on flag.
 */
using System;
using Android.Content;
using Android.App;

namespace com.cyrodor.Access.Droid.Services
{
    [BroadcastReceiver(Enabled = true, Exported = true)]
    [IntentFilter(new[] { Intent.ActionScreenOn, Intent.ActionScreenOff })]
    public class ScreenReceiver : BroadcastReceiver
    {
        const string SCREEN_ON = "SCREEN_ON";

        public ScreenReceiver()
        {
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // The action strings end in SCREEN_ON or SCREEN_OFF, so this gives true only when the
            // screen turns on.
            ScreenStateTracker.ForceChangeScreenInactives(intent.Action.Contains(SCREEN_ON));
        }
    }
}
