/*
 * Lets managed code create a Java AppletContextV2 object and read or change its values: four
 * AbsSwdkCallback handlers, three flags, a retry count and a pin. Each property forwards to the
 * matching Java getter or setter through JNI. No value is kept on the managed side, so every read
 * crosses into Java and returns a new wrapper or string. All members share the static _members
 * table, which names the Java class and caches method IDs under the name-plus-descriptor keys the
 * accessors use. The two public constructors create a new Java object, while the internal one
 * wraps a Java object that already exists.
 */
using System;
using System.ComponentModel;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']"
	[Register ("com/cyrodor/swdk/authv2kit/wrapper/entities/AppletContextV2", DoNotGenerateAcw=true)]
	public sealed class AppletContextV2 : global::Java.Lang.Object {

		/// <summary>
		/// Raw JNI handle of the bound Java class, read from the shared _members table rather than
		/// stored separately, so it always agrees with JniPeerMembers and ThresholdClass.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java object, such as one handed back by a Java getter elsewhere;
		/// transfer says whether this peer takes over the given reference or leaves it to the
		/// caller, and no Java constructor runs.
		/// </summary>
		internal AppletContextV2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object with the no-argument Java constructor, so every property
		/// afterwards reads whatever the Java class starts with until a setter is called.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe AppletContextV2 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already bound to this peer, so creating another Java object here would
			// leave two; the constructor stops instead.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance makes the Java instance for the "()V" signature, SetHandle
				// binds it to this peer and takes over the local reference, and
				// FinishCreateInstance completes the constructor call; the three steps must stay
				// in this order and use the same signature string.
				JniObjectReference __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Creates the Java object and sets all nine values in one Java constructor call; the
		/// parameter order must match the descriptor exactly: four AbsSwdkCallback objects, then
		/// boolean, boolean, int, boolean (Z, Z, I, Z) and a String.
		/// </summary>
		[Register (".ctor", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;ZZIZLjava/lang/String;)V", "")]
		public unsafe AppletContextV2 (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback cardConnectedAction, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback disconnectHandler, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback lostHandler, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback accessReport, bool autoConnect, bool readerHandleTapOut, int retry, bool sendInitPackage, string pin) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The pin becomes a Java string before the try block, so the finally block can free
			// that local reference whether the constructor call succeeds or throws.
			IntPtr native_pin = Android.Runtime.JNIEnv.NewString (pin);
			try {
				// The argument block lives on the stack and is valid only during this constructor;
				// slot N must hold the value for position N of the descriptor, or Java would read
				// a callback where it expects a boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				// A null callback is sent as IntPtr.Zero, which Java receives as null; otherwise
				// the callback's own Java handle is sent, so the Java object refers to the very
				// callback instance the caller holds.
				__args [0] = new JniArgumentValue ((cardConnectedAction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cardConnectedAction).Handle);
				__args [1] = new JniArgumentValue ((disconnectHandler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) disconnectHandler).Handle);
				__args [2] = new JniArgumentValue ((lostHandler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lostHandler).Handle);
				__args [3] = new JniArgumentValue ((accessReport == null) ? IntPtr.Zero : ((global::Java.Lang.Object) accessReport).Handle);
				// Booleans and the int go by value with no conversion object; retry keeps its full
				// 32-bit signed range because Java int and C# int match, so a retry of 3 reaches
				// Java as 3.
				__args [4] = new JniArgumentValue (autoConnect);
				__args [5] = new JniArgumentValue (readerHandleTapOut);
				__args [6] = new JniArgumentValue (retry);
				__args [7] = new JniArgumentValue (sendInitPackage);
				__args [8] = new JniArgumentValue (native_pin);
				// Same three-step creation as the default constructor, but Java runs its
				// nine-argument constructor with __args; the descriptor appears twice and both
				// copies must change together.
				JniObjectReference __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;ZZIZLjava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;ZZIZLjava/lang/String;)V", this, __args);
			} finally {
				// Only the pin string's local reference is freed here; the callbacks' references
				// belong to their own managed peers and are left alone.
				Android.Runtime.JNIEnv.DeleteLocalRef (native_pin);
				// Keeps each callback reachable until after the Java call, so a handle already
				// copied into __args is not released by garbage collection while Java is still
				// using it.
				GC.KeepAlive (cardConnectedAction);
				GC.KeepAlive (disconnectHandler);
				GC.KeepAlive (lostHandler);
				GC.KeepAlive (accessReport);
			}
		}

		/// <summary>
		/// One table per class, shared by every instance: it names the Java class and caches method
		/// and constructor IDs by the "name.descriptor" keys used in the accessors.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/entities/AppletContextV2", typeof (AppletContextV2));

		/// <summary>
		/// Returns the shared table, so the constructors' JniPeerMembers.InstanceMethods calls
		/// resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle and, below, managed type that Java.Lang.Object uses as this wrapper's
		/// threshold; both come from _members so they cannot drift apart.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getAccessReport' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback AccessReport {
			// Reads the access-report callback currently held by the Java object; nothing is
			// cached here, so a value changed by Java code shows up on the next read.
			[Register ("getAccessReport", "()Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;", "")]
			get {
				// Key made of Java method name and descriptor; _members looks up the method ID
				// with it and caches it, so the descriptor must match the Java method signature
				// exactly.
				const string __id = "getAccessReport.()Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;";

				try {
					// Calls the getter without virtual dispatch, so the AppletContextV2
					// implementation itself runs.
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject takes over the returned local reference and gives back the managed
					// peer for it, or null when Java returned null.
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Hands a callback to the Java setter; null is sent as IntPtr.Zero, so Java receives
			// null.
			[Register ("setAccessReport", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
			set {
				const string __id = "setAccessReport.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value alive until the Java setter has returned, for the same reason as
					// in the nine-argument constructor.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getAutoConnect' and count(parameter)=0]"
		public unsafe bool AutoConnect {
			// Java boolean (Z) maps straight to C# bool, so neither this getter nor its setter has
			// a local reference to free.
			[Register ("getAutoConnect", "()Z", "")]
			get {
				const string __id = "getAutoConnect.()Z";

				try {
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
			[Register ("setAutoConnect", "(Z)V", "")]
			set {
				const string __id = "setAutoConnect.(Z)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getCardConnectedAction' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback CardConnectedAction {
			// Same get and set pattern as AccessReport, aimed at the getCardConnectedAction and
			// setCardConnectedAction pair; the nine-argument constructor fills the same value from
			// its first argument.
			[Register ("getCardConnectedAction", "()Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;", "")]
			get {
				const string __id = "getCardConnectedAction.()Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;";

				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setCardConnectedAction", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
			set {
				const string __id = "setCardConnectedAction.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getDisconnectHandler' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback DisconnectHandler {
			// Same pattern for the getDisconnectHandler and setDisconnectHandler pair, matching
			// the constructor's second argument.
			[Register ("getDisconnectHandler", "()Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;", "")]
			get {
				const string __id = "getDisconnectHandler.()Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;";

				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setDisconnectHandler", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
			set {
				const string __id = "setDisconnectHandler.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getLostHandler' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback LostHandler {
			// Same pattern for the getLostHandler and setLostHandler pair, matching the
			// constructor's third argument.
			[Register ("getLostHandler", "()Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;", "")]
			get {
				const string __id = "getLostHandler.()Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;";

				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setLostHandler", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
			set {
				const string __id = "setLostHandler.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getPin' and count(parameter)=0]"
		public unsafe string Pin {
			// Returns a managed copy of the Java string; JNIEnv.GetString takes over the local
			// reference, and a Java null comes back as null.
			[Register ("getPin", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPin.()Ljava/lang/String;";

				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPin", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setPin.(Ljava/lang/String;)V";
				// Each set makes a new Java string; its local reference is deleted once the setter
				// returns, which drops only this native handle, not any reference the Java object
				// keeps.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getReaderHandleTapOut' and count(parameter)=0]"
		public unsafe bool ReaderHandleTapOut {
			[Register ("getReaderHandleTapOut", "()Z", "")]
			get {
				const string __id = "getReaderHandleTapOut.()Z";

				try {
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
			[Register ("setReaderHandleTapOut", "(Z)V", "")]
			set {
				const string __id = "setReaderHandleTapOut.(Z)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getRetry' and count(parameter)=0]"
		public unsafe int Retry {
			// Java int and C# int match one to one, so any value from int.MinValue to int.MaxValue
			// passes through unchanged; no range check is made on this side.
			[Register ("getRetry", "()I", "")]
			get {
				const string __id = "getRetry.()I";

				try {
					return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[Register ("setRetry", "(I)V", "")]
			set {
				const string __id = "setRetry.(I)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='AppletContextV2']/method[@name='getSendInitPackage' and count(parameter)=0]"
		public unsafe bool SendInitPackage {
			// Reads and writes the sendInitPackage flag on the Java object, passing the boolean by
			// value as AutoConnect does.
			[Register ("getSendInitPackage", "()Z", "")]
			get {
				const string __id = "getSendInitPackage.()Z";

				try {
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
			[Register ("setSendInitPackage", "(Z)V", "")]
			set {
				const string __id = "setSendInitPackage.(Z)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

	}
}
