/*
 * Makes four static Java methods callable from C#, pairing strings with byte arrays in both
 * directions plus one string test that returns a bool. Each wrapper marshals its argument into a
 * JNI reference and invokes the method through the shared _members cache by the name and
 * descriptor in __id. It then converts the result to a C# byte[], string or bool. In finally, it
 * frees the argument's local reference, and array arguments are first copied back into the
 * caller's array.
 */
using System;
using Android.Runtime;
using System.ComponentModel;
using System.Diagnostics;
using Java.Interop;
namespace Com.Cyrodor.Swdk.Desfire.Internal.Extensions {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='StringExtKt']"
	[Register ("com/cyrodor/swdk/desfire/internal/extensions/StringExtKt", DoNotGenerateAcw=true)]
	public sealed class StringExtKt : Java.Lang.Object
	{
		/// <summary>
		/// Cache binding this type to the Java class; every wrapper looks up its method here by
		/// __id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/internal/extensions/StringExtKt", typeof (StringExtKt));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the cache.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference.
		/// </summary>
		internal StringExtKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='StringExtKt']/method[@name='fromBase64' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("fromBase64", "(Ljava/lang/String;Z)[B", "")]
		public static unsafe byte[] FromBase64 (string? obj, bool ignoreSpaces)
		{
			// Descriptor (Ljava/lang/String;Z)[B: a String and a boolean in, a byte[] out.
			const string __id = "fromBase64.(Ljava/lang/String;Z)[B";
			// A null obj gives a zero handle, so the Java method receives null.
			IntPtr native_obj = JNIEnv.NewString (obj);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_obj);
				__args [1] = new JniArgumentValue (ignoreSpaces);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned Java array is copied into a new managed byte[] and its reference
				// freed.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				JNIEnv.DeleteLocalRef (native_obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='StringExtKt']/method[@name='getBase64' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getBase64", "([B)Ljava/lang/String;", "")]
		public static unsafe string? GetBase64 (byte[]? obj)
		{
			// Descriptor ([B)Ljava/lang/String;: a byte array in, a Java String out.
			const string __id = "getBase64.([B)Ljava/lang/String;";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies the Java array back into obj, then frees it; skipped when obj is null.
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='StringExtKt']/method[@name='isHexStr' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isHexStr", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsHexStr (string? obj)
		{
			// Descriptor (Ljava/lang/String;)Z: the Z return is read by InvokeBooleanMethod
			// straight into a C# bool.
			const string __id = "isHexStr.(Ljava/lang/String;)Z";
			IntPtr native_obj = JNIEnv.NewString (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				// Only the string's local reference needs freeing; the bool result holds no
				// reference.
				JNIEnv.DeleteLocalRef (native_obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='StringExtKt']/method[@name='toBase64' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("toBase64", "([B)Ljava/lang/String;", "")]
		public static unsafe string? ToBase64 (byte[]? obj)
		{
			// Same descriptor as GetBase64 but a different JNI name, so the two wrappers reach
			// different Java methods.
			const string __id = "toBase64.([B)Ljava/lang/String;";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString converts the result and frees its reference; a null Java result
				// becomes null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies obj back and frees the Java array, as in GetBase64.
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}
	}
}
