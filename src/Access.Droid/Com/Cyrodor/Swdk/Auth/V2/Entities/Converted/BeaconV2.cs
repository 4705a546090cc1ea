using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Converted {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted']/class[@name='BeaconV2']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/converted/BeaconV2", DoNotGenerateAcw=true)]
	public partial class BeaconV2 : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/converted/BeaconV2", typeof (BeaconV2));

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

		protected BeaconV2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public unsafe double Accuracy {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted']/class[@name='BeaconV2']/method[@name='getAccuracy' and count(parameter)=0]"
			[Register ("getAccuracy", "()D", "")]
			get {
				const string __id = "getAccuracy.()D";
				return _members.InstanceMethods.InvokeNonvirtualDoubleMethod (__id, this, null);
			}
		}

		public unsafe int Major {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted']/class[@name='BeaconV2']/method[@name='getMajor' and count(parameter)=0]"
			[Register ("getMajor", "()I", "")]
			get {
				const string __id = "getMajor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}

		public unsafe int Minor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted']/class[@name='BeaconV2']/method[@name='getMinor' and count(parameter)=0]"
			[Register ("getMinor", "()I", "")]
			get {
				const string __id = "getMinor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}

		public unsafe string ProximityUuid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted']/class[@name='BeaconV2']/method[@name='getProximityUuid' and count(parameter)=0]"
			[Register ("getProximityUuid", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getProximityUuid.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe int Rssi {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted']/class[@name='BeaconV2']/method[@name='getRssi' and count(parameter)=0]"
			[Register ("getRssi", "()I", "")]
			get {
				const string __id = "getRssi.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}
	}
}
