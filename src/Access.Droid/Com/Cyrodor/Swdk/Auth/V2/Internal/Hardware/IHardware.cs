/*
 * Binds a Java interface to managed code in both directions. Managed calls on IHardwareInvoker
 * look up the Java method ID on the wrapped object's class and invoke it through JNI. In the other
 * direction, the static handler getters supply delegates that route Java calls on a managed
 * implementation to n_GetUid and n_OnSystemSettingChanged, which find the managed object and
 * forward the call to it. The invoker holds a global reference to the object's class for its
 * lifetime and releases it in Dispose.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware {
	/// <summary>
	/// Binds IHardware, which exposes a device identifier and a settings-change hook.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.hardware']/interface[@name='IHardware']"
	[Register ("com/cyrodor/swdk/auth/v2/internal/hardware/IHardware", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardwareInvoker")]
	internal partial interface IHardware : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// Returns a Java byte[] as a managed byte[], according to the signature ()[B.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.hardware']/interface[@name='IHardware']/method[@name='getUid' and count(parameter)=0]"
		[Register ("getUid", "()[B", "GetGetUidHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardwareInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		byte[] GetUid ();

		/// <summary>
		/// The callback is a Kotlin Function1; the parameter is named enabled, yet its argument
		/// type is not stated in the signature.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.hardware']/interface[@name='IHardware']/method[@name='onSystemSettingChanged' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.functions.Function1']]"
		[Register ("onSystemSettingChanged", "(Lkotlin/jvm/functions/Function1;)V", "GetOnSystemSettingChanged_Lkotlin_jvm_functions_Function1_Handler:Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardwareInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void OnSystemSettingChanged (global::Kotlin.Jvm.Functions.IFunction1 enabled);

	}

	/// <summary>
	/// Wraps a Java object that is known only through the interface, and forwards each interface
	/// method to Java through JNI.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/hardware/IHardware", DoNotGenerateAcw=true)]
	internal class IHardwareInvoker : global::Java.Lang.Object, IHardware {

		/// <summary>
		/// Static table for the interface type itself. The java_class_ref taken from it is used
		/// only by Validate for the type check.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/hardware/IHardware", typeof (IHardwareInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Unlike the static class handle used elsewhere, this is the runtime class of the
			// wrapped object, taken in the constructor.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, on which method IDs are
		/// looked up. Dispose deletes it and sets it to zero, so a second dispose deletes nothing.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardware? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardware> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor. A handle whose object does not implement the Java
		/// interface raises InvalidCastException naming its actual class, and nothing is wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Concat ("Unable to convert instance of type '", JNIEnv.GetClassNameFromInstance (handle), "' to type '", "com.cyrodor.swdk.auth.v2.internal.hardware.IHardware", "'."));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IHardwareInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid within this call. It is
			// promoted to a global reference, and the local one is deleted right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getUid;
#pragma warning disable 0169
		static Delegate GetGetUidHandler ()
		{
			// The delegate is built on first request and then reused. Keeping it in a static field
			// holds it reachable while Java may call it.
			if (cb_getUid == null)
				cb_getUid = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUid);
			return cb_getUid;
		}

		static IntPtr n_GetUid (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the existing managed object for the Java this without taking over the
			// reference, then returns its uid as a new Java array.
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardware __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardware> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetUid ());
		}
#pragma warning restore 0169

		IntPtr id_getUid;
		public byte[] GetUid ()
		{
			// The method ID is looked up once per invoker on the first call and reused afterwards.
			if (id_getUid == IntPtr.Zero)
				id_getUid = JNIEnv.GetMethodID (class_ref, "getUid", "()[B");
			// The returned local reference is converted to a managed byte[] and released.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getUid), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static Delegate? cb_onSystemSettingChanged_Lkotlin_jvm_functions_Function1_;
#pragma warning disable 0169
		static Delegate GetOnSystemSettingChanged_Lkotlin_jvm_functions_Function1_Handler ()
		{
			if (cb_onSystemSettingChanged_Lkotlin_jvm_functions_Function1_ == null)
				cb_onSystemSettingChanged_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSystemSettingChanged_Lkotlin_jvm_functions_Function1_);
			return cb_onSystemSettingChanged_Lkotlin_jvm_functions_Function1_;
		}

		static void n_OnSystemSettingChanged_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_enabled)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardware __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Hardware.IHardware> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The callback argument is wrapped without taking ownership, because the reference
			// belongs to the Java caller.
			global::Kotlin.Jvm.Functions.IFunction1 enabled = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_enabled, JniHandleOwnership.DoNotTransfer)!;
			__this.OnSystemSettingChanged (enabled);
		}
#pragma warning restore 0169

		IntPtr id_onSystemSettingChanged_Lkotlin_jvm_functions_Function1_;
		public unsafe void OnSystemSettingChanged (global::Kotlin.Jvm.Functions.IFunction1 enabled)
		{
			if (id_onSystemSettingChanged_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
				id_onSystemSettingChanged_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "onSystemSettingChanged", "(Lkotlin/jvm/functions/Function1;)V");
			JValue* __args = stackalloc JValue [1];
			// The callback's Java handle is placed in a one-slot argument block for the void call.
			__args [0] = new JValue (enabled);
			JNIEnv.CallVoidMethod (Handle, id_onSystemSettingChanged_Lkotlin_jvm_functions_Function1_, __args);
		}

	}
}
