/*
 * Gives C# access to a Java class that holds an RSA public key built from an X.509 certificate
 * delegate. The constructor creates the Java object from cert. Cert and Size are then read back
 * through direct Java calls, with no caching on the C# side. GetExponent and GetModulus copy the
 * caller's byte buffer into a new Java array, and Java writes into it starting at sBufOffset. The
 * array is then copied back into the caller's buffer, and the method returns the short that Java
 * gives back.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.entites.card']/class[@name='RSAPublicKey']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/entites/card/RSAPublicKey", DoNotGenerateAcw=true)]
	public sealed class RSAPublicKey : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class and method lookups that every member of this class uses.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/entites/card/RSAPublicKey", typeof (RSAPublicKey));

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

		/// <summary>
		/// Wraps an existing Java reference. It is internal, so outside code can only create keys
		/// through the cert constructor.
		/// </summary>
		internal RSAPublicKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.entites.card']/class[@name='RSAPublicKey']/constructor[@name='RSAPublicKey' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.entites.card.X509CertificateDelegate']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/entites/card/X509CertificateDelegate;)V", "")]
		public unsafe RSAPublicKey (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card.IX509CertificateDelegate cert) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already bound, no new one is built.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null cert is passed to the Java constructor as a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((cert == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cert).Handle);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("(Lcom/cyrodor/swdk/auth/v2/internal/ble/entites/card/X509CertificateDelegate;)V", GetType (), __args);
				// The handle is set before FinishCreateInstance, just as in the other Java-backed
				// constructors.
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/cyrodor/swdk/auth/v2/internal/ble/entites/card/X509CertificateDelegate;)V", this, __args);
			} finally {
				GC.KeepAlive (cert);
			}
		}
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card.IX509CertificateDelegate Cert {
			[global::Android.Runtime.Register ("getCert", "()Lcom/cyrodor/swdk/auth/v2/internal/ble/entites/card/X509CertificateDelegate;", "")]
			get {
				// Every read asks Java again, and the returned wrapper takes ownership of the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Entites.Card.IX509CertificateDelegate> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCert.()Lcom/cyrodor/swdk/auth/v2/internal/ble/entites/card/X509CertificateDelegate;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe short Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.entites.card']/class[@name='RSAPublicKey']/method[@name='getSize' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSize", "()S", "")]
			get {
				// The value is a Java short, so it is limited to -32768 through 32767.
				return _members.InstanceMethods.InvokeNonvirtualInt16Method ("getSize.()S", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.entites.card']/class[@name='RSAPublicKey']/method[@name='getExponent' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='short']]"
		[global::Android.Runtime.Register ("getExponent", "([BS)S", "")]
		public unsafe short GetExponent (byte[] abBuff, short sBufOffset)
		{
			// Java cannot write into a C# array directly, so the buffer's contents are copied into
			// a new Java byte array.
			IntPtr native_abBuff = JNIEnv.NewArray (abBuff);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_abBuff);
				// The offset is a short, so offsets above 32767 cannot be passed.
				__args [1] = new global::Java.Interop.JniArgumentValue (sBufOffset);
				return _members.InstanceMethods.InvokeNonvirtualInt16Method ("getExponent.([BS)S", this, __args);
			} finally {
				if (abBuff != null) {
					// Copying back makes the bytes Java wrote show up in abBuff. Without this step
					// they would be lost. The local reference is deleted only after the copy.
					JNIEnv.CopyArray (native_abBuff, abBuff);
					JNIEnv.DeleteLocalRef (native_abBuff);
				}

				GC.KeepAlive (abBuff);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.entites.card']/class[@name='RSAPublicKey']/method[@name='getModulus' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='short']]"
		[global::Android.Runtime.Register ("getModulus", "([BS)S", "")]
		public unsafe short GetModulus (byte[] abBuff, short sBufOffset)
		{
			// Uses the same copy-in, call, copy-back steps as GetExponent, but calls Java's
			// getModulus.
			IntPtr native_abBuff = JNIEnv.NewArray (abBuff);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_abBuff);
				__args [1] = new global::Java.Interop.JniArgumentValue (sBufOffset);
				return _members.InstanceMethods.InvokeNonvirtualInt16Method ("getModulus.([BS)S", this, __args);
			} finally {
				if (abBuff != null) {
					// The modulus bytes written by Java appear in abBuff only through this copy.
					JNIEnv.CopyArray (native_abBuff, abBuff);
					JNIEnv.DeleteLocalRef (native_abBuff);
				}

				GC.KeepAlive (abBuff);
			}
		}

	}
}
