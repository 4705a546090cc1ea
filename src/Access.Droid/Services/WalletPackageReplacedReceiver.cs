/*
 * Applies the package-replaced logic when this app's own package is updated; other apps cannot
 * send it.
 */
using Android.App;
using Android.Content;

namespace com.cyrodor.Access.Droid.Services
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(new[] { Intent.ActionMyPackageReplaced }, Priority = (int)IntentFilterPriority.HighPriority)]
    public class WalletPackageReplacedReceiver : PackageReplacedReceiver
    {
    }
}
