/*
 * Gives managed code access to four static Java methods of the class
 * com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Base64Kt. Two take a String (one also
 * takes a bool) and return byte[]; the other two take byte[] and return String. Each builds a
 * stack-allocated argument block and calls the static method through _members by name and JNI
 * descriptor. It then converts the result into a new managed object and frees its argument
 * reference in a finally block. The byte[] methods also copy the Java array back into the caller's
 * array before freeing it.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64Kt']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Base64Kt", DoNotGenerateAcw=true)]
	public sealed class Base64Kt : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "Required to satisfy The Truth.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Wraps an existing Java reference. All methods here are static, so no instance is needed.
		/// </summary>
		internal Base64Kt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64Kt']/method[@name='fromBase64' and count(parameter)=2 and parameter[1][@type='String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("fromBase64", "(Ljava/lang/String;Z)[B", "")]
		public static unsafe byte[]? FromBase64 (string? obj, bool ignoreSpaces)
		{
			// Descriptor (Ljava/lang/String;Z)[B: a String and a Java boolean in, byte[] out.
			const string __id = "fromBase64.(Ljava/lang/String;Z)[B";
			var native_obj = global::Android.Runtime.JNIEnv.NewString (obj);
			try {
				// Two argument slots on the stack. Their order must follow the descriptor: the
				// String first, the boolean second.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_obj);
				// The managed bool goes over as a JNI boolean; FromBase64(s, true) sends true in
				// the second slot.
				__args [1] = new global::Java.Interop.JniArgumentValue (ignoreSpaces);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The Java byte[] result is copied into a new managed array and its reference
				// released; a Java null gives null.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Freed whether the call returns or throws. A string needs no copy-back.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64Kt']/method[@name='fromBase64IgnoreSpaces' and count(parameter)=1 and parameter[1][@type='String']]"
		[global::Android.Runtime.Register ("fromBase64IgnoreSpaces", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[]? FromBase64IgnoreSpaces (string? obj)
		{
			// Single-argument static method fromBase64IgnoreSpaces, marshalled like FromBase64
			// without the flag slot.
			const string __id = "fromBase64IgnoreSpaces.(Ljava/lang/String;)[B";
			var native_obj = global::Android.Runtime.JNIEnv.NewString (obj);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Same result handling as FromBase64: a new managed copy, or null.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64Kt']/method[@name='getBase64' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("getBase64", "([B)Ljava/lang/String;", "")]
		public static unsafe string? GetBase64 (byte[]? obj)
		{
			// getBase64 and toBase64 share this descriptor and identical marshalling; only the JNI
			// method name differs.
			const string __id = "getBase64.([B)Ljava/lang/String;";
			var native_obj = global::Android.Runtime.JNIEnv.NewArray (obj);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// With a non-null obj, any change the Java method made to its array is copied into
				// obj before the reference is freed.
				if (obj is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_obj, obj);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_obj);
				}

				GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64Kt']/method[@name='toBase64' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("toBase64", "([B)Ljava/lang/String;", "")]
		public static unsafe string? ToBase64 (byte[]? obj)
		{
			// Calls toBase64 by name, with the same byte[]-in, String-out descriptor as getBase64.
			const string __id = "toBase64.([B)Ljava/lang/String;";
			var native_obj = global::Android.Runtime.JNIEnv.NewArray (obj);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString takes over the returned local reference and yields null for a Java
				// null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (obj is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_obj, obj);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_obj);
				}

				// Keeps obj reachable until the copy-back above has run.
				GC.KeepAlive (obj);
			}
		}

		/// <summary>
		/// Static member table for Base64Kt. The four static calls above resolve their JNI methods
		/// through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Base64Kt", typeof (Base64Kt));
	}
}
