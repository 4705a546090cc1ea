/*
 * Wraps the Java class com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Base64 for managed
 * callers. Instance reads the Java object held in the static field INSTANCE. Each instance method
 * marshals its arguments to Java local references and calls the Java method non-virtually by name
 * and JNI descriptor. The String, byte[] or int result is then converted back. Methods taking
 * byte[] copy each Java array back into the caller's array after the call, which is how
 * Decode(src, dst) hands results back through dst; methods taking a String only free their
 * reference. All JNI access goes through the static _members table.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Base64", DoNotGenerateAcw=true)]
	public sealed class Base64 : global::Java.Lang.Object {

		/// <summary>
		/// Each read goes through JNI and returns a wrapper for the current value of INSTANCE. A
		/// Java null gives null.
		/// </summary>
		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding.Base64? Instance {
			get { return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding.Base64> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Base64;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// JNI class handle, taken from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class the shared member table, so its JNI calls resolve against this Java
		/// class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "Required to satisfy The Truth.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members come from _members and name this Java class and managed type.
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
		/// Only used to wrap an existing Java reference; managed code cannot create a new Base64
		/// object.
		/// </summary>
		internal Base64 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64']/method[@name='decode' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("decode", "([B[B)I", "")]
		public unsafe int Decode (byte []? src, byte []? dst)
		{
			// Descriptor ([B[B)I: two byte[] arguments and an int result, which is returned as the
			// Java method gives it.
			const string __id = "decode.([B[B)I";
			var native_src = global::Android.Runtime.JNIEnv.NewArray (src);
			// dst gets its own Java array. With a null dst, the Java method receives null and
			// nothing is copied back afterwards.
			var native_dst = global::Android.Runtime.JNIEnv.NewArray (dst);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_src);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_dst);
				// An int result holds no reference, so unlike the Object-returning methods there
				// is nothing to release.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, __args);
			} finally {
				// src is copied back as well, so any change the Java method makes to it reaches
				// the caller.
				if (src is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_src, src);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_src);
				}

				// This copy-back delivers what the Java method wrote into dst. CopyArray fills the
				// existing managed array, so a 4-byte dst ends holding exactly the 4 bytes the
				// Java array held after the call.
				if (dst is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dst, dst);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dst);
				}

				// Both arrays stay reachable until both copy-backs have finished.
				GC.KeepAlive (src);
				GC.KeepAlive (dst);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='String']]"
		[global::Android.Runtime.Register ("decode", "(Ljava/lang/String;)[B", "")]
		public unsafe byte[]? Decode (string? str)
		{
			// Same JNI name decode as above. The descriptor (Ljava/lang/String;)[B picks the
			// String-in, byte[]-out overload.
			const string __id = "decode.(Ljava/lang/String;)[B";
			var native_str = global::Android.Runtime.JNIEnv.NewString (str);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_str);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The returned Java byte[] is copied into a new managed array and its reference
				// released; null stays null.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Strings are not copied back; only the local reference from NewString is
				// released.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_str);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64']/method[@name='decodeIgnoringSpaces' and count(parameter)=1 and parameter[1][@type='String']]"
		[global::Android.Runtime.Register ("decodeIgnoringSpaces", "(Ljava/lang/String;)[B", "")]
		public unsafe byte[]? DecodeIgnoringSpaces (string? str)
		{
			// Calls the Java method decodeIgnoringSpaces. The marshalling matches Decode(string);
			// only the JNI name differs.
			const string __id = "decodeIgnoringSpaces.(Ljava/lang/String;)[B";
			var native_str = global::Android.Runtime.JNIEnv.NewString (str);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_str);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_str);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("encode", "([B)Ljava/lang/String;", "")]
		public unsafe string? Encode (byte []? src)
		{
			const string __id = "encode.([B)Ljava/lang/String;";
			// Copies src into a Java array. After the call it is copied back into src, as in
			// Decode(src, dst).
			var native_src = global::Android.Runtime.JNIEnv.NewArray (src);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_src);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetString takes over the returned local reference and gives null for a Java
				// null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (src is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_src, src);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_src);
				}

				GC.KeepAlive (src);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64']/method[@name='invoke' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("invoke", "([B)Ljava/lang/String;", "")]
		public unsafe string? Invoke (byte []? v)
		{
			// invoke shares its name with the String overload below. The descriptors
			// ([B)Ljava/lang/String; and (Ljava/lang/String;)[B keep them apart at lookup.
			const string __id = "invoke.([B)Ljava/lang/String;";
			var native_v = global::Android.Runtime.JNIEnv.NewArray (v);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_v);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Carries any change to the Java array back into v before freeing it.
				if (v is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_v, v);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_v);
				}

				GC.KeepAlive (v);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='Base64']/method[@name='invoke' and count(parameter)=1 and parameter[1][@type='String']]"
		[global::Android.Runtime.Register ("invoke", "(Ljava/lang/String;)[B", "")]
		public unsafe byte[]? Invoke (string? v)
		{
			// String overload of invoke: String in, byte[] out, marshalled like Decode(string).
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
		/// Member table bound to this JNI class path; every call and field read above goes through
		/// it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/Base64", typeof (Base64));
	}
}
