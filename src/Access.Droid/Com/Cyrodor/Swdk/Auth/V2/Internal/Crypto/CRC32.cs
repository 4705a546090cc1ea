/*
 * Wraps a Java peer class so that managed code can create an instance, read and write a value held
 * as a Kotlin UInt object, and pass byte arrays into three Java methods. Two of those methods
 * return an int that is read as uint, and one returns a new byte array. Every call goes through
 * the shared static _members table, which resolves the Java class and each method from its
 * name-plus-signature string. Byte arrays are copied into a Java array before each call and copied
 * back afterwards, so any change the Java method makes to its input shows up in the caller's
 * managed array.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Crypto {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='CRC32']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/crypto/CRC32", DoNotGenerateAcw=true)]
	public sealed partial class CRC32 : global::Java.Lang.Object {
		/// <summary>
		/// Per-type lookup table keyed by the Java class name. class_ref, the threshold overrides
		/// and every method call below read their class and method handles from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/crypto/CRC32", typeof (CRC32));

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
		/// Used when wrapping an existing Java object. The transfer value decides whether this
		/// wrapper takes over the given reference.
		/// </summary>
		internal CRC32 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='CRC32']/constructor[@name='CRC32' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CRC32 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the object is already bound to a Java instance, so
			// creating a second Java object is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Creation happens in two steps. The Java object is allocated and its handle is bound
			// to this wrapper with SetHandle before FinishCreateInstance runs the no-argument Java
			// constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='CRC32']/method[@name='getValue-0hXNFcg' and count(parameter)=0]"
		public unsafe global::Kotlin.UInt Value {
			[global::Android.Runtime.Register ("getValue-0hXNFcg", "()Lkotlin/UInt;", "")]
			get {
				// Nonvirtual dispatch calls this exact Java method even if a Java subclass
				// overrides it. The returned local reference is handed to the wrapper, which
				// releases it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getValue-0hXNFcg.()Lkotlin/UInt;", this, null);
				return global::Java.Lang.Object.GetObject<global::Kotlin.UInt> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setValue-ExVfyTY", "(Lkotlin/UInt;)V", "")]
			set {
				const string __id = "setValue-ExVfyTY.(Lkotlin/UInt;)V";
				try {
					var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
					// A null value is sent as a zero handle, which is a Java null.
					__a [0] = new global::Java.Interop.JniArgumentValue ((value == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __a);
				} finally {
					// Keeps value reachable until the Java call has returned, so garbage
					// collection cannot release its handle during the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='CRC32']/method[@name='compute' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
		[Register ("compute", "([BZI)[B", "")]
		public unsafe byte[] Compute (byte[] data, bool encipher, int outSize)
		{
			const string __id = "compute.([BZI)[B";

			// Copies the managed bytes into a new Java array, and that local reference is the one
			// passed to the call below.
			var native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [3];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_data);
				__a [1] = new global::Java.Interop.JniArgumentValue (encipher);
				__a [2] = new global::Java.Interop.JniArgumentValue (outSize);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __a);
				// The returned Java array is converted to a new managed byte[], and its local
				// reference is released.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// This runs even if the call throws. The Java array, possibly changed by the
				// method, is copied back into data and then freed. With null data nothing is
				// copied or freed.
				if (data != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}
				global::System.GC.KeepAlive (data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='CRC32']/method[@name='getValue-OGnWXxg' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getValue-OGnWXxg", "([B)I", "")]
		public unsafe uint GetValue (byte[] bytes)
		{
			const string __id = "getValue-OGnWXxg.([B)I";

			var native_bytes = global::Android.Runtime.JNIEnv.NewArray (bytes);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_bytes);
				// The Java int is reinterpreted as unsigned, so a result of -1 becomes 4294967295,
				// while values of 0 and above are unchanged.
				return (uint) _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, __a);
			} finally {
				if (bytes != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_bytes, bytes);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_bytes);
				}
				global::System.GC.KeepAlive (bytes);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.crypto']/class[@name='CRC32']/method[@name='getValue-_W1zjd8' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getValue-_W1zjd8", "([BII)I", "")]
		public unsafe uint GetValue (byte[] bytes, int startIndex, int endIndex)
		{
			const string __id = "getValue-_W1zjd8.([BII)I";

			var native_bytes = global::Android.Runtime.JNIEnv.NewArray (bytes);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [3];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_bytes);
				// startIndex and endIndex are passed to Java as given, with no managed bounds test
				// against the array length.
				__a [1] = new global::Java.Interop.JniArgumentValue (startIndex);
				__a [2] = new global::Java.Interop.JniArgumentValue (endIndex);
				return (uint) _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, __a);
			} finally {
				if (bytes != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_bytes, bytes);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_bytes);
				}
				global::System.GC.KeepAlive (bytes);
			}
		}

	}
}
