/*
 * Extends IMonitorNotifier with one more member, so an implementer must meet that interface's
 * contract and also supply an Android Context. The Obsolete attribute makes every compile-time use
 * of this type raise a warning.
 */
using System;
using Android.Runtime;

namespace AltBeaconOrg.BoundBeacon.Startup {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.startup']/interface[@name='BootstrapNotifier']"
	[Obsolete ("This class is obsoleted in this android platform")]
	[Register ("org/altbeacon/beacon/startup/BootstrapNotifier", "", "AltBeaconOrg.BoundBeacon.Startup.IBootstrapNotifierInvoker")]
	public partial interface IBootstrapNotifier : IMonitorNotifier {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/interface[@name='BootstrapNotifier']/method[@name='getApplicationContext' and count(parameter)=0]"
		global::Android.Content.Context? ApplicationContext {
			// Maps to Java getApplicationContext, which takes no arguments. The nullable return
			// type lets the Java side hand back null.
			[Register ("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler:AltBeaconOrg.BoundBeacon.Startup.IBootstrapNotifierInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
			get;
		}

	}
}
