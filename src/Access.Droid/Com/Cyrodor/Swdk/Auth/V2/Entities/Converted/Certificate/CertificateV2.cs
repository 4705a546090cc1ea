using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateV2", DoNotGenerateAcw=true)]
	public partial class CertificateV2 : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateV2", typeof (CertificateV2));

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

		protected CertificateV2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/constructor[@name='CertificateV2' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CertificateV2 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2 Authentication {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='getAuthentication' and count(parameter)=0]"
			[Register ("getAuthentication", "()Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;", "")]
			get {
				const string __id = "getAuthentication.()Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='setAuthentication' and count(parameter)=1]"
			[Register ("setAuthentication", "(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;)V", "")]
			set {
				const string __id = "setAuthentication.(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2 CardAuthentication {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='getCardAuthentication' and count(parameter)=0]"
			[Register ("getCardAuthentication", "()Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;", "")]
			get {
				const string __id = "getCardAuthentication.()Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='setCardAuthentication' and count(parameter)=1]"
			[Register ("setCardAuthentication", "(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;)V", "")]
			set {
				const string __id = "setCardAuthentication.(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe string ChUID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='getChUID' and count(parameter)=0]"
			[Register ("getChUID", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getChUID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='setChUID' and count(parameter)=1]"
			[Register ("setChUID", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setChUID.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2 Encryption {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='getEncryption' and count(parameter)=0]"
			[Register ("getEncryption", "()Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;", "")]
			get {
				const string __id = "getEncryption.()Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='setEncryption' and count(parameter)=1]"
			[Register ("setEncryption", "(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;)V", "")]
			set {
				const string __id = "setEncryption.(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2 Signing {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='getSigning' and count(parameter)=0]"
			[Register ("getSigning", "()Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;", "")]
			get {
				const string __id = "getSigning.()Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateV2']/method[@name='setSigning' and count(parameter)=1]"
			[Register ("setSigning", "(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;)V", "")]
			set {
				const string __id = "setSigning.(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}
	}
}
