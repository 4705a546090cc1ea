/*
 * Declares the Java-bound callback contract that delivers connection-level events for a
 * BluetoothPeripheral to a managed implementer: connect, disconnect, service and characteristic
 * discovery, MTU change and RSSI change. Each Register attribute ties a Java method name and JNI
 * signature to a handler on IDeviceConnectDelegateInvoker, and all six callbacks return void.
 * IPelririoDataService extends this interface, so its implementers must supply these callbacks
 * too.
 */
using Android.Runtime;
using Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter
{
    /// <summary>
    /// Extending IJavaObject and IJavaPeerable means an implementer needs a Java peer, typically by
    /// deriving from Java.Lang.Object.
    /// </summary>
    [Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceConnectDelegate", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegateInvoker")]
    public interface IDeviceConnectDelegate : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// The signature takes one BluetoothPeripheral and returns void; changing the Java name or
        /// the signature breaks the link to the named handler.
        /// </summary>
        [Register ("didDeviceConnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDeviceConnect (Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral);

        [Register ("didDeviceDisconnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDeviceDisconnect (Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral);

        /// <summary>
        /// The Java name keeps the spelling didDiscoverCharacteristc and must match exactly; the
        /// parameter is named value but is still the peripheral.
        /// </summary>
        [Register ("didDiscoverCharacteristc", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDiscoverCharacteristc (Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral value);

        [Register ("didDiscoverServices", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDiscoverServices (Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral);

        [Register ("didMtuChange", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;I)V", "GetDidMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_IHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidMtuChange (Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral, int mtuValue);

        /// <summary>
        /// No RSSI number travels in the signature; only the peripheral is passed.
        /// </summary>
        [Register ("didRssiChange", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidRssiChange (Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral);
    }
}
