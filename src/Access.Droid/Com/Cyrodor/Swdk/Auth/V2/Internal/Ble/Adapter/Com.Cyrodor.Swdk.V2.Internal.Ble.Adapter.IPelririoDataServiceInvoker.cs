/*
 * Wraps a Java object that implements the Java interface
 * com/cyrodor/swdk/auth/v2/internal/ble/adapter/IPelririoDataService so that managed code can call
 * it through JNI, and supplies static callbacks that let Java calls reach a managed implementation
 * of the same interface. On the outbound path, each public method looks up a JNI method ID against
 * the instance's own class reference the first time it runs. It then packs its arguments into a
 * stack array of JValue and calls CallVoidMethod or CallObjectMethod. On the inbound path, each n_
 * method wraps raw JNI handles as managed objects and forwards the call to the managed
 * IPelririoDataService. The constructor must run before any call, because it checks the handle and
 * creates the global class reference that every method-ID lookup uses and that Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IPelririoDataService']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IPelririoDataService", DoNotGenerateAcw=true)]
	internal partial class IPelririoDataServiceInvoker : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService {
		/// <summary>
		/// Global handle of the Java interface class, read from _members. Within this class it is
		/// used only by Validate for the instanceof test, and this class never deletes it.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the static _members table, which is keyed on the Java interface name and this
		/// invoker type, so every instance shares one peer-member set.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		/// <summary>
		/// Kept out of debugger views and IntelliSense like the other peer plumbing; the base class
		/// reads it, not user code.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the runtime class of the wrapped object (class_ref), not the interface
			// class. After Dispose it reads IntPtr.Zero.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// The managed type recorded in _members, which is IPelririoDataServiceInvoker itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object. It is created in the
		/// constructor and deleted in Dispose, and every GetMethodID below resolves against it.
		/// Because of that, each method ID is cached per instance and points at the concrete
		/// implementation rather than at the interface.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the inherited GetObject with new, so callers get the interface type without a
		/// cast. With TransferLocalRef the wrapper takes over the caller's local reference and
		/// releases it; with DoNotTransfer the caller keeps ownership.
		/// </summary>
		public static new global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, before any wrapper exists. A handle whose
		/// object does not implement the interface is therefore rejected at construction with an
		/// InvalidCastException that names its actual Java class, instead of failing later at a
		/// method lookup.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.cyrodor.swdk.auth.v2.internal.ble.adapter.IPelririoDataService"));
			// The handle passes through unchanged when the check succeeds.
			return handle;
		}

		/// <summary>
		/// Releases the per-instance class reference before handing off to the base disposal.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The guard makes a second Dispose harmless: after the first one class_ref is zero and
			// DeleteGlobalRef is skipped.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field also makes ThresholdClass report IntPtr.Zero after disposal.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Because Validate sits in the base initializer, the base class only ever receives handles
		/// already known to implement the interface.
		/// </summary>
		public IPelririoDataServiceInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference to the object's runtime class, and that
			// reference is valid only in the current JNI frame.
			IntPtr local_ref =  global::Android.Runtime.JNIEnv.GetObjectClass ((this).Handle);
			// Promotes the class to a global reference so that it survives this call and can be
			// reused by every later GetMethodID.
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one holds the class.
			// Deleting it keeps the local reference table from growing.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of registerBleConnectionChangedEvent. It
		/// stays null until the handler getter below is first asked for it.
		/// </summary>
		static Delegate cb_registerBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once through JNINativeWrapper.CreateDelegate and returns that same
		/// instance on every later request, so one live delegate backs the native entry point. The
		/// cast selects the delegate type that matches the four IntPtr parameters and void return
		/// of the n_ method.
		/// </summary>
		static Delegate GetRegisterBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_Handler ()
		{
			if (cb_registerBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ == null)
				cb_registerBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RegisterBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_);
			return cb_registerBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_;
		}

		/// <summary>
		/// Entry point used when Java invokes registerBleConnectionChangedEvent on an object whose
		/// implementation is managed. The first two parameters are the JNI environment and the
		/// receiver; the last two are the Java arguments.
		/// </summary>
		static void n_RegisterBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer, IntPtr native_action)
		{
			// The receiver and both arguments are wrapped with DoNotTransfer, because the Java
			// caller still owns these references for the length of the call.
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? observer = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_observer, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction1? action = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_action, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed implementation; whatever it throws goes through the wrapper
			// that CreateDelegate built.
			__this.RegisterBleConnectionChangedEvent (observer!, action!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI method ID. IntPtr.Zero means it has not been looked up yet; the first call
		/// fills it and later calls reuse it.
		/// </summary>
		IntPtr id_registerBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_;
		/// <summary>
		/// Registers an observer and a callback on the Java side. The descriptor
		/// "(Ljava/lang/Object;Lkotlin/jvm/functions/Function1;)V" reads as two object parameters,
		/// a java.lang.Object and a Kotlin one-argument function, with a void return. GetMethodID
		/// must find exactly that shape on the concrete class.
		/// </summary>
		public unsafe void RegisterBleConnectionChangedEvent (global::Java.Lang.Object observer, global::Kotlin.Jvm.Functions.IFunction1 action)
		{
			if (id_registerBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
				id_registerBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "registerBleConnectionChangedEvent", "(Ljava/lang/Object;Lkotlin/jvm/functions/Function1;)V");
			// The argument array lives on the stack only for the duration of CallVoidMethod. Slot
			// order must match the parameter order in the descriptor.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (observer);
			__args [1] = new JValue (action);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_registerBleConnectionChangedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_, __args);
		}

		/// <summary>
		/// Delegate cache for the data-received registration callback, filled lazily like the
		/// connection-changed one.
		/// </summary>
		static Delegate cb_registerBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the data-received delegate on first request and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetRegisterBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_Handler ()
		{
			if (cb_registerBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ == null)
				cb_registerBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RegisterBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_);
			return cb_registerBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_;
		}

		/// <summary>
		/// Java-to-managed entry for registerBleDataReceivedEvent. Its handles are borrowed from
		/// the Java caller, not owned.
		/// </summary>
		static void n_RegisterBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer, IntPtr native_action)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? observer = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_observer, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction1? action = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_action, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Hands the observer and the Kotlin function to the managed implementation unchanged.
			__this.RegisterBleDataReceivedEvent (observer!, action!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for registerBleDataReceivedEvent, resolved against class_ref on first use.
		/// </summary>
		IntPtr id_registerBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_;
		/// <summary>
		/// Same two-argument shape as RegisterBleConnectionChangedEvent: an observer object and a
		/// Kotlin Function1, with no return value.
		/// </summary>
		public unsafe void RegisterBleDataReceivedEvent (global::Java.Lang.Object observer, global::Kotlin.Jvm.Functions.IFunction1 action)
		{
			if (id_registerBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
				id_registerBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "registerBleDataReceivedEvent", "(Ljava/lang/Object;Lkotlin/jvm/functions/Function1;)V");
			// Two slots, observer first and action second, matching the descriptor.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (observer);
			__args [1] = new JValue (action);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_registerBleDataReceivedEvent_Ljava_lang_Object_Lkotlin_jvm_functions_Function1_, __args);
		}

		/// <summary>
		/// Delegate cache for the inbound startBleService callback.
		/// </summary>
		static Delegate cb_startBleService_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type here takes one object argument and returns a handle, matching
		/// n_StartBleService.
		/// </summary>
		static Delegate GetStartBleService_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_startBleService_Lkotlin_coroutines_Continuation_ == null)
				cb_startBleService_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StartBleService_Lkotlin_coroutines_Continuation_);
			return cb_startBleService_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Java-to-managed entry for startBleService. The single argument is the Kotlin
		/// continuation.
		/// </summary>
		static IntPtr n_StartBleService_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation? p0 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed result into a new local reference, and JNI hands
			// that reference back to the Java caller as the return value.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.StartBleService (p0!));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for startBleService, looked up on first call.
		/// </summary>
		IntPtr id_startBleService_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// The descriptor "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;" is the Kotlin
		/// suspend-function shape: the continuation is passed last, and the returned Object is
		/// either the finished result or the marker meaning the coroutine suspended and will resume
		/// through p0.
		/// </summary>
		public unsafe global::Java.Lang.Object? StartBleService (global::Kotlin.Coroutines.IContinuation p0)
		{
			if (id_startBleService_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_startBleService_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "startBleService", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// CallObjectMethod returns a local reference. GetObject with TransferLocalRef takes
			// ownership of it, so the wrapper frees it; a null Java result gives a null return.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_startBleService_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the inbound stopBleService callback.
		/// </summary>
		static Delegate cb_stopBleService_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and then reuses the stopBleService delegate.
		/// </summary>
		static Delegate GetStopBleService_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_stopBleService_Lkotlin_coroutines_Continuation_ == null)
				cb_stopBleService_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StopBleService_Lkotlin_coroutines_Continuation_);
			return cb_stopBleService_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Java-to-managed entry for stopBleService, mirroring n_StartBleService.
		/// </summary>
		static IntPtr n_StopBleService_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation? p0 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The result is returned to Java as a fresh local reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.StopBleService (p0!));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for stopBleService, resolved against the instance's concrete class.
		/// </summary>
		IntPtr id_stopBleService_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Suspend-style call with the same descriptor shape as StartBleService: one Continuation
		/// in and one Object out.
		/// </summary>
		public unsafe global::Java.Lang.Object? StopBleService (global::Kotlin.Coroutines.IContinuation p0)
		{
			if (id_stopBleService_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_stopBleService_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "stopBleService", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The returned local reference is transferred to the managed wrapper, which releases
			// it.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_stopBleService_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the inbound writeValueNoResponseAsync callback.
		/// </summary>
		static Delegate cb_writeValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type here matches n_WriteValueNoResponseAsync, which takes two handles, an
		/// int and a handle and returns a handle.
		/// </summary>
		static Delegate GetWriteValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_writeValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_ == null)
				cb_writeValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_WriteValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_);
			return cb_writeValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Java-to-managed entry for writeValueNoResponseAsync. The Java int timeout arrives
		/// directly as an int, with no wrapping.
		/// </summary>
		static IntPtr n_WriteValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, int timeoutMs, IntPtr native_p2)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java byte[] into a new managed array, so the managed
			// implementation works on a copy and not on Java memory.
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Kotlin.Coroutines.IContinuation? p2 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a local handle before the bytes are copied back,
			// and it is returned only after the copy-back.
			IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.WriteValueNoResponseAsync (data, timeoutMs, p2!));
			// Copies the managed array back into the Java array, so the Java caller sees any bytes
			// the implementation changed. This step is skipped when GetArray produced null.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for writeValueNoResponseAsync, cached after the first lookup.
		/// </summary>
		IntPtr id_writeValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_;
		/// <summary>
		/// Example: a 20-byte data array and timeoutMs 500 reach Java as a 20-element byte[] with
		/// the same bytes, the int 500 and the continuation, which matches the descriptor
		/// "([BILkotlin/coroutines/Continuation;)Ljava/lang/Object;". The result follows the same
		/// suspend convention as StartBleService.
		/// </summary>
		public unsafe global::Java.Lang.Object? WriteValueNoResponseAsync (byte[] data, int timeoutMs, global::Kotlin.Coroutines.IContinuation p2)
		{
			if (id_writeValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_writeValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "writeValueNoResponseAsync", "([BILkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			// NewArray creates a new Java byte[] holding a copy of data and returns a local
			// reference to it.
			IntPtr native_data = JNIEnv.NewArray (data);
			JValue* __args = stackalloc JValue [3];
			// The Java array handle goes in slot 0, the timeout as an int in slot 1 and the
			// continuation in slot 2, following the descriptor order.
			__args [0] = new JValue (native_data);
			__args [1] = new JValue (timeoutMs);
			__args [2] = new JValue (p2);
			// The returned local reference is transferred to the managed wrapper.
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_writeValueNoResponseAsync_arrayBILkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			// After the call, any changes Java made to the array are copied back into data, and
			// then the local array reference is released.
			if (data != null) {
				JNIEnv.CopyArray (native_data, data);
				JNIEnv.DeleteLocalRef (native_data);
			}
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the inbound didDeviceConnect callback.
		/// </summary>
		static Delegate cb_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the didDeviceConnect delegate once; it takes one object argument and returns
		/// void.
		/// </summary>
		static Delegate GetDidDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Java-to-managed entry for didDeviceConnect. The peripheral handle is borrowed from the
		/// caller with DoNotTransfer.
		/// </summary>
		static void n_DidDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapped BluetoothPeripheral to the managed implementation.
			__this.DidDeviceConnect (bluetoothPeripheral!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for didDeviceConnect, looked up on first call.
		/// </summary>
		IntPtr id_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		/// <summary>
		/// The descriptor names the full Java class
		/// com/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral. If
		/// that class moved to another package, GetMethodID would no longer find the method.
		/// </summary>
		public unsafe void DidDeviceConnect (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral)
		{
			if (id_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDeviceConnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			// One slot, holding the peripheral's handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

		/// <summary>
		/// Delegate cache for the inbound didDeviceDisconnect callback.
		/// </summary>
		static Delegate cb_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the didDeviceDisconnect delegate on first request and reuses it afterwards.
		/// </summary>
		static Delegate GetDidDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Java-to-managed entry for didDeviceDisconnect, with the same shape as didDeviceConnect.
		/// </summary>
		static void n_DidDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Passes the wrapped peripheral to the managed implementation.
			__this.DidDeviceDisconnect (bluetoothPeripheral!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for didDeviceDisconnect, cached per instance.
		/// </summary>
		IntPtr id_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		/// <summary>
		/// Notifies the Java object with the peripheral as its only argument; there is no return
		/// value.
		/// </summary>
		public unsafe void DidDeviceDisconnect (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral)
		{
			if (id_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDeviceDisconnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

		/// <summary>
		/// Delegate cache for the inbound didDiscoverCharacteristc callback.
		/// </summary>
		static Delegate cb_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the didDiscoverCharacteristc delegate once and then reuses it.
		/// </summary>
		static Delegate GetDidDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Java-to-managed entry for didDiscoverCharacteristc. Its only argument, named value, is a
		/// BluetoothPeripheral.
		/// </summary>
		static void n_DidDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? value = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_value, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapped peripheral under the member name exactly as the interface
			// spells it.
			__this.DidDiscoverCharacteristc (value!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for didDiscoverCharacteristc. The Java name string must match the interface's
		/// spelling exactly, or the lookup fails.
		/// </summary>
		IntPtr id_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		/// <summary>
		/// Takes the peripheral only; the descriptor carries no characteristic argument.
		/// </summary>
		public unsafe void DidDiscoverCharacteristc (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral value)
		{
			if (id_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDiscoverCharacteristc", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

		/// <summary>
		/// Delegate cache for the inbound didDiscoverServices callback.
		/// </summary>
		static Delegate cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the didDiscoverServices delegate.
		/// </summary>
		static Delegate GetDidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Java-to-managed entry for didDiscoverServices. The peripheral reference is not owned by
		/// this method.
		/// </summary>
		static void n_DidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapped peripheral to the managed implementation.
			__this.DidDiscoverServices (bluetoothPeripheral!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for didDiscoverServices, looked up once per instance.
		/// </summary>
		IntPtr id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		/// <summary>
		/// Single-argument void call carrying the peripheral.
		/// </summary>
		public unsafe void DidDiscoverServices (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral)
		{
			if (id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDiscoverServices", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

		/// <summary>
		/// Delegate cache for the inbound didMtuChange callback, the only callback in this class
		/// with an extra int argument.
		/// </summary>
		static Delegate cb_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type here matches a handle followed by an int with a void return.
		/// </summary>
		static Delegate GetDidMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_IHandler ()
		{
			if (cb_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I == null)
				cb_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_DidMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I);
			return cb_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
		}

		/// <summary>
		/// Java-to-managed entry for didMtuChange. mtuValue arrives as a plain int next to the
		/// peripheral handle.
		/// </summary>
		static void n_DidMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral, int mtuValue)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the peripheral and the int value unchanged.
			__this.DidMtuChange (bluetoothPeripheral!, mtuValue);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for didMtuChange, resolved on first call.
		/// </summary>
		IntPtr id_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
		/// <summary>
		/// The descriptor "(L...BluetoothPeripheral;I)V" takes an object and an int. For example,
		/// an mtuValue of 185 is sent as a JValue int in slot 1, after the peripheral in slot 0.
		/// </summary>
		public unsafe void DidMtuChange (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral, int mtuValue)
		{
			if (id_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I == IntPtr.Zero)
				id_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I = JNIEnv.GetMethodID (class_ref, "didMtuChange", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;I)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (bluetoothPeripheral);
			__args [1] = new JValue (mtuValue);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I, __args);
		}

		/// <summary>
		/// Delegate cache for the inbound didRssiChange callback.
		/// </summary>
		static Delegate cb_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the didRssiChange delegate once and returns the cached instance afterwards.
		/// </summary>
		static Delegate GetDidRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Java-to-managed entry for didRssiChange. Only the peripheral handle is passed.
		/// </summary>
		static void n_DidRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IPelririoDataService> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapped peripheral to the managed implementation.
			__this.DidRssiChange (bluetoothPeripheral!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for didRssiChange, cached after the first lookup.
		/// </summary>
		IntPtr id_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		/// <summary>
		/// The descriptor carries only the peripheral; no separate numeric value goes with this
		/// notification.
		/// </summary>
		public unsafe void DidRssiChange (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral bluetoothPeripheral)
		{
			if (id_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didRssiChange", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

		/// <summary>
		/// Peer-member table keyed on the Java interface name and this invoker type.
		/// java_class_ref, JniPeerMembers and ThresholdType all read from it, and it is static
		/// readonly, so every instance shares it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IPelririoDataService", typeof (IPelririoDataServiceInvoker));
	}
}
