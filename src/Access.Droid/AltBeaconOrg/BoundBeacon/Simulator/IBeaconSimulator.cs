/*
 * Exposes a Java object's list of Beacon values as a get-only Beacons property. The interface
 * attribute names the Java type and the invoker class used when the object has no C#
 * implementation.
 */
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Simulator {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.simulator']/interface[@name='BeaconSimulator']"
	[Register ("org/altbeacon/beacon/simulator/BeaconSimulator", "", "AltBeaconOrg.BoundBeacon.Simulator.IBeaconSimulatorInvoker")]
	public partial interface IBeaconSimulator : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.simulator']/interface[@name='BeaconSimulator']/method[@name='getBeacons' and count(parameter)=0]"
		global::System.Collections.Generic.IList<global::AltBeaconOrg.BoundBeacon.Beacon> Beacons {
			// Binds the getter to Java getBeacons, whose ()Ljava/util/List; signature returns a
			// raw java.util.List that the binding presents as IList<Beacon>.
			[Register ("getBeacons", "()Ljava/util/List;", "GetGetBeaconsHandler:AltBeaconOrg.BoundBeacon.Simulator.IBeaconSimulatorInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

	}
}
