using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Utils {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.utils']/interface[@name='ChangeAwareCopyOnWriteArrayListNotifier']"
	[Register ("org/altbeacon/beacon/utils/ChangeAwareCopyOnWriteArrayListNotifier", "", "AltBeaconOrg.BoundBeacon.Utils.IChangeAwareCopyOnWriteArrayListNotifierInvoker")]
	public partial interface IChangeAwareCopyOnWriteArrayListNotifier : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.utils']/interface[@name='ChangeAwareCopyOnWriteArrayListNotifier']/method[@name='onChange' and count(parameter)=0]"
		[Register ("onChange", "()V", "GetOnChangeHandler:AltBeaconOrg.BoundBeacon.Utils.IChangeAwareCopyOnWriteArrayListNotifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void OnChange ();

	}
}
