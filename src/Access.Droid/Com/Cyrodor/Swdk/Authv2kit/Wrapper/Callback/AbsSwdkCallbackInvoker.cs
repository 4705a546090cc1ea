/*
 * Lets C# call a Java AbsSwdkCallback object that has no managed subclass behind it. Each invoke
 * override packs its arguments into a stack array of JNI values and calls the abstract Java method
 * by its descriptor through _members. Object arguments become temporary local references that are
 * deleted in finally, and GC.KeepAlive holds the managed wrappers until the call returns. This
 * class registers the same Java class name as the base, giving the abstract base a concrete type
 * through which Java instances can be driven.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;

[global::Android.Runtime.Register("com/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback", DoNotGenerateAcw = true)]
internal class AbsSwdkCallbackInvoker : global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback {

	/// <summary>
	/// Its own _members, keyed to this invoker type, so ManagedPeerType below reports
	/// AbsSwdkCallbackInvoker rather than the abstract base.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback", typeof (AbsSwdkCallbackInvoker));

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java object by handle; no constructor here creates a Java instance.
	/// </summary>
	public AbsSwdkCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

#pragma warning disable 0169
	[Register ("invoke", "()V", "GetInvokeHandler")]
	public override unsafe void Invoke ()
	{
		const string __id = "invoke.()V";
		// InvokeAbstractVoidMethod dispatches on the Java object, so the implementation of
		// whatever Java class it belongs to runs; __id pairs the method name with its descriptor
		// to pick this overload.
		_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
	}
#pragma warning restore 0169

#pragma warning disable 0169
	[Register ("invoke", "(Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V", "GetInvoke_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1"})]
	public override unsafe void Invoke (global::Java.Lang.Object value1, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2? error)
	{
		// ToLocalJniHandle yields a new local reference that this method owns, hence the
		// DeleteLocalRef in finally; without it, repeated calls would pile up local references in
		// the current JNI frame.
		IntPtr native_value1 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value1);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_value1);
			// error is passed by its existing Handle, not a new local reference, so it is not
			// deleted afterwards; a null error reaches Java as a zero handle.
			__args [1] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			const string __id = "invoke.(Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value1);
			// KeepAlive stops the collector from finalizing value1 or error, which would release
			// their Java references, while Java is still using the handles taken from them.
			GC.KeepAlive (value1);
			GC.KeepAlive (error);
		}
	}
#pragma warning restore 0169

#pragma warning disable 0169
	[Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1", "T2"})]
	public override unsafe void Invoke (global::Java.Lang.Object value1, global::Java.Lang.Object value2, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2? error)
	{
		IntPtr native_value1 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value1);
		IntPtr native_value2 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value2);
		try {
			// The array holds exactly as many slots as the descriptor has parameters, filled in
			// the same order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_value1);
			__args [1] = new JniArgumentValue (native_value2);
			__args [2] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			const string __id = "invoke.(Ljava/lang/Object;Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			// Each local reference created before the try is deleted here, including when the Java
			// call throws.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value1);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value2);
			GC.KeepAlive (value1);
			GC.KeepAlive (value2);
			GC.KeepAlive (error);
		}
	}
#pragma warning restore 0169

#pragma warning disable 0169
	[Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Lcom_cyrodor_swdk_authv2kit_wrapper_entities_ErrorDetailV2_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1", "T2", "T3"})]
	public override unsafe void Invoke (global::Java.Lang.Object value1, global::Java.Lang.Object value2, global::Java.Lang.Object value3, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2? error)
	{
		IntPtr native_value1 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value1);
		IntPtr native_value2 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value2);
		IntPtr native_value3 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value3);
		try {
			// Four slots, filled in descriptor order: value1, value2, value3, then error.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (native_value1);
			__args [1] = new JniArgumentValue (native_value2);
			__args [2] = new JniArgumentValue (native_value3);
			__args [3] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			const string __id = "invoke.(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/ErrorDetailV2;)V";
			// Same virtual dispatch as the other overloads; only the descriptor in __id differs,
			// so it must match the Register attribute exactly.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value1);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value2);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value3);
			GC.KeepAlive (value1);
			GC.KeepAlive (value2);
			GC.KeepAlive (value3);
			GC.KeepAlive (error);
		}
	}
#pragma warning restore 0169

}
