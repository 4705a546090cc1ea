/*
 * Wraps a Java peer class whose one operation, ValidateCertificate, sends a byte array to a Java
 * method and returns its boolean result. Instances come either from the no-argument Java
 * constructor or from wrapping an existing reference, and the type is also usable as IAuthV2Base.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Crypto {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='X509CertificateParser']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/crypto/X509CertificateParser", DoNotGenerateAcw=true)]
	public sealed partial class X509CertificateParser : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Base.IAuthV2Base {
		/// <summary>
		/// Per-type lookup table for the Java class. Every member below resolves its class handle
		/// and method IDs through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/crypto/X509CertificateParser", typeof (X509CertificateParser));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal X509CertificateParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='X509CertificateParser']/constructor[@name='X509CertificateParser' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe X509CertificateParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already bound, so no second instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object, binds its handle to this wrapper, then runs the Java
			// constructor. SetHandle sits between the two steps so that FinishCreateInstance finds
			// the bound peer.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='X509CertificateParser']/method[@name='validateCertificate' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("validateCertificate", "([B)Z", "")]
		public unsafe bool ValidateCertificate (byte[] dataBytes)
		{
			const string __id = "validateCertificate.([B)Z";

			// The managed bytes are copied into a new Java array for the call.
			var native_dataBytes = global::Android.Runtime.JNIEnv.NewArray (dataBytes);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_dataBytes);
				// Nonvirtual dispatch targets this class's own Java method, and the JNI boolean
				// becomes a C# bool directly.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __a);
			} finally {
				// In every outcome, including an exception from the call, any change the Java side
				// made to the array is copied back into dataBytes before the Java array is freed.
				// Nothing happens for null input.
				if (dataBytes != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dataBytes, dataBytes);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dataBytes);
				}
				global::System.GC.KeepAlive (dataBytes);
			}
		}

	}
}
