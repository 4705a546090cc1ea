/*
 * Lets managed code call Java objects that implement two Java interfaces, IKeyCreator and
 * IUpdateFirmwareDelegate, through JNI, and lets Java call into managed implementations of them.
 * Each invoker checks the incoming handle against the interface before the base constructor stores
 * it, then keeps a global reference to the object's concrete class; every outgoing call looks up
 * and caches its method ID against that class. Outgoing calls pack their arguments into a stack
 * array of JValue, invoke the Java method on Handle and wrap any returned reference. Incoming
 * calls run the other way: a lazily built delegate per method points at a static n_ function that
 * turns raw handles back into managed objects and forwards to the interface method. The class
 * reference is released in Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

#pragma warning disable CS0809, CS0108

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter {
	/// <summary>
	/// Register ties this type to the Java interface name for the runtime's type lookups;
	/// DoNotGenerateAcw stops a Java wrapper class from being produced for it, since it only wraps
	/// Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/IKeyCreator", DoNotGenerateAcw=true)]
	internal class IKeyCreatorInvoker : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator {

		/// <summary>
		/// Shared peer description for the interface, returned by JniPeerMembers and read by
		/// java_class_ref to get the interface's Java class handle.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/IKeyCreator", typeof (IKeyCreatorInvoker));

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not to the interface; set
		/// in the constructor, released in Dispose, and used for every method ID lookup below.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Names the interface class, so Validate accepts any object implementing it, whatever its
		/// concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for; the class here is the concrete one held in
		/// class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for a handle; transfer says whether this call takes over the
		/// handle's reference or leaves it with the caller.
		/// </summary>
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle, so a handle to an object that does
		/// not implement the interface is rejected with an InvalidCastException naming its actual
		/// class, instead of yielding a wrapper whose method lookups would fail later.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.entities.adapter.IKeyCreator"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check lets Dispose run more than once; resetting the field afterwards keeps
			// a second call from deleting the same global reference again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IKeyCreatorInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only in the current JNI frame,
			// so it is promoted to a global reference the wrapper can keep, and the local one is
			// deleted at once so it does not fill the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java's getKey callback; it stays null until the handler method first
		/// runs, after which that same delegate is handed out every time.
		/// </summary>
		static Delegate? cb_getKey_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// The cast fixes the delegate type that native registration expects for this signature
		/// before CreateDelegate wraps the static bridge.
		/// </summary>
		static Delegate GetGetKey_IIILkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_getKey_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_ == null)
				cb_getKey_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIiiL_L) n_GetKey_IIILkotlin_coroutines_Continuation_);
			return cb_getKey_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Entry point Java reaches when it calls getKey on a managed implementation. Both handles
		/// are borrowed from the caller, hence DoNotTransfer, and the result goes back as a new
		/// local reference that Java takes over.
		/// </summary>
		static IntPtr n_GetKey_IIILkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, int keyVersion, uint beaconMajor, uint beaconMinor, IntPtr native_p3)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation p3 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p3, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetKey (keyVersion, beaconMajor, beaconMinor, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for this instance; it stays zero until the first call looks it up
		/// against class_ref, and is per instance because objects of different implementing classes
		/// are looked up against their own class.
		/// </summary>
		IntPtr id_getKey_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_;
		/// <summary>
		/// Calls getKey on the wrapped object. The hyphenated name is the JNI name Kotlin gives
		/// this method, and the signature passes beaconMajor and beaconMinor as Java ints. p3 is
		/// the Kotlin continuation; under Kotlin's suspend convention the returned object is either
		/// the result or the suspension marker, with a deferred result delivered through p3.
		/// </summary>
		public unsafe global::Java.Lang.Object? GetKey (int keyVersion, uint beaconMajor, uint beaconMinor, global::Kotlin.Coroutines.IContinuation? p3)
		{
			if (id_getKey_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_getKey_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "getKey-gd2BlFg", "(IIILkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			// Four slots, one per JNI parameter in signature order; the array lives on this call's
			// stack and must not be kept after it returns.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (keyVersion);
			__args [1] = new JValue (beaconMajor);
			__args [2] = new JValue (beaconMinor);
			__args [3] = new JValue (p3);
			// CallObjectMethod hands back a local reference, or zero when the Java method returns
			// null.
			IntPtr __ret = JNIEnv.CallObjectMethod(  Handle, id_getKey_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_, __args);
			// TransferLocalRef lets the wrapper take over and later release that local reference;
			// a zero handle gives null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_updateConfigurationTime_x45_gd2BlFg_JIILkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// Same callback pattern as getKey, for updateConfigurationTime: cached delegate, static
		/// bridge and per-instance method ID.
		/// </summary>
		static Delegate GetUpdateConfigurationTime_JIILkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_updateConfigurationTime_x45_gd2BlFg_JIILkotlin_coroutines_Continuation_ == null)
				cb_updateConfigurationTime_x45_gd2BlFg_JIILkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJiiL_L) n_UpdateConfigurationTime_JIILkotlin_coroutines_Continuation_);
			return cb_updateConfigurationTime_x45_gd2BlFg_JIILkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// time arrives as a Java long, J in the signature, and major and minor arrive in int-sized
		/// slots.
		/// </summary>
		static IntPtr n_UpdateConfigurationTime_JIILkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, long time, uint major, uint minor, IntPtr native_p3)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation p3 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p3, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.UpdateConfigurationTime (time, major, minor, p3));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_updateConfigurationTime_x45_gd2BlFg_JIILkotlin_coroutines_Continuation_;
		/// <summary>
		/// Same call sequence as GetKey, but the first argument is a 64-bit long; p3 again receives
		/// any result delivered after suspension.
		/// </summary>
		public unsafe global::Java.Lang.Object? UpdateConfigurationTime (long time, uint major, uint minor, global::Kotlin.Coroutines.IContinuation? p3)
		{
			if (id_updateConfigurationTime_x45_gd2BlFg_JIILkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_updateConfigurationTime_x45_gd2BlFg_JIILkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "updateConfigurationTime-gd2BlFg", "(JIILkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (time);
			__args [1] = new JValue (major);
			__args [2] = new JValue (minor);
			__args [3] = new JValue (p3);
			IntPtr __ret = JNIEnv.CallObjectMethod(  Handle, id_updateConfigurationTime_x45_gd2BlFg_JIILkotlin_coroutines_Continuation_, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_updateSilentMode_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetUpdateSilentMode_IIILkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_updateSilentMode_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_ == null)
				cb_updateSilentMode_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIiiL_L) n_UpdateSilentMode_IIILkotlin_coroutines_Continuation_);
			return cb_updateSilentMode_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_;
		}

		static IntPtr n_UpdateSilentMode_IIILkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, int responseValue, uint major, uint minor, IntPtr native_p3)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation p3 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p3, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.UpdateSilentMode (responseValue, major, minor, p3));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_updateSilentMode_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_;
		/// <summary>
		/// Follows the GetKey sequence with responseValue in the first int slot and the same Object
		/// return convention.
		/// </summary>
		public unsafe global::Java.Lang.Object? UpdateSilentMode (int responseValue, uint major, uint minor, global::Kotlin.Coroutines.IContinuation? p3)
		{
			if (id_updateSilentMode_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_updateSilentMode_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "updateSilentMode-gd2BlFg", "(IIILkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (responseValue);
			__args [1] = new JValue (major);
			__args [2] = new JValue (minor);
			__args [3] = new JValue (p3);
			IntPtr __ret = JNIEnv.CallObjectMethod(  Handle, id_updateSilentMode_x45_gd2BlFg_IIILkotlin_coroutines_Continuation_, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_updateUniversalSupport_x45_gd2BlFg_ZIILkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetUpdateUniversalSupport_ZIILkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_updateUniversalSupport_x45_gd2BlFg_ZIILkotlin_coroutines_Continuation_ == null)
				cb_updateUniversalSupport_x45_gd2BlFg_ZIILkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZiiL_L) n_UpdateUniversalSupport_ZIILkotlin_coroutines_Continuation_);
			return cb_updateUniversalSupport_x45_gd2BlFg_ZIILkotlin_coroutines_Continuation_;
		}

		static IntPtr n_UpdateUniversalSupport_ZIILkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, bool isSupportUniversal, uint major, uint minor, IntPtr native_p3)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IKeyCreator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation p3 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p3, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.UpdateUniversalSupport (isSupportUniversal, major, minor, p3));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_updateUniversalSupport_x45_gd2BlFg_ZIILkotlin_coroutines_Continuation_;
		/// <summary>
		/// The bool travels as a JNI boolean, Z in the signature; otherwise the call matches the
		/// other three suspend methods.
		/// </summary>
		public unsafe global::Java.Lang.Object? UpdateUniversalSupport (bool isSupportUniversal, uint major, uint minor, global::Kotlin.Coroutines.IContinuation? p3)
		{
			if (id_updateUniversalSupport_x45_gd2BlFg_ZIILkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_updateUniversalSupport_x45_gd2BlFg_ZIILkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "updateUniversalSupport-gd2BlFg", "(ZIILkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (isSupportUniversal);
			__args [1] = new JValue (major);
			__args [2] = new JValue (minor);
			__args [3] = new JValue (p3);
			IntPtr __ret = JNIEnv.CallObjectMethod(  Handle, id_updateUniversalSupport_x45_gd2BlFg_ZIILkotlin_coroutines_Continuation_, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__ret, JniHandleOwnership.TransferLocalRef);
		}

	}
}
#pragma warning restore CS0809, CS0108
#pragma warning disable CS0809, CS0108

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter {
	/// <summary>
	/// Invoker for the firmware update listener interface, with the same handle check, class
	/// reference and disposal as IKeyCreatorInvoker, but its two methods return void and take no
	/// continuation.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/IUpdateFirmwareDelegate", DoNotGenerateAcw=true)]
	internal class IUpdateFirmwareDelegateInvoker : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate {

		/// <summary>
		/// Peer description for this interface; java_class_ref reads the interface class from it
		/// for Validate.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/IUpdateFirmwareDelegate", typeof (IUpdateFirmwareDelegateInvoker));

		IntPtr class_ref;

		static IntPtr java_class_ref {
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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.entities.adapter.IUpdateFirmwareDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Same construction as IKeyCreatorInvoker: Validate first, then a global reference to the
		/// concrete class replaces the short-lived local one.
		/// </summary>
		public IUpdateFirmwareDelegateInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the progress callback, built on first request by the handler below.
		/// </summary>
		static Delegate? cb_updateProgressEvent_I;
#pragma warning disable 0169
		static Delegate GetUpdateProgressEvent_IHandler ()
		{
			if (cb_updateProgressEvent_I == null)
				cb_updateProgressEvent_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_UpdateProgressEvent_I);
			return cb_updateProgressEvent_I;
		}

		/// <summary>
		/// Bridge Java uses to report progress to a managed listener; percent is passed through
		/// unchanged with no range check, so any int Java sends reaches UpdateProgressEvent as
		/// given.
		/// </summary>
		static void n_UpdateProgressEvent_I (IntPtr jnienv, IntPtr native__this, int percent)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateProgressEvent (percent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until UpdateProgressEvent first resolves updateProgressEvent with signature (I)V
		/// against class_ref.
		/// </summary>
		IntPtr id_updateProgressEvent_I;
		public unsafe void UpdateProgressEvent (int percent)
		{
			if (id_updateProgressEvent_I == IntPtr.Zero)
				id_updateProgressEvent_I = JNIEnv.GetMethodID (class_ref, "updateProgressEvent", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (percent);
			// A void call returns nothing, so unlike the IKeyCreator methods there is no reference
			// to wrap afterwards.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateProgressEvent_I, __args);
		}

		static Delegate? cb_updateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_;
#pragma warning disable 0169
		static Delegate GetUpdateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_Handler ()
		{
			if (cb_updateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_ == null)
				cb_updateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_);
			return cb_updateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_;
		}

		/// <summary>
		/// Bridge for state changes; the state arrives as an object handle rather than a number.
		/// </summary>
		static void n_UpdateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.IUpdateFirmwareDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The DfuState constant is wrapped without taking ownership, since Java still owns
			// that reference.
			global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState state = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (native_state, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateStateEvent (state);
		}
#pragma warning restore 0169

		IntPtr id_updateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_;
		/// <summary>
		/// Passes state to Java as an object argument; the signature requires the Java DfuState
		/// class.
		/// </summary>
		public unsafe void UpdateStateEvent (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState state)
		{
			if (id_updateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_ == IntPtr.Zero)
				id_updateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_ = JNIEnv.GetMethodID (class_ref, "updateStateEvent", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;)V");
			JValue* __args = stackalloc JValue [1];
			// new JValue(state) places the handle of the managed DfuState wrapper in the single
			// argument slot.
			__args [0] = new JValue (state);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateStateEvent_Lcom_cyrodor_swdk_auth_v2_entities_adapter_enums_DfuState_, __args);
		}

	}
}
#pragma warning restore CS0809, CS0108
