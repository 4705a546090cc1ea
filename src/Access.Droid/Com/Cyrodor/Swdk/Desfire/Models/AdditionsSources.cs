/*
 * Exposes several Java classes to managed Android code through JNI: a record of one transaction, a
 * logger singleton, and two utility singletons that convert between text and Windows-1252 bytes
 * and build or parse tag-keyed byte data. Each class holds a static JniPeerMembers bound to a Java
 * class name, and every member looks up its Java method through that table by a "name.signature"
 * string. Each wrapper follows the same path: it turns managed arguments into JNI references,
 * packs them into a stack-allocated argument array in signature order, calls the Java method
 * non-virtually, and converts the result back while taking ownership of the returned local
 * reference. Argument references are released in finally blocks, so a Java exception still frees
 * them. The singletons are reached by reading each Java class's static INSTANCE field.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Cyrodor.Swdk.Desfire.Models
{
	// DoNotGenerateAcw marks the Java class as already existing, so this type only binds to it and
	// adds no Java-side wrapper of its own.
	[global::Android.Runtime.Register("com/cyrodor/swdk/desfire/models/TransactionInfo", DoNotGenerateAcw = true)]
	#pragma warning disable CS0618
	public sealed class TransactionInfo : global::Java.Lang.Object
	{
		/// <summary>
		/// The JNI class handle comes from the shared peer-member table, and `new` hides the base
		/// class's own class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's table makes the base Java.Lang.Object machinery resolve methods
		/// against this Java class rather than the base one.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		/// <summary>
		/// The base class compares a runtime type against ThresholdClass and ThresholdType, here
		/// this class's own JNI class and managed type.
		/// </summary>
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
		/// Wraps an existing Java object; transfer tells the peer whether it takes over the given
		/// reference or must leave it to the caller.
		/// </summary>
		internal TransactionInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Creates a new Java object, and the seven parameters must keep the order and types of the
		/// registered JNI signature.
		/// </summary>
		[Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;JJLjava/lang/String;I)V", "")]
		public unsafe TransactionInfo (long id, string serial, string sensorName, long credentialSystemId, long credentialId, string error, int successCount) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(JLjava/lang/String;Ljava/lang/String;JJLjava/lang/String;I)V";
			// A non-zero Handle means a Java object is already attached to this instance, so a
			// second one must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// The three strings become JNI local references that must outlive the call, which is
			// why they are created before the try and deleted in its finally.
			var native_serial = JNIEnv.NewString (serial);
			var native_sensorName = JNIEnv.NewString (sensorName);
			var native_error = JNIEnv.NewString (error);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [7];
				__jnistack [0] = new JniArgumentValue (id);
				__jnistack [1] = new JniArgumentValue (native_serial);
				__jnistack [2] = new JniArgumentValue (native_sensorName);
				__jnistack [3] = new JniArgumentValue (credentialSystemId);
				__jnistack [4] = new JniArgumentValue (credentialId);
				__jnistack [5] = new JniArgumentValue (native_error);
				__jnistack [6] = new JniArgumentValue (successCount);
				// Creation is split in two. The handle is attached to this instance between the
				// start and finish steps, so the managed peer is registered before construction
				// completes.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __jnistack);
				// TransferLocalRef hands the returned local reference to this peer, so it is not
				// deleted in the finally block.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __jnistack);
			} finally {
				// Deleting in finally keeps JNI local references from piling up over repeated
				// calls, even when the Java constructor throws.
				JNIEnv.DeleteLocalRef (native_serial);
				JNIEnv.DeleteLocalRef (native_sensorName);
				JNIEnv.DeleteLocalRef (native_error);
			}
		}

		/// <summary>
		/// The table is created once per class from the Java class name, and every member's
		/// "name.signature" key is resolved through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/models/TransactionInfo", typeof (TransactionInfo));
		/// <summary>
		/// Each getter is a fresh JNI call; values are not cached on the managed side.
		/// </summary>
		public unsafe long CredentialId {
			[Register ("getCredentialId", "()J", "")] get {
				const string __id = "getCredentialId.()J";
				try {
					// A null argument pointer is passed because the Java getter takes no
					// arguments.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe long CredentialSystemId {
			[Register ("getCredentialSystemId", "()J", "")] get {
				const string __id = "getCredentialSystemId.()J";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Declared nullable, unlike Serial and SensorName, and converted from the returned Java
		/// string reference.
		/// </summary>
		public unsafe string? Error {
			[Register ("getError", "()Ljava/lang/String;", "")] get {
				const string __id = "getError.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The returned local reference is owned and released by the conversion, which
					// copies the text into a managed string.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Reads the first long of the record, the one passed as id to the constructor.
		/// </summary>
		public unsafe long Id {
			[Register ("getId", "()J", "")] get {
				const string __id = "getId.()J";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// A new managed string is built on every read, so comparing two reads by reference gives
		/// no meaningful result.
		/// </summary>
		public unsafe string Serial {
			[Register ("getSerial", "()Ljava/lang/String;", "")] get {
				const string __id = "getSerial.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string SensorName {
			[Register ("getSensorName", "()Ljava/lang/String;", "")] get {
				const string __id = "getSensorName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The value passed as the last constructor argument, read back as a 32-bit int.
		/// </summary>
		public unsafe int SuccessCount {
			[Register ("getSuccessCount", "()I", "")] get {
				const string __id = "getSuccessCount.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}


		/// <summary>
		/// The JNI signatures of component1 to component7 match, one for one, the types of the
		/// constructor's seven parameters: J, String, String, J, J, String, I.
		/// </summary>
		[Register ("component1", "()J", "")]
		public unsafe long Component1 ()
		{
			const string __id = "component1.()J";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Same Java call shape as Serial's getter, but under the component2 name and declared
		/// nullable.
		/// </summary>
		[Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string? Component2 ()
		{
			const string __id = "component2.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("component3", "()Ljava/lang/String;", "")]
		public unsafe string? Component3 ()
		{
			const string __id = "component3.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Component4 and Component5 both return longs, so only the method name separates them;
		/// their values match the fourth and fifth constructor slots by position.
		/// </summary>
		[Register ("component4", "()J", "")]
		public unsafe long Component4 ()
		{
			const string __id = "component4.()J";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		[Register ("component5", "()J", "")]
		public unsafe long Component5 ()
		{
			const string __id = "component5.()J";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		[Register ("component6", "()Ljava/lang/String;", "")]
		public unsafe string? Component6 ()
		{
			const string __id = "component6.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Declared int, matching the seventh and last constructor slot.
		/// </summary>
		[Register ("component7", "()I", "")]
		public unsafe int Component7 ()
		{
			const string __id = "component7.()I";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}


		/// <summary>
		/// Asks the Java object to build another TransactionInfo from the seven given values; this
		/// instance is the call target and is not changed here.
		/// </summary>
		[Register ("copy", "(JLjava/lang/String;Ljava/lang/String;JJLjava/lang/String;I)Lcom/cyrodor/swdk/desfire/models/TransactionInfo;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo Copy (long id, string serial, string sensorName, long credentialSystemId, long credentialId, string? error, int successCount)
		{
			const string __id = "copy.(JLjava/lang/String;Ljava/lang/String;JJLjava/lang/String;I)Lcom/cyrodor/swdk/desfire/models/TransactionInfo;";

			var native_serial = JNIEnv.NewString (serial);
			var native_sensorName = JNIEnv.NewString (sensorName);
			// Unlike the constructor, error is declared nullable for this call.
			var native_error = JNIEnv.NewString (error);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [7];
				__jnistack [0] = new JniArgumentValue (id);
				__jnistack [1] = new JniArgumentValue (native_serial);
				__jnistack [2] = new JniArgumentValue (native_sensorName);
				__jnistack [3] = new JniArgumentValue (credentialSystemId);
				__jnistack [4] = new JniArgumentValue (credentialId);
				__jnistack [5] = new JniArgumentValue (native_error);
				__jnistack [6] = new JniArgumentValue (successCount);
				// The result is a separate Java object, so the return value must be used rather
				// than this.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __jnistack);
				// GetObject yields a managed peer for the returned handle and takes over its local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_serial);
				JNIEnv.DeleteLocalRef (native_sensorName);
				JNIEnv.DeleteLocalRef (native_error);
			}
		}

	}
}

namespace Com.Cyrodor.Swdk.Desfire.Logger
{
	// Binds to an existing Java logger class that is used through a single instance and never
	// constructed from managed code.
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/logger/DesfireLogger", DoNotGenerateAcw=true)]
	#pragma warning disable CS0618
	public sealed class DesfireLogger : global::Java.Lang.Object {

		/// <summary>
		/// Each read of Instance reads the static Java field and looks up a peer again, so a caller
		/// in a loop can store the result once.
		/// </summary>
		[Register ("INSTANCE")]
		public static global::Com.Cyrodor.Swdk.Desfire.Logger.DesfireLogger Instance {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Logger.DesfireLogger> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/cyrodor/swdk/desfire/logger/DesfireLogger;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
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
		/// The only constructor wraps an existing Java reference, so managed code gets this type
		/// only through Instance.
		/// </summary>
		internal DesfireLogger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/logger/DesfireLogger", typeof (DesfireLogger));

		/// <summary>
		/// Sends bleGuid as a Java string and returns the Java string that comes back.
		/// </summary>
		[Register ("buildUuidWithSessionId", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe string BuildUuidWithSessionId (string? bleGuid)
		{
			// The key combines the method name and its JNI signature, and it must match the Java
			// method exactly or the lookup fails at run time.
			const string __id = "buildUuidWithSessionId.(Ljava/lang/String;)Ljava/lang/String;";

			var native_bleGuid = JNIEnv.NewString (bleGuid);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [1];
				__jnistack [0] = new JniArgumentValue (native_bleGuid);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __jnistack);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_bleGuid);
			}
		}

		/// <summary>
		/// tag is any Java object and is passed as its raw handle, or a zero handle when null.
		/// </summary>
		[Register ("d", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
		public unsafe void D (global::Java.Lang.Object? tag, string? msg)
		{
			const string __id = "d.(Ljava/lang/Object;Ljava/lang/String;)V";

			var native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [2];
				__jnistack [0] = new JniArgumentValue (tag == null ? IntPtr.Zero : ((global::Java.Lang.Object) tag).Handle);
				__jnistack [1] = new JniArgumentValue (native_msg);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __jnistack);
			} finally {
				JNIEnv.DeleteLocalRef (native_msg);
				// KeepAlive keeps tag reachable until the Java call has returned, so its handle
				// cannot be released by collection during the call.
				global::System.GC.KeepAlive (tag);
			}
		}

		/// <summary>
		/// Same shape as BuildUuidWithSessionId: one string in, one string out, reached through a
		/// different Java method.
		/// </summary>
		[Register ("getSessionId", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe string GetSessionId (string? bleGuid)
		{
			const string __id = "getSessionId.(Ljava/lang/String;)Ljava/lang/String;";

			var native_bleGuid = JNIEnv.NewString (bleGuid);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [1];
				__jnistack [0] = new JniArgumentValue (native_bleGuid);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __jnistack);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_bleGuid);
			}
		}

		/// <summary>
		/// Another one-string-in, one-string-out call, resolved by its own name and signature key.
		/// </summary>
		[Register ("getUuidTag", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe string GetUuidTag (string? bleGuid)
		{
			const string __id = "getUuidTag.(Ljava/lang/String;)Ljava/lang/String;";

			var native_bleGuid = JNIEnv.NewString (bleGuid);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [1];
				__jnistack [0] = new JniArgumentValue (native_bleGuid);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __jnistack);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_bleGuid);
			}
		}

		/// <summary>
		/// Same argument handling as D (object tag plus string message) but routed to the Java
		/// method p.
		/// </summary>
		[Register ("p", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
		public unsafe void P (global::Java.Lang.Object? tag, string? msg)
		{
			const string __id = "p.(Ljava/lang/Object;Ljava/lang/String;)V";

			var native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [2];
				__jnistack [0] = new JniArgumentValue (tag == null ? IntPtr.Zero : ((global::Java.Lang.Object) tag).Handle);
				__jnistack [1] = new JniArgumentValue (native_msg);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __jnistack);
			} finally {
				JNIEnv.DeleteLocalRef (native_msg);
				global::System.GC.KeepAlive (tag);
			}
		}

	}
}

namespace Com.Cyrodor.Swdk.Desfire.Internal.Utils
{
	// Binds to a Java singleton that converts between strings and byte arrays in the Windows-1252
	// encoding.
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/internal/utils/CharUtils", DoNotGenerateAcw=true)]
	#pragma warning disable CS0618
	public sealed class CharUtils : global::Java.Lang.Object {

		[Register ("INSTANCE")]
		public static global::Com.Cyrodor.Swdk.Desfire.Internal.Utils.CharUtils Instance {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Internal.Utils.CharUtils> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/cyrodor/swdk/desfire/internal/utils/CharUtils;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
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

		internal CharUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/internal/utils/CharUtils", typeof (CharUtils));

		/// <summary>
		/// The byte array is copied into a new Java array for the call, and only the returned Java
		/// string becomes the result.
		/// </summary>
		[Register ("fromWin1252", "([B)Ljava/lang/String;", "")]
		public unsafe string FromWin1252 (byte[]? _this_fromWin1252)
		{
			const string __id = "fromWin1252.([B)Ljava/lang/String;";

			var native__this_fromWin1252 = JNIEnv.NewArray (_this_fromWin1252);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [1];
				__jnistack [0] = new JniArgumentValue (native__this_fromWin1252);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __jnistack);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// For a non-null input, the Java array's contents are copied back into the managed
				// array, so any change the Java side made is visible to the caller, and then its
				// reference is released.
				if (_this_fromWin1252 != null) {
					if (_this_fromWin1252 != null)
						JNIEnv.CopyArray (native__this_fromWin1252, _this_fromWin1252);
					JNIEnv.DeleteLocalRef (native__this_fromWin1252);
				}
				// Keeps the managed array reachable until the copy-back in this finally block is
				// done.
				global::System.GC.KeepAlive (_this_fromWin1252);
			}
		}

		/// <summary>
		/// The returned Java byte array is copied into a new managed array that the caller owns.
		/// </summary>
		[Register ("toWin1252", "(Ljava/lang/String;)[B", "")]
		public unsafe byte[] ToWin1252 (string? _this_toWin1252)
		{
			const string __id = "toWin1252.(Ljava/lang/String;)[B";

			var native__this_toWin1252 = JNIEnv.NewString (_this_toWin1252);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [1];
				__jnistack [0] = new JniArgumentValue (native__this_toWin1252);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __jnistack);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte))!;
			} finally {
				JNIEnv.DeleteLocalRef (native__this_toWin1252);
			}
		}

	}

	// Binds to a Java singleton that turns a tag and value into bytes and parses bytes back into a
	// tag-keyed map.
	[global::Android.Runtime.Register ("com/cyrodor/swdk/desfire/internal/utils/TlvUtil", DoNotGenerateAcw=true)]
	#pragma warning disable CS0618
	public sealed class TlvUtil : global::Java.Lang.Object {

		[Register ("INSTANCE")]
		public static global::Com.Cyrodor.Swdk.Desfire.Internal.Utils.TlvUtil Instance {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Internal.Utils.TlvUtil> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/cyrodor/swdk/desfire/internal/utils/TlvUtil;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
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

		internal TlvUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/internal/utils/TlvUtil", typeof (TlvUtil));

		/// <summary>
		/// tag travels as a plain int and value as a copied Java array; the encoded bytes come back
		/// as a new managed array.
		/// </summary>
		[Register ("create", "(I[B)[B", "")]
		public unsafe byte[] Create (int tag, byte[]? value)
		{
			const string __id = "create.(I[B)[B";

			var native_value = JNIEnv.NewArray (value);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [2];
				__jnistack [0] = new JniArgumentValue (tag);
				__jnistack [1] = new JniArgumentValue (native_value);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __jnistack);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte))!;
			} finally {
				// As with FromWin1252, the Java array is copied back into value and released only
				// when value was not null.
				if (value != null) {
					if (value != null)
						JNIEnv.CopyArray (native_value, value);
					JNIEnv.DeleteLocalRef (native_value);
				}
				global::System.GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Returns a managed dictionary over the returned Java map, declared nullable; its keys are
		/// Java Integer objects, so lookups need Java.Lang.Integer keys rather than plain ints.
		/// </summary>
		[Register ("parse", "([B)Ljava/util/Map;", "")]
		public unsafe global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, byte[]>? Parse (byte[]? tlv)
		{
			const string __id = "parse.([B)Ljava/util/Map;";

			var native_tlv = JNIEnv.NewArray (tlv);
			try {
				JniArgumentValue* __jnistack = stackalloc JniArgumentValue [1];
				__jnistack [0] = new JniArgumentValue (native_tlv);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __jnistack);
				// FromJniHandle takes over the returned local reference in the same way the other
				// wrappers do.
				return global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, byte[]>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (tlv != null) {
					if (tlv != null)
						JNIEnv.CopyArray (native_tlv, tlv);
					JNIEnv.DeleteLocalRef (native_tlv);
				}
				// Keeps tlv reachable until its contents have been copied back from the Java
				// array.
				global::System.GC.KeepAlive (tlv);
			}
		}

	}
}
