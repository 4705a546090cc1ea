/*
 * Declares a single-callback Java-bound contract that hands each discovered BluetoothPeripheral to
 * a managed implementer through DidDiscoverDevice.
 */
using Android.Runtime;
using Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter
{
    [Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDevicesDelegate", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDevicesDelegateInvoker")]
    public interface IDevicesDelegate : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Same Java name and JNI signature as didDiscoverDevice in IBlueFalconDelegate, but
        /// dispatch goes through IDevicesDelegateInvoker.
        /// </summary>
        [Register ("didDiscoverDevice", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDevicesDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDiscoverDevice (Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral);
    }
}
