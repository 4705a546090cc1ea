using System;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Client {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.client']/class[@name='DataProviderException']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/client/DataProviderException", DoNotGenerateAcw=true)]
	public partial class DataProviderException : global::Java.Lang.Exception {

		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/client/DataProviderException", typeof (DataProviderException));

		internal static new IntPtr class_ref {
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

		protected DataProviderException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
