using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IDeviceCharacteristicDelegate']"
	[Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceCharacteristicDelegate", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceCharacteristicDelegateInvoker")]
	public partial interface IDeviceCharacteristicDelegate : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IDeviceCharacteristicDelegate']/method[@name='didCharacteristcValueChanged' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothCharacteristic'] and parameter[2][@type='byte[]']]"
		[Register ("didCharacteristcValueChanged", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;[B)V", "GetDidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayBHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceCharacteristicDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void DidCharacteristcValueChanged (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? characteristic, byte[]? value);

	}
}
