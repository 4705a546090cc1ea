using System;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Service {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='IntentScanStrategyCoordinator']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/IntentScanStrategyCoordinator", DoNotGenerateAcw=true)]
	public partial class IntentScanStrategyCoordinator : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/IntentScanStrategyCoordinator", typeof (IntentScanStrategyCoordinator));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected IntentScanStrategyCoordinator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
