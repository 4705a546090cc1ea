using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Desfire.Internal.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.model']/class[@name='BleDesfireData']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/internal/model/BleDesfireData", DoNotGenerateAcw=true)]
	public partial class BleDesfireData : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/internal/model/BleDesfireData", typeof (BleDesfireData));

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

		protected BleDesfireData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.model']/class[@name='BleDesfireData']/constructor[@name='BleDesfireData' and count(parameter)=4]"
		[Register (".ctor", "(JLjava/lang/String;ILjava/lang/String;)V", "")]
		public unsafe BleDesfireData (long credentialId, string appId, int verifyKeyNum, string verifyKeyValue) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(JLjava/lang/String;ILjava/lang/String;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_appId = JNIEnv.NewString (appId);
			IntPtr native_verifyKeyValue = JNIEnv.NewString (verifyKeyValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (credentialId);
				__args [1] = new JniArgumentValue (native_appId);
				__args [2] = new JniArgumentValue (verifyKeyNum);
				__args [3] = new JniArgumentValue (native_verifyKeyValue);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_appId);
				JNIEnv.DeleteLocalRef (native_verifyKeyValue);
			}
		}
	}
}
