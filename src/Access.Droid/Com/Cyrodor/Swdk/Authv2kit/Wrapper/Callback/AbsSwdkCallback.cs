/*
 * Exposes a Java abstract callback class to C# so that managed subclasses can receive calls made
 * from Java. Each of the four invoke overloads takes zero to three Java objects plus an error
 * detail. Each is abstract here and is tied by its Register attribute to a static handler getter.
 * When Java first needs that overload, the getter builds and caches a delegate to the matching n_
 * method, which turns the raw JNI handles back into managed objects and calls the subclass
 * override. The default constructor creates the Java peer, and _members, built from the Java class
 * name, supplies the class handle and method lookups that the members use.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;

[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback", DoNotGenerateAcw = true)]
public abstract class AbsSwdkCallback : global::Java.Lang.Object {

	/// <summary>
	/// Cached delegates, one per invoke overload, filled lazily by the handler getters below; each
	/// stays null until that overload's handler is first requested, then the same delegate is
	/// returned on every later request.
	/// </summary>
	static Delegate cb_invoke;
	static Delegate cb_invoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_;
	static Delegate cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_;
	static Delegate cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_;

	/// <summary>
	/// The third Register argument names the static getter that supplies the native callback for
	/// this Java method, so renaming GetInvokeHandler without changing this string breaks the link
	/// between Java and the override.
	/// </summary>
	[Register ("invoke", "()V", "GetInvokeHandler")]
	public abstract void Invoke ();

	/// <summary>
	/// T1 records that the Java method is generic; on this side the value arrives as an untyped
	/// Java.Lang.Object, so an override must cast it to whatever it expects.
	/// </summary>
	[Register ("invoke", "(Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V", "GetInvoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1"})]
	public abstract void Invoke (global::Java.Lang.Object value1, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2 error);

	/// <summary>
	/// The descriptor lists two objects then the error, the same order as the parameters of the n_
	/// method this overload's getter wraps.
	/// </summary>
	[Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1", "T2"})]
	public abstract void Invoke (global::Java.Lang.Object value1, global::Java.Lang.Object value2, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2 error);

	[Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1", "T2", "T3"})]
	public abstract void Invoke (global::Java.Lang.Object value1, global::Java.Lang.Object value2, global::Java.Lang.Object value3, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2 error);

	/// <summary>
	/// Raw JNI handle of the Java class, read through _members.
	/// </summary>
	internal static IntPtr class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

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
	/// Wraps an existing Java object; transfer says whether this wrapper takes over the given JNI
	/// reference or leaves it with the caller.
	/// </summary>
	protected AbsSwdkCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[Register (".ctor", "()V", "")]
	public unsafe AbsSwdkCallback () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		const string __id = "()V";

		// A non-zero Handle means a Java peer is already bound to this object, so no second Java
		// instance is made.
		if (Handle != IntPtr.Zero)
			return;

		// Passing GetType() instead of the base type lets a managed subclass get a Java peer for
		// its own registered class; SetHandle runs between the start and finish steps so the
		// object is bound before creation completes.
		var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	static Delegate GetInvokeHandler ()
	{
		// Lazy cache with no lock: two threads racing here may each build a delegate, but both
		// wrap the same n_Invoke.
		if (cb_invoke == null)
			cb_invoke = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Invoke));
		return cb_invoke;
	}

	static void n_Invoke (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer because the JNI reference belongs to the Java caller; the lookup finds the
		// managed instance bound to that Java object, whose override then runs.
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Invoke ();
	}

	static Delegate GetInvoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler ()
	{
		// Same lazy caching as GetInvokeHandler, with a marshal delegate for two more pointer
		// arguments.
		if (cb_invoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ == null)
			cb_invoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Invoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_));
		return cb_invoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_;
	}

	static void n_Invoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value1, IntPtr native_error)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Each argument handle is wrapped without taking ownership; value1 stays typed as
		// Java.Lang.Object whatever T1 is on the Java side.
		var value1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value1, JniHandleOwnership.DoNotTransfer);
		var error = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2> (native_error, JniHandleOwnership.DoNotTransfer);
		__this.Invoke (value1, error);
	}

	static Delegate GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler ()
	{
		// Same lazy caching, sized for three arguments after the environment and this pointers.
		if (cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ == null)
			cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_Invoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_));
		return cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_;
	}

	static void n_Invoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value1, IntPtr native_value2, IntPtr native_error)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		var value1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value1, JniHandleOwnership.DoNotTransfer);
		var value2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value2, JniHandleOwnership.DoNotTransfer);
		var error = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2> (native_error, JniHandleOwnership.DoNotTransfer);
		__this.Invoke (value1, value2, error);
	}

	static Delegate GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler ()
	{
		// Same lazy caching, sized for four arguments after the environment and this pointers.
		if (cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ == null)
			cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLLL_V (n_Invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_));
		return cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_;
	}

	/// <summary>
	/// Unpacks four handles in descriptor order, value1, value2, value3 and then error, before
	/// calling the override.
	/// </summary>
	static void n_Invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value1, IntPtr native_value2, IntPtr native_value3, IntPtr native_error)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		var value1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value1, JniHandleOwnership.DoNotTransfer);
		var value2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value2, JniHandleOwnership.DoNotTransfer);
		var value3 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value3, JniHandleOwnership.DoNotTransfer);
		var error = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2> (native_error, JniHandleOwnership.DoNotTransfer);
		__this.Invoke (value1, value2, value3, error);
	}

	/// <summary>
	/// Built once for the class; the Java class name must match the Register attribute on the
	/// class, since the handle and lookup members above read through it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback", typeof (AbsSwdkCallback));
}
