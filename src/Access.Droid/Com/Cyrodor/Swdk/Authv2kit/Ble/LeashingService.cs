/*
 * Exposes a Java leashing service class to managed code as a sealed peer, so C# callers can create
 * it and call its Java methods through JNI. A static JniPeerMembers instance holds the Java class
 * reference and caches method lookups, and every member goes through it with a key made of the
 * Java method name plus its JNI signature. Each method packs its arguments into a stack-allocated
 * JniArgumentValue array and makes a nonvirtual call on the backing Java object. It then frees any
 * temporary local references and keeps the managed arguments alive until the call has returned.
 * Byte arrays are copied into Java before the call and copied back into the caller's array
 * afterwards; apart from the IsSupportLeashing property, every method returns void and hands a
 * callback object to Java with its other arguments.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Ble {
	/// <summary>
	/// <para>Main class for handling BLE leashing operations. </para>
	/// </summary>
	/// <java-name>
	/// com/cyrodor/swdk/authv2kit/ble/LeashingService
	/// </java-name>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/ble/LeashingService", DoNotGenerateAcw=true)]
	public sealed class LeashingService : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI handle of the Java class held by the shared _members, the same value
		/// ThresholdClass returns, for internal code that needs the raw class reference rather than
		/// an instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}


		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer tells the base
		/// class whether this peer takes ownership of javaReference or must leave it to the caller.
		/// </summary>
		internal LeashingService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class marks this type's boundary; because the
		/// class is sealed, this is always the class that _members was built for.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, giving the base class the type whose members
		/// _members describes.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Built once per process and shared by all instances; the Java class path string must
		/// match the Java side exactly, because every method lookup below resolves against it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyrodor/swdk/authv2kit/ble/LeashingService", typeof (LeashingService));
		/// <summary>
		/// Hands the shared _members to base-class machinery so it resolves members against this
		/// Java class rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/constructor[@name='LeashingService' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LeashingService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java no-argument constructor: no parameters, void result.
			const string __id = "()V";

			// The base call passed IntPtr.Zero, so Handle is normally zero here; a nonzero value
			// means a Java object is already bound to this peer, and creating another would
			// replace it.
			if (Handle != IntPtr.Zero) {
				return;
			}

			// Allocates a new Java object of the class registered for GetType() and returns a
			// local reference to it; null means the constructor takes no arguments.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The peer takes ownership of the local reference here, so this code must not delete
			// it itself.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the matching Java constructor on the allocated object; it comes after SetHandle
			// so the call has this peer's handle to act on.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='isSupportLeashing' and count(parameter)=0]"
		public unsafe bool IsSupportLeashing {
			// Boolean getter bound to the Java method with signature ()Z; nothing is cached, so
			// every read of the property makes a fresh JNI call.
			[global::Android.Runtime.Register ("isSupportLeashing", "()Z", "")]
			get {
				const string __id = "isSupportLeashing.()Z";

				try {
					// Nonvirtual call: the sealed class has no managed overrides, so the Java
					// implementation on this class is invoked directly and its result is returned
					// as-is.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='disconnect' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("disconnect", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void Disconnect (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Lookup key made of the Java method name, a dot, and the JNI signature; if it does
			// not match the Java method exactly, the method lookup fails when the call is made.
			const string __id = "disconnect.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			// Creates a Java string copy of uuid as a JNI local reference, which must be released
			// after the call.
			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			try {
				// The array lives on the stack and is freed on return; its two slots must follow
				// the order of the parameters in the JNI signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				// completion travels as its Java object reference; a null completion reaches Java
				// as null.
				__args [1] = new JniArgumentValue (completion);
				// Calls the Java method on the object behind this peer, passing a pointer to the
				// two packed arguments.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the string's local reference in finally, so it runs even if the Java call
				// throws; without it, repeated calls on a thread that stays in native code could
				// fill the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				// After the arguments are packed, nothing in managed code touches completion
				// again, so this keeps its managed peer reachable until the Java call has
				// finished.
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='disconnectAntiPassBack' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("disconnectAntiPassBack", "(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void DisconnectAntiPassBack (string uuid, byte[] data, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Same shape as Disconnect plus a byte array argument, written [B in the JNI
			// signature.
			const string __id = "disconnectAntiPassBack.(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			// Copies the managed bytes into a new Java byte[] of the same length; for example, a
			// 3-byte data array becomes a Java array of length 3 with the same values.
			var native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				// The copy-back and delete run only when data is non-null, since a null data
				// leaves no caller array to receive the contents.
				if (data != null) {
					// Writes the Java array's contents back into data, so changes made on the Java
					// side become visible to the caller; for example, if Java sets element 0 of
					// {1,2,3} to 9, data reads {9,2,3} after return.
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}
				// Keeps data and completion reachable until cleanup is done, since the copy-back
				// above still writes into data.
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='disconnectNoCred' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("disconnectNoCred", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void DisconnectNoCred (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Same marshalling as Disconnect, with the same uuid string handling and cleanup; only
			// the Java method named in the key differs.
			const string __id = "disconnectNoCred.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='getBleStatus' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("getBleStatus", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void GetBleStatus (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// The only argument is a Java peer, so no local reference is created and only
			// completion needs to be kept alive.
			const string __id = "getBleStatus.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='getLeashingStatus' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("getLeashingStatus", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void GetLeashingStatus (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Same single-callback pattern as GetBleStatus, aimed at a different Java method.
			const string __id = "getLeashingStatus.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='initExchangerService' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.LfRequestContext'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.CreatorSensorWrapper'] and parameter[4][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("initExchangerService", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/CreatorSensorWrapper;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void InitExchangerService (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext? lfContext, byte[] keyForCreator, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.CreatorSensorWrapper? iCreatorSensor, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// Four arguments, of which only keyForCreator needs conversion; lfContext,
			// iCreatorSensor and completion pass as their Java object references.
			const string __id = "initExchangerService.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/CreatorSensorWrapper;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			// Copies the key bytes into a new Java byte[]; the local reference to that copy is
			// released in finally only when keyForCreator is non-null.
			var native_keyForCreator = global::Android.Runtime.JNIEnv.NewArray (keyForCreator);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (lfContext);
				__args [1] = new JniArgumentValue (native_keyForCreator);
				__args [2] = new JniArgumentValue (iCreatorSensor);
				__args [3] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				if (keyForCreator != null) {
					// Any change Java made to the key array is copied back into keyForCreator
					// before its local reference is deleted.
					global::Android.Runtime.JNIEnv.CopyArray (native_keyForCreator, keyForCreator);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_keyForCreator);
				}
				// All four managed arguments are kept alive, including the two peers and the byte
				// array that the copy-back writes into.
				global::System.GC.KeepAlive (lfContext);
				global::System.GC.KeepAlive (keyForCreator);
				global::System.GC.KeepAlive (iCreatorSensor);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='initialize' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("initialize", "(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void Initialize (global::Android.Content.Context? context, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// Nullable annotations are checked only at compile time, so a null completion still
			// compiles with a warning and is passed on as a Java null.
			const string __id = "initialize.(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (context);
				__args [1] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='reInitExchangerService' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.entities.adapter.LfRequestContext'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("reInitExchangerService", "(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void ReInitExchangerService (string sensorName, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext? lfRequestContext, bool autoConnect, bool readResponse, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// The signature's ZZ marks the two Java boolean parameters that autoConnect and
			// readResponse fill, in that order.
			const string __id = "reInitExchangerService.(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_sensorName = global::Android.Runtime.JNIEnv.NewString (sensorName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_sensorName);
				__args [1] = new JniArgumentValue (lfRequestContext);
				// Booleans travel by value as JNI booleans and need no cleanup, so only the
				// reference arguments are kept alive in finally.
				__args [2] = new JniArgumentValue (autoConnect);
				__args [3] = new JniArgumentValue (readResponse);
				__args [4] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Only sensorName's Java string needs deleting; the other reference arguments are
				// existing peers, not local references created here.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sensorName);
				global::System.GC.KeepAlive (lfRequestContext);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='readCommandApdu' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("readCommandApdu", "(Ljava/lang/String;JLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void ReadCommandApdu (string uuid, long timeoutMs, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// timeoutMs maps to a Java long (J in the signature) and is passed unchanged, so 5000
			// arrives on the Java side as 5000.
			const string __id = "readCommandApdu.(Ljava/lang/String;JLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_uuid);
				// The long is stored directly in its argument slot; no unit conversion or range
				// check happens on the managed side.
				__args [1] = new JniArgumentValue (timeoutMs);
				__args [2] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='registerBleConnectionChangedEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("registerBleConnectionChangedEvent", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void RegisterBleConnectionChangedEvent (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Passes uuid and completion in the same way as StartService; this method only
			// registers the callback with Java and returns void.
			const string __id = "registerBleConnectionChangedEvent.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='registerLeashingResultEvent' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("registerLeashingResultEvent", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void RegisterLeashingResultEvent (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Takes just the callback, so no string or array conversion is needed and the only
			// cleanup is keeping completion alive.
			const string __id = "registerLeashingResultEvent.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='sendInitPackage' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.LfRequestContext'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("sendInitPackage", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void SendInitPackage (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext? lfContext, bool autoConnect, bool usbHandleTapOutInCentralMode, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Neither boolean needs conversion, so this method creates no local references and has
			// nothing to delete afterwards.
			const string __id = "sendInitPackage.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (lfContext);
				__args [1] = new JniArgumentValue (autoConnect);
				// autoConnect and usbHandleTapOutInCentralMode are both Z in the signature, so
				// swapping their slots would compile and run while silently swapping their
				// meanings on the Java side.
				__args [2] = new JniArgumentValue (usbHandleTapOutInCentralMode);
				__args [3] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (lfContext);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='sendResponseApdu' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("sendResponseApdu", "(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void SendResponseApdu (string uuid, byte[] responseApdu, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Sends uuid as a Java string and the response bytes as a Java byte[], then releases
			// both in finally.
			const string __id = "sendResponseApdu.(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			var native_responseApdu = global::Android.Runtime.JNIEnv.NewArray (responseApdu);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (native_responseApdu);
				__args [2] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				if (responseApdu != null) {
					// Copies the Java array back into responseApdu before deleting it, so the
					// caller's array reflects any change Java made during the call.
					global::Android.Runtime.JNIEnv.CopyArray (native_responseApdu, responseApdu);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_responseApdu);
				}
				global::System.GC.KeepAlive (responseApdu);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='setExchangerToScanning' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("setExchangerToScanning", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void SetExchangerToScanning (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Same uuid-plus-callback marshalling as the other string-keyed calls; the string's
			// local reference is released even if Java throws.
			const string __id = "setExchangerToScanning.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='startLeashingService' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.BleConfig'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("startLeashingService", "(Lcom/cyrodor/swdk/auth/v2/entities/BleConfig;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StartLeashingService (global::Com.Cyrodor.Swdk.Auth.V2.Entities.BleConfig? config, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// config passes as its Java object reference; since it is a peer, only KeepAlive is
			// needed rather than a delete.
			const string __id = "startLeashingService.(Lcom/cyrodor/swdk/auth/v2/entities/BleConfig;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (config);
				__args [1] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (config);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='startService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("startService", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StartService (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Creates and later frees a Java string for uuid; the Java call gets both arguments in
			// signature order.
			const string __id = "startService.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='stopLeashingService' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("stopLeashingService", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StopLeashingService (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Same single-callback pattern as GetBleStatus, used for the Java stop method.
			const string __id = "stopLeashingService.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='LeashingService']/method[@name='stopService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("stopService", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StopService (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Same shape as StartService, with the uuid string released in finally after the Java
			// call.
			const string __id = "stopService.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V";

			var native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (completion);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

	}
}
