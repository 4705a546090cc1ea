/*
 * Declares a Java-bound callback that reports a boolean enabled state through OnStateChanged.
 */
using Android.Runtime;
using Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core
{
    [Register ("com/cyrodor/swdk/auth/v2/internal/ble/core/IBluetoothState", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core.IBluetoothStateInvoker")]
    public interface IBluetoothState : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// (Z)V means one Java boolean argument and a void return.
        /// </summary>
        [Register ("onStateChanged", "(Z)V", "GetOnStateChanged_ZHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core.IBluetoothStateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnStateChanged (bool enabled);
    }
}
