/*
 * Wraps a Java object built from a tag, a length, an offset and a byte array, and exposes those
 * values through JNI. The constructor and SetValue send managed byte arrays to Java, then copy the
 * Java array back into the caller's array afterwards. GetRawData and GetValue return new managed
 * arrays built from the arrays Java returns. Tag, Length, Offset and TlvHexString are read from
 * the Java getters on every access, with nothing cached here.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/Tlv", DoNotGenerateAcw=true)]
	public sealed class Tlv : global::Java.Lang.Object {
		/// <summary>
		/// Java class handle from the shared table, hiding the base class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table bound to the Java class name and this managed type, used by every call
		/// below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/Tlv", typeof (Tlv));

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
		/// Wraps an existing Java instance; transfer says whether this wrapper takes over
		/// javaReference.
		/// </summary>
		internal Tlv (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']/constructor[@name='Tlv' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='byte[]']]"
		[Register (".ctor", "(III[B)V", "")]
		public unsafe Tlv (int tag, int length, int offset, byte[]? rawData) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already attached, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// NewArray makes a Java byte array local reference filled from rawData.
			IntPtr native_rawData = JNIEnv.NewArray (rawData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (tag);
				__args [1] = new JniArgumentValue (length);
				__args [2] = new JniArgumentValue (offset);
				__args [3] = new JniArgumentValue (native_rawData);
				// Signature (III[B)V means three ints, then a byte array, returning void, in the
				// same order as the arguments above.
				var __o = _members.InstanceMethods.StartCreateInstance ("(III[B)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(III[B)V", this, __args);
			} finally {
				// CopyArray writes the Java array back into rawData, so any bytes the Java
				// constructor changed in it show up in the caller's array; then the local
				// reference is deleted. For a null rawData, both steps are skipped.
				if (rawData != null) {
					JNIEnv.CopyArray (native_rawData, rawData);
					JNIEnv.DeleteLocalRef (native_rawData);
				}
				// Keeps rawData reachable until the Java call and the copy-back are done.
				GC.KeepAlive (rawData);
			}
		}

		public unsafe int Length {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']/method[@name='getLength' and count(parameter)=0]"
			[Register ("getLength", "()I", "")]
			get {
				// Length, Offset and Tag each make a fresh non-virtual call to their Java getter.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getLength.()I", this, null);
			}
		}

		public unsafe int Offset {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']/method[@name='getOffset' and count(parameter)=0]"
			[Register ("getOffset", "()I", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getOffset.()I", this, null);
			}
		}

		public unsafe int Tag {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']/method[@name='getTag' and count(parameter)=0]"
			[Register ("getTag", "()I", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getTag.()I", this, null);
			}
		}

		public unsafe string? TlvHexString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']/method[@name='getTlvHexString' and count(parameter)=0]"
			[Register ("getTlvHexString", "()Ljava/lang/String;", "")]
			get {
				// GetString turns the Java result into a managed string and releases its local
				// reference; a Java null gives null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTlvHexString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']/method[@name='getRawData' and count(parameter)=0]"
		[Register ("getRawData", "()[B", "")]
		public unsafe byte[] GetRawData ()
		{
			// GetArray copies the returned Java array into a new managed byte[]; changing that
			// managed copy does not touch the Java array.
			return (byte[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getRawData.()[B", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']/method[@name='getValue' and count(parameter)=0]"
		[Register ("getValue", "()[B", "")]
		public unsafe byte[] GetValue ()
		{
			// Same conversion as GetRawData, applied to the array returned by getValue.
			return (byte[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getValue.()[B", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter']/class[@name='Tlv']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setValue", "([B)V", "")]
		public unsafe void SetValue (byte[]? value)
		{
			// Works like the constructor: value is copied into a new Java array, and after
			// setValue the Java array's bytes are copied back into value before the reference is
			// deleted. A null value skips both steps.
			IntPtr native_value = JNIEnv.NewArray (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setValue.([B)V", this, __args);
			} finally {
				if (value != null) {
					JNIEnv.CopyArray (native_value, value);
					JNIEnv.DeleteLocalRef (native_value);
				}
				GC.KeepAlive (value);
			}
		}
	}
}
