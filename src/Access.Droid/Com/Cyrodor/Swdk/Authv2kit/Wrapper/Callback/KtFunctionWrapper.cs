/*
 * Binds an abstract Java callback class that has three invoke overloads, taking one, two or four
 * objects, so callbacks can cross between Java and .NET in both directions. A managed subclass
 * implements all three abstract Invoke methods. Each Register attribute names a static getter that
 * gives the runtime a cached delegate, and the matching n_Invoke method turns the incoming JNI
 * references into managed peers and calls the override. Only the two-argument form returns a
 * value, which goes back to Java as a new local reference. KtFunctionWrapperInvoker covers the
 * other direction: it wraps a Java object of this class and forwards each Invoke to Java, creating
 * and then freeing one local reference per argument.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;

[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper", DoNotGenerateAcw=true)]
public abstract class KtFunctionWrapper : global::Java.Lang.Object
{
	/// <summary>
	/// Lookup for the Java class; the method IDs for all three invoke overloads are resolved
	/// through it by their signature strings.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper", typeof (KtFunctionWrapper));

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
	/// Protected so subclasses and the invoker can wrap an existing Java object; transfer decides
	/// who owns the given reference.
	/// </summary>
	protected KtFunctionWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.callback']/class[@name='KtFunctionWrapper']/constructor[@name='KtFunctionWrapper' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe KtFunctionWrapper () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// Already bound to a Java object, so no further instance is created.
		if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
			return;

		const string __id = "()V";
		// SetHandle sits between the two creation calls because FinishCreateInstance completes
		// construction on the handle it attaches.
		var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	/// <summary>
	/// One cached delegate per overload; each is created lazily by its getter and reused for all
	/// later calls from Java.
	/// </summary>
	static Delegate? cb_invoke_Ljava_lang_Object_;
	/// <summary>
	/// Connector for the one-argument invoke; the runtime looks it up by the name given in the
	/// Register attribute on Invoke(Object), so the two names must stay identical.
	/// </summary>
	static Delegate GetInvoke_Ljava_lang_Object_Handler ()
	{
		if (cb_invoke_Ljava_lang_Object_ == null)
			cb_invoke_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Invoke_Ljava_lang_Object_));
		return cb_invoke_Ljava_lang_Object_;
	}

	static void n_Invoke_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_o1)
	{
		// Receiver and argument are both borrowed from the JNI frame, hence DoNotTransfer;
		// GetObject returns the existing managed peer when there is one, or a Java.Lang.Object
		// wrapper otherwise.
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.KtFunctionWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var o1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o1, JniHandleOwnership.DoNotTransfer)!;
		__this.Invoke (o1);
	}

	/// <summary>
	/// JavaTypeParameters records that the Java method is generic in T1; after erasure the argument
	/// is a plain Object, which is why the managed parameter is Java.Lang.Object.
	/// </summary>
	[global::Android.Runtime.Register("invoke", "(Ljava/lang/Object;)V", "GetInvoke_Ljava_lang_Object_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1"})]
	public abstract void Invoke(global::Java.Lang.Object o1);

	/// <summary>
	/// Delegate cache for the two-argument overload, the only one whose native signature returns a
	/// reference.
	/// </summary>
	static Delegate? cb_invoke_Ljava_lang_Object_Ljava_lang_Object_;
	static Delegate GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Handler ()
	{
		if (cb_invoke_Ljava_lang_Object_Ljava_lang_Object_ == null)
			cb_invoke_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_Invoke_Ljava_lang_Object_Ljava_lang_Object_));
		return cb_invoke_Ljava_lang_Object_Ljava_lang_Object_;
	}

	/// <summary>
	/// Both arguments are wrapped without taking ownership, and the override's result becomes the
	/// Java return value.
	/// </summary>
	static IntPtr n_Invoke_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_o1, IntPtr native_o2)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.KtFunctionWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var o1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o1, JniHandleOwnership.DoNotTransfer)!;
		var o2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o2, JniHandleOwnership.DoNotTransfer)!;
		// The returned managed object is converted to a fresh local reference, which Java receives
		// as the result of invoke.
		return JNIEnv.ToLocalJniHandle (__this.Invoke (o1, o2));
	}

	/// <summary>
	/// Only overload with a result; Java declares it as R and sees it erased to Object.
	/// </summary>
	[global::Android.Runtime.Register("invoke", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1","T2","R"})]
	public abstract global::Java.Lang.Object Invoke(global::Java.Lang.Object o1, global::Java.Lang.Object o2);

	static Delegate? cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_;
	static Delegate GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Handler ()
	{
		if (cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_ == null)
			cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLLL_V (n_Invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_));
		return cb_invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_;
	}

	/// <summary>
	/// Four borrowed references arrive after jnienv and the receiver, in the same order as the Java
	/// parameters.
	/// </summary>
	static void n_Invoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_o1, IntPtr native_o2, IntPtr native_o3, IntPtr native_o4)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.KtFunctionWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Each argument is looked up on its own in order o1 to o4, so o1 here is always the Java
		// method's first parameter.
		var o1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o1, JniHandleOwnership.DoNotTransfer)!;
		var o2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o2, JniHandleOwnership.DoNotTransfer)!;
		var o3 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o3, JniHandleOwnership.DoNotTransfer)!;
		var o4 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o4, JniHandleOwnership.DoNotTransfer)!;
		// Returns nothing to Java, matching the void signature of the four-argument invoke.
		__this.Invoke (o1, o2, o3, o4);
	}

	[global::Android.Runtime.Register("invoke", "(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;)V", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1","T2","T3","T4"})]
	public abstract void Invoke(global::Java.Lang.Object o1, global::Java.Lang.Object o2, global::Java.Lang.Object o3, global::Java.Lang.Object o4);
}

/// <summary>
/// Wraps Java objects of KtFunctionWrapper that were not created from a managed subclass, so Invoke
/// calls from .NET reach the Java implementation.
/// </summary>
[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper", DoNotGenerateAcw=true)]
internal class KtFunctionWrapperInvoker : KtFunctionWrapper
{
	public KtFunctionWrapperInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
	{
	}

	/// <summary>
	/// Lookup typed to the invoker, kept apart from the base class's so ManagedPeerType reports the
	/// invoker type.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper", typeof (KtFunctionWrapperInvoker));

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

	[global::Android.Runtime.Register ("invoke", "(Ljava/lang/Object;)V", "GetInvoke_Ljava_lang_Object_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1"})]
	public override unsafe void Invoke (global::Java.Lang.Object o1)
	{
		const string __id = "invoke.(Ljava/lang/Object;)V";
		// ToLocalJniHandle creates a new local reference for the argument, which this method owns
		// and deletes in finally whether or not the Java call throws.
		IntPtr native_o1 = JNIEnv.ToLocalJniHandle (o1);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_o1);
			// Abstract-style invocation dispatches virtually, so whatever invoke the Java object
			// implements is the one that runs.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_o1);
			global::System.GC.KeepAlive (o1);
		}
	}

	[global::Android.Runtime.Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1","T2","R"})]
	public override unsafe global::Java.Lang.Object Invoke (global::Java.Lang.Object o1, global::Java.Lang.Object o2)
	{
		const string __id = "invoke.(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;";
		// Both references are created before the try block, so both are freed even if the call
		// throws.
		IntPtr native_o1 = JNIEnv.ToLocalJniHandle (o1);
		IntPtr native_o2 = JNIEnv.ToLocalJniHandle (o2);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_o1);
			__args [1] = new JniArgumentValue (native_o2);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// GetObject takes over the result's local reference through TransferLocalRef before
			// the finally block frees the argument references, so none of the three stays open.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			JNIEnv.DeleteLocalRef (native_o1);
			JNIEnv.DeleteLocalRef (native_o2);
			global::System.GC.KeepAlive (o1);
			global::System.GC.KeepAlive (o2);
		}
	}

	[global::Android.Runtime.Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;)V", "GetInvoke_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Ljava_lang_Object_Handler")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T1","T2","T3","T4"})]
	public override unsafe void Invoke (global::Java.Lang.Object o1, global::Java.Lang.Object o2, global::Java.Lang.Object o3, global::Java.Lang.Object o4)
	{
		const string __id = "invoke.(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;)V";
		// Four local references are created up front, one per argument, and stay allocated until
		// the finally block deletes them after the call.
		IntPtr native_o1 = JNIEnv.ToLocalJniHandle (o1);
		IntPtr native_o2 = JNIEnv.ToLocalJniHandle (o2);
		IntPtr native_o3 = JNIEnv.ToLocalJniHandle (o3);
		IntPtr native_o4 = JNIEnv.ToLocalJniHandle (o4);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (native_o1);
			__args [1] = new JniArgumentValue (native_o2);
			__args [2] = new JniArgumentValue (native_o3);
			__args [3] = new JniArgumentValue (native_o4);
			// Virtual dispatch to the Java object's four-argument invoke; it has no result to
			// convert.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_o1);
			JNIEnv.DeleteLocalRef (native_o2);
			JNIEnv.DeleteLocalRef (native_o3);
			JNIEnv.DeleteLocalRef (native_o4);
			// Each managed argument stays reachable until Java has finished with its reference.
			global::System.GC.KeepAlive (o1);
			global::System.GC.KeepAlive (o2);
			global::System.GC.KeepAlive (o3);
			global::System.GC.KeepAlive (o4);
		}
	}
}
