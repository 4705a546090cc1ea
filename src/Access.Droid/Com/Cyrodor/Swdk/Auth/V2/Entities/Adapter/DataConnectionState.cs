using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='DataConnectionState']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/DataConnectionState", DoNotGenerateAcw=true)]
	public partial class DataConnectionState : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/DataConnectionState", typeof (DataConnectionState));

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

		protected DataConnectionState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public unsafe string Errror {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='DataConnectionState']/method[@name='getErrror' and count(parameter)=0]"
			[Register ("getErrror", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getErrror.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
