using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Service.Scanner {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']"
	[Register ("org/altbeacon/beacon/service/scanner/CycledLeScanCallback", "", "AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallbackInvoker")]
	public partial interface ICycledLeScanCallback : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']/method[@name='onCycleEnd' and count(parameter)=0]"
		[Register ("onCycleEnd", "()V", "GetOnCycleEndHandler:AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallbackInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void OnCycleEnd ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']/method[@name='onLeScan' and count(parameter)=4 and parameter[1][@type='android.bluetooth.BluetoothDevice'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='long']]"
		[Register ("onLeScan", "(Landroid/bluetooth/BluetoothDevice;I[BJ)V", "GetOnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJHandler:AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallbackInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void OnLeScan (global::Android.Bluetooth.BluetoothDevice? p0, int p1, byte[]? p2, long p3);

	}
}
