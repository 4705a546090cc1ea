/*
 * Declares how C# code calls a Java interface that accepts numeric readings and reports a value
 * computed from them. AddMeasurement takes a boxed java.lang.Integer, so it can receive null where
 * a plain int could not. CalculateRssi returns a Java double, and NoMeasurementsAvailable and
 * MeasurementCount report state as a boolean and an int. Each Register attribute pairs a C# member
 * with a Java method name and JNI signature. Calls on a Java object that has no C# implementation
 * go through the invoker type named on the interface attribute.
 */
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Service {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']"
	[Register ("org/altbeacon/beacon/service/RssiFilter", "", "AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker")]
	public partial interface IRssiFilter : IJavaObject, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']/method[@name='addMeasurement' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[Register ("addMeasurement", "(Ljava/lang/Integer;)V", "GetAddMeasurement_Ljava_lang_Integer_Handler:AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void AddMeasurement (global::Java.Lang.Integer? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']/method[@name='calculateRssi' and count(parameter)=0]"
		[Register ("calculateRssi", "()D", "GetCalculateRssiHandler:AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		double CalculateRssi ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']/method[@name='noMeasurementsAvailable' and count(parameter)=0]"
		[Register ("noMeasurementsAvailable", "()Z", "GetNoMeasurementsAvailableHandler:AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		bool NoMeasurementsAvailable ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/interface[@name='RssiFilter']/method[@name='getMeasurementCount' and count(parameter)=0]"
		int MeasurementCount {
			[Register ("getMeasurementCount", "()I", "GetGetMeasurementCountHandler:AltBeaconOrg.BoundBeacon.Service.IRssiFilterInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

	}
}
