/*
 * Declares the broad Java-bound BLE callback contract: device discovery, connect and disconnect,
 * service and characteristic discovery, characteristic value changes and write completions,
 * descriptor reads, RSSI and MTU updates, and a boolean state change. Every callback returns void
 * and, except OnStateChanged, receives the BluetoothPeripheral involved, so an implementer can key
 * its own state on that peripheral object. Each Register attribute ties a Java method name and JNI
 * signature to a handler on IBlueFalconDelegateInvoker; the Java name must match character for
 * character, including the spelling Characteristc. Several callbacks share Java names and
 * signatures with IDeviceConnectDelegate and IDevicesDelegate, but each interface dispatches
 * through its own invoker.
 */
using Android.Bluetooth;
using Android.Runtime;
using Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon
{
    [Register("com/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BlueFalconDelegate", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker")]
    public interface IBlueFalconDelegate : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Carries both the peripheral and the BluetoothCharacteristic involved, so an implementer
        /// with several characteristics can tell which one changed.
        /// </summary>
        [Register ("didCharacteristcValueChanged", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;)V", "GetDidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidCharacteristcValueChanged (BluetoothPeripheral bluetoothPeripheral, BluetoothCharacteristic bluetoothCharacteristic);

        /// <summary>
        /// The trailing Z in the signature is a Java boolean mapped to status; the connector name
        /// ends in ZHandler to match it.
        /// </summary>
        [Register ("didCharacteristcWrite", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;Z)V", "GetDidCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_ZHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidCharacteristcWrite (BluetoothPeripheral bluetoothPeripheral, BluetoothCharacteristic bluetoothCharacteristic, bool status);

        [Register ("didConnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidConnect (BluetoothPeripheral bluetoothPeripheral);

        [Register ("didDisconnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDisconnect (BluetoothPeripheral bluetoothPeripheral);

        /// <summary>
        /// Plural Java name didDiscoverCharacteristics, whereas IDeviceConnectDelegate uses the
        /// singular didDiscoverCharacteristc; the two names are not interchangeable on the Java
        /// side.
        /// </summary>
        [Register ("didDiscoverCharacteristics", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDiscoverCharacteristics (BluetoothPeripheral bluetoothPeripheral);

        [Register ("didDiscoverDevice", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDiscoverDevice (BluetoothPeripheral bluetoothPeripheral);

        [Register ("didDiscoverServices", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidDiscoverServices (BluetoothPeripheral bluetoothPeripheral);

        /// <summary>
        /// The only callback that takes an Android platform type, BluetoothGattDescriptor from
        /// Android.Bluetooth, instead of a type from this namespace.
        /// </summary>
        [Register ("didReadDescriptor", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Landroid/bluetooth/BluetoothGattDescriptor;)V", "GetDidReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidReadDescriptor (BluetoothPeripheral bluetoothPeripheral, BluetoothGattDescriptor bluetoothCharacteristicDescriptor);

        [Register ("didRssiUpdate", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "GetDidRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidRssiUpdate (BluetoothPeripheral bluetoothPeripheral);

        /// <summary>
        /// Named didUpdateMTU here and didMtuChange in IDeviceConnectDelegate; both carry the MTU
        /// as a Java int after the peripheral.
        /// </summary>
        [Register ("didUpdateMTU", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;I)V", "GetDidUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_IHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void DidUpdateMTU (BluetoothPeripheral bluetoothPeripheral, int mtuValue);

        /// <summary>
        /// The only callback without a peripheral argument; it has the same Java name and (Z)V
        /// signature as IBluetoothState.OnStateChanged.
        /// </summary>
        [Register ("onStateChanged", "(Z)V", "GetOnStateChanged_ZHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnStateChanged (bool enabled);
    }
}
