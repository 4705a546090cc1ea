/*
 * Applies the boot logic both on boot completion and on the app's own wake-up action, which the
 * Utils alarm sends.
 */
using Android.App;
using Android.Content;

namespace com.cyrodor.Access.Droid.Services
{
    [BroadcastReceiver(Exported = true)]
    [IntentFilter(new[] { Intent.ActionBootCompleted }, Priority = (int)IntentFilterPriority.HighPriority)]
    [IntentFilter(new[] { "com.cyrodor.access.action.WakeUp" }, Priority = (int)IntentFilterPriority.HighPriority)]
    public class WalletBootReceiver : BootReceiver
    {
    }
}
