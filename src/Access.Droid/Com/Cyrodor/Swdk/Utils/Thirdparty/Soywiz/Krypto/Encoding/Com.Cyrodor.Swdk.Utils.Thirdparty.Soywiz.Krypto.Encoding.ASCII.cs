/*
 * Wraps the Java class com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/ASCII so managed
 * code can call its methods through JNI. Callers get the Java object held in the static field
 * INSTANCE through Instance, then call Decode, Encode or either Invoke overload. Each method turns
 * its managed argument into a Java local reference, calls the Java method non-virtually by name
 * and JNI descriptor, converts the result into a managed string or byte array, and frees the
 * argument reference in a finally block. The byte[]-taking methods also copy the Java array back
 * into the caller's array first. All JNI lookups go through the static _members table.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='ASCII']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/ASCII", DoNotGenerateAcw=true)]
	public sealed class ASCII : global::Java.Lang.Object {

		/// <summary>
		/// Reads the Java static field INSTANCE through JNI on every access. The descriptor after
		/// the dot must match the field's Java type, or the field cannot be found. The returned
		/// local reference is handed over with TransferLocalRef, and a Java null gives a managed
		/// null.
		/// </summary>
		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding.ASCII? Instance {
			get { return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding.ASCII> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/ASCII;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// JNI handle of the Java class, taken from the shared _members table rather than looked up
		/// again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the same member table that the methods below use, so its
		/// JNI calls resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "Required to satisfy The Truth.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both come from _members, so they always name this Java
		/// class and this managed type.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "Required to satisfy The Truth.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "Required to satisfy The Truth.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, with transfer saying whether the wrapper takes
		/// ownership of it. There is no public constructor, so managed code cannot create a new
		/// Java ASCII object.
		/// </summary>
		internal ASCII (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='ASCII']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("decode", "([B)Ljava/lang/String;", "")]
		public unsafe string? Decode (byte []? data)
		{
			// JNI name plus descriptor: ([B)Ljava/lang/String; means one byte[] in and a String
			// out. Both parts must match the Java method exactly.
			const string __id = "decode.([B)Ljava/lang/String;";
			// Copies data into a new Java byte[] local reference. A null data gives a null handle,
			// which the Java method receives as null.
			var native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_data);
				// Non-virtual call: the method defined on this exact Java class runs, whatever the
				// object's runtime class.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets GetString release the returned local reference after
				// converting it. A Java null result becomes a managed null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the call throws. The copy-back makes any change the Java method
				// made to its array visible in data. With a null data no Java array exists, so
				// there is nothing to copy or free.
				if (data is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}

				// Keeps data reachable until the call and the copy-back have finished.
				GC.KeepAlive (data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='ASCII']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='String']]"
		[global::Android.Runtime.Register ("encode", "(Ljava/lang/String;)[B", "")]
		public unsafe byte[]? Encode (string? str)
		{
			const string __id = "encode.(Ljava/lang/String;)[B";
			// Creates a Java String local reference from str. The finally block frees it whatever
			// the call does.
			var native_str = global::Android.Runtime.JNIEnv.NewString (str);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_str);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetArray copies the returned Java byte[] into a new managed array and releases
				// the Java reference. A null result gives null.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// No copy-back here: Java strings cannot be changed, so only the local reference
				// is released.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_str);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='ASCII']/method[@name='invoke' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("invoke", "([B)Ljava/lang/String;", "")]
		public unsafe string? Invoke (byte []? v)
		{
			// Shares the JNI name invoke with the String overload below. Only the descriptor tells
			// the two apart at lookup.
			const string __id = "invoke.([B)Ljava/lang/String;";
			var native_v = global::Android.Runtime.JNIEnv.NewArray (v);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_v);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// As in Decode, changes the Java side made to the array are copied into v before
				// the reference is freed.
				if (v is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_v, v);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_v);
				}

				GC.KeepAlive (v);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='ASCII']/method[@name='invoke' and count(parameter)=1 and parameter[1][@type='String']]"
		[global::Android.Runtime.Register ("invoke", "(Ljava/lang/String;)[B", "")]
		public unsafe byte[]? Invoke (string? v)
		{
			// The descriptor (Ljava/lang/String;)[B selects the overload that takes a String and
			// returns byte[].
			const string __id = "invoke.(Ljava/lang/String;)[B";
			var native_v = global::Android.Runtime.JNIEnv.NewString (v);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_v);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_v);
			}
		}

		/// <summary>
		/// Member table bound to this JNI class path and managed type. The INSTANCE read, every
		/// method call and the class handle above all resolve through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/ASCII", typeof (ASCII));
	}
}
