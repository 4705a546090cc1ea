/*
 * Broadcast receiver, not exported to other apps, that listens for the custom INTENT_NAME action
 * and runs ClosedAction when that broadcast arrives.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace com.cyrodor.Access.Droid.Services
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(new[] { INTENT_NAME })]
    public class ManualAppSwipedOutReceiver : BroadcastReceiver
    {
        // The action can be set from outside but read only inside the class; if it is unset, a
        // received broadcast does nothing.
        public Action ClosedAction { private get; set; }
        public const string INTENT_NAME = "com.cyrodor.ManualAppSwipedOutReceiver";

        public override void OnReceive(Context context, Intent intent)
        {
            ClosedAction?.Invoke();
        }
    }
}
