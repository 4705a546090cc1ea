/*
 * Exposes the static Java method getAscii of the class
 * com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/ASCIIKt to managed code. GetAscii
 * copies the caller's byte array into a Java array and calls the static method through the
 * _members table. It then turns the returned Java String into a managed string and copies the Java
 * array back into the caller's array before freeing it.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Utils.Thirdparty.Soywiz.Krypto.Encoding {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='ASCIIKt']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/ASCIIKt", DoNotGenerateAcw=true)]
	public sealed class ASCIIKt : global::Java.Lang.Object {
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
		/// Wraps an existing Java reference. The one method here is static, so callers never need
		/// an instance.
		/// </summary>
		internal ASCIIKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.thirdparty.soywiz.krypto.encoding']/class[@name='ASCIIKt']/method[@name='getAscii' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("getAscii", "([B)Ljava/lang/String;", "")]
		public static unsafe string? GetAscii (byte[]? obj)
		{
			// Name plus descriptor: a static method taking byte[] and returning String. The
			// descriptor must match the Java side exactly.
			const string __id = "getAscii.([B)Ljava/lang/String;";
			var native_obj = global::Android.Runtime.JNIEnv.NewArray (obj);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_obj);
				// Static call through StaticMethods: no object is passed, only the one-slot
				// argument block.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// With a null obj, NewArray produced no Java array, so nothing is copied back or
				// freed. Otherwise the copy-back carries any change the Java method made into obj.
				if (obj is not null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_obj, obj);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_obj);
				}

				// Holds obj reachable until the copy-back is done.
				GC.KeepAlive (obj);
			}
		}

		/// <summary>
		/// Static member table for ASCIIKt. As a static field initializer, it is set before the
		/// members above first read it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/utils/thirdparty/soywiz/krypto/encoding/ASCIIKt", typeof (ASCIIKt));
	}
}
