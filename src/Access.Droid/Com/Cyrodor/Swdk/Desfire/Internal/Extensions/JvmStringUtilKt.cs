/*
 * Makes two static Java methods callable from C#: one turns a byte array into a string, the other
 * turns a string into a byte array. Both marshal their argument into a JNI reference and call
 * through the shared _members cache by the name and descriptor in __id. Each then converts the
 * result to a managed value and frees the argument's local reference in finally.
 */
using System;
using Android.Runtime;
using System.ComponentModel;
using System.Diagnostics;
using Java.Interop;
namespace Com.Cyrodor.Swdk.Desfire.Internal.Extensions {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='JvmStringUtilKt']"
	[Register ("com/cyrodor/swdk/desfire/internal/extensions/JvmStringUtilKt", DoNotGenerateAcw=true)]
	public sealed class JvmStringUtilKt : Java.Lang.Object
	{
		/// <summary>
		/// Cache binding this type to the Java class by JNI name; method IDs are resolved on first
		/// call from the __id keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/internal/extensions/JvmStringUtilKt", typeof (JvmStringUtilKt));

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
		internal JvmStringUtilKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='JvmStringUtilKt']/method[@name='getAsText' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getAsText", "([B)Ljava/lang/String;", "")]
		public static unsafe string? GetAsText (byte[]? obj)
		{
			// Descriptor ([B)Ljava/lang/String;: a byte array in, a Java String out.
			const string __id = "getAsText.([B)Ljava/lang/String;";
			IntPtr native_obj = JNIEnv.NewArray (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString converts the Java String and frees its local reference; a null result
				// gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies any change the Java method made back into obj, then frees the Java array;
				// skipped when obj is null.
				if (obj != null) {
					if (obj != null)
						JNIEnv.CopyArray (native_obj, obj);
					JNIEnv.DeleteLocalRef (native_obj);
				}
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='JvmStringUtilKt']/method[@name='getTextToBytes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getTextToBytes", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] GetTextToBytes (string? obj)
		{
			// Descriptor (Ljava/lang/String;)[B: a String in, a byte[] out.
			const string __id = "getTextToBytes.(Ljava/lang/String;)[B";
			IntPtr native_obj = JNIEnv.NewString (obj);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned Java array is copied into a new managed byte[] and its reference is
				// freed.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// A string argument is immutable, so there is no copy-back; only the local
				// reference is deleted.
				JNIEnv.DeleteLocalRef (native_obj);
			}
		}
	}
}
