using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities']/class[@name='BleConfig']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/BleConfig", DoNotGenerateAcw=true)]
	public partial class BleConfig : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/BleConfig", typeof (BleConfig));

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

		protected BleConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities']/class[@name='BleConfig']/constructor[@name='BleConfig' and count(parameter)=7]"
		[Register (".ctor", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;JLjava/lang/String;I)V", "")]
		public unsafe BleConfig (int power, string advertisingUUID, string serverUUID, string advertiseSapLocalName, long advertisingInterval, string appIdDataGenerator, int maxConnection) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;JLjava/lang/String;I)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_advertisingUUID = JNIEnv.NewString (advertisingUUID);
			IntPtr native_serverUUID = JNIEnv.NewString (serverUUID);
			IntPtr native_advertiseSapLocalName = JNIEnv.NewString (advertiseSapLocalName);
			IntPtr native_appIdDataGenerator = JNIEnv.NewString (appIdDataGenerator);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (power);
				__args [1] = new JniArgumentValue (native_advertisingUUID);
				__args [2] = new JniArgumentValue (native_serverUUID);
				__args [3] = new JniArgumentValue (native_advertiseSapLocalName);
				__args [4] = new JniArgumentValue (advertisingInterval);
				__args [5] = new JniArgumentValue (native_appIdDataGenerator);
				__args [6] = new JniArgumentValue (maxConnection);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_advertisingUUID);
				JNIEnv.DeleteLocalRef (native_serverUUID);
				JNIEnv.DeleteLocalRef (native_advertiseSapLocalName);
				JNIEnv.DeleteLocalRef (native_appIdDataGenerator);
			}
		}
	}
}
