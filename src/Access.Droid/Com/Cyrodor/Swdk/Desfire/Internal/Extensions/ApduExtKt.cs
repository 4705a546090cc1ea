/*
 * Makes the static Java methods of the class registered as
 * com/cyrodor/swdk/desfire/internal/extensions/ApduExtKt callable from C#. Each one builds a
 * CommandApdu or ResponseApdu model from a byte array, in some cases with an Instruction or Sw2
 * object as well. Every wrapper follows the same sequence: it copies managed arrays into new Java
 * arrays and packs the JNI arguments on the stack. It then invokes the static method through the
 * shared _members cache and wraps the returned reference. In finally, it copies the array contents
 * back and releases the local references. The wrappers keep no state besides that cache and need
 * no call order of their own.
 */
using System;
using Android.Runtime;
using System.ComponentModel;
using System.Diagnostics;
using Java.Interop;
using Com.Cyrodor.Swdk.Desfire.Internal.Apdu;
using Com.Cyrodor.Swdk.Desfire.Models;
namespace Com.Cyrodor.Swdk.Desfire.Internal.Extensions {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ApduExtKt']"
	[Register ("com/cyrodor/swdk/desfire/internal/extensions/ApduExtKt", DoNotGenerateAcw=true)]
	public sealed class ApduExtKt : Java.Lang.Object
	{
		/// <summary>
		/// Binds this type to the Java class by its JNI name. The table resolves the class and each
		/// method ID on first use, keyed by the __id strings below. Every name and descriptor there
		/// must match the Java class exactly, or the lookup fails when that wrapper is called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/desfire/internal/extensions/ApduExtKt", typeof (ApduExtKt));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same peer-member table.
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
			// Reported to the base class as the Java class handle this binding stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reported to the base class as the managed type this binding stands for.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference; transfer says whether the
		/// wrapper takes over that reference.
		/// </summary>
		internal ApduExtKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ApduExtKt']/method[@name='cmd7816' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.desfire.internal.apdu.Instruction'] and parameter[2][@type='byte[]']]"
		[Register ("cmd7816", "(Lcom/cyrodor/swdk/desfire/internal/apdu/Instruction;[B)Lcom/cyrodor/swdk/desfire/models/CommandApdu;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Desfire.Models.CommandApdu? Cmd7816 (global::Com.Cyrodor.Swdk.Desfire.Internal.Apdu.Instruction ins, byte[]? data)
		{
			// Lookup key made of the JNI method name, a dot, then the descriptor: an Instruction
			// and a byte[] go in, and a CommandApdu comes back.
			const string __id = "cmd7816.(Lcom/cyrodor/swdk/desfire/internal/apdu/Instruction;[B)Lcom/cyrodor/swdk/desfire/models/CommandApdu;";
			// Copies data into a new Java byte[]; a null array gives a zero handle, which the Java
			// method receives as null.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				var __args = stackalloc JniArgumentValue [2];
				// Casting to object first makes the null test a plain reference check; a null ins
				// is passed as a zero handle, that is, a Java null.
				__args [0] = new JniArgumentValue (((object) ins) == null ? IntPtr.Zero : ((global::Java.Lang.Object) ins).Handle);
				__args [1] = new JniArgumentValue (native_data);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef gives the returned local reference to the wrapper, which frees
				// it; a zero handle yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Models.CommandApdu> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the call threw. The Java array contents are copied back into data,
				// so any change the Java method made to its argument shows in the caller's array.
				// The local reference is then deleted so it does not linger in the thread's
				// local-reference table.
				if (data != null) {
					if (data != null)
						JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				// Keeps ins and data reachable until the call has returned, so the collector
				// cannot finalize a managed peer whose handle Java is still using.
				global::System.GC.KeepAlive (ins);
				global::System.GC.KeepAlive (data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ApduExtKt']/method[@name='commandApdu' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("commandApdu", "([B)Lcom/cyrodor/swdk/desfire/models/CommandApdu;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Desfire.Models.CommandApdu? CommandApdu (byte[]? apdu)
		{
			// Takes only the raw APDU bytes, with no Instruction argument, and returns a
			// CommandApdu.
			const string __id = "commandApdu.([B)Lcom/cyrodor/swdk/desfire/models/CommandApdu;";
			IntPtr native_apdu = JNIEnv.NewArray (apdu);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_apdu);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Models.CommandApdu> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Same copy-back and release as Cmd7816; with a null apdu no Java array was made,
				// so nothing is copied or deleted.
				if (apdu != null) {
					if (apdu != null)
						JNIEnv.CopyArray (native_apdu, apdu);
					JNIEnv.DeleteLocalRef (native_apdu);
				}
				global::System.GC.KeepAlive (apdu);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ApduExtKt']/method[@name='responseApdu' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("responseApdu", "([B)Lcom/cyrodor/swdk/desfire/models/ResponseApdu;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Desfire.Models.ResponseApdu? ResponseApdu (byte[]? apdu)
		{
			// This overload and the Sw2 one below share the JNI name responseApdu and are told
			// apart only by the descriptor in __id.
			const string __id = "responseApdu.([B)Lcom/cyrodor/swdk/desfire/models/ResponseApdu;";
			IntPtr native_apdu = JNIEnv.NewArray (apdu);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_apdu);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Models.ResponseApdu> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (apdu != null) {
					if (apdu != null)
						JNIEnv.CopyArray (native_apdu, apdu);
					JNIEnv.DeleteLocalRef (native_apdu);
				}
				global::System.GC.KeepAlive (apdu);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.desfire.internal.extensions']/class[@name='ApduExtKt']/method[@name='responseApdu' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.desfire.internal.apdu.Sw2'] and parameter[2][@type='byte[]']]"
		[Register ("responseApdu", "(Lcom/cyrodor/swdk/desfire/internal/apdu/Sw2;[B)Lcom/cyrodor/swdk/desfire/models/ResponseApdu;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Desfire.Models.ResponseApdu? ResponseApdu (global::Com.Cyrodor.Swdk.Desfire.Internal.Apdu.Sw2 sw2, byte[]? data)
		{
			const string __id = "responseApdu.(Lcom/cyrodor/swdk/desfire/internal/apdu/Sw2;[B)Lcom/cyrodor/swdk/desfire/models/ResponseApdu;";
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				var __args = stackalloc JniArgumentValue [2];
				// A null sw2 becomes a Java null, just as ins does in Cmd7816.
				__args [0] = new JniArgumentValue (((object) sw2) == null ? IntPtr.Zero : ((global::Java.Lang.Object) sw2).Handle);
				__args [1] = new JniArgumentValue (native_data);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Models.ResponseApdu> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (data != null) {
					if (data != null)
						JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				// Both the Sw2 peer and the array are kept alive across the call, as in Cmd7816.
				global::System.GC.KeepAlive (sw2);
				global::System.GC.KeepAlive (data);
			}
		}
	}
}
