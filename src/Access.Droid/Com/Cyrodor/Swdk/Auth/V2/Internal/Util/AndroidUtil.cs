/*
 * Wraps a Java singleton that, given an Android Context, returns a string and a byte array. There
 * is no public constructor, so managed code reaches the object only through Instance or by
 * wrapping an existing reference. Each call passes the context handle through JNI and converts the
 * Java result into a managed string or byte[].
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Util {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.util']/class[@name='AndroidUtil']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/util/AndroidUtil", DoNotGenerateAcw=true)]
	public sealed partial class AndroidUtil : global::Java.Lang.Object {
		/// <summary>
		/// Per-type lookup table used for reading the INSTANCE field and for both method calls.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/util/AndroidUtil", typeof (AndroidUtil));

		/// <summary>The singleton instance for the JNI type <c>com.cyrodor.swdk.auth.v2.internal.util.AndroidUtil</c>.</summary>
		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Internal.Util.AndroidUtil Instance {
			get {
				// The static field is read again on every access. Its local reference is handed to
				// the returned wrapper, which takes ownership and releases it.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Util.AndroidUtil> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/cyrodor/swdk/auth/v2/internal/util/AndroidUtil;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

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

		/// <summary>
		/// This is the only constructor, and it wraps a reference obtained elsewhere, such as the
		/// INSTANCE field.
		/// </summary>
		internal AndroidUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.util']/class[@name='AndroidUtil']/method[@name='getAndroidId' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getAndroidId", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public unsafe string GetAndroidId (global::Android.Content.Context context)
		{
			const string __id = "getAndroidId.(Landroid/content/Context;)Ljava/lang/String;";
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null context is passed to Java as a null rather than being rejected here.
				__a [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __a);
				// The Java string is converted to a managed string, and its local reference is
				// released.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps context reachable until the Java call returns, so its handle stays valid
				// during the call.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.util']/class[@name='AndroidUtil']/method[@name='getCardUid' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getCardUid", "(Landroid/content/Context;)[B", "")]
		public unsafe byte[] GetCardUid (global::Android.Content.Context context)
		{
			const string __id = "getCardUid.(Landroid/content/Context;)[B";
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null context is passed to Java as a null here as well.
				__a [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __a);
				// Converts the returned Java byte array into a new managed byte[] and releases the
				// local reference.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

	}
}
