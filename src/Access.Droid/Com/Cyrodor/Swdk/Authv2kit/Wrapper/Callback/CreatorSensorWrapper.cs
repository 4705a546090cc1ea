/*
 * Binds a Java class implementing the sensor contract of its base type so C# can call its methods
 * directly. The four bind methods pass a KtFunctionWrapper object to the matching Java bind
 * method. The four get and update methods forward their arguments, plus a Kotlin continuation, to
 * Java suspend functions and wrap whatever Java returns. Every call goes nonvirtually to this
 * exact Java class through _members, which the class handle and threshold properties also read.
 * The default constructor creates the Java peer unless one is already attached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;

[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/wrapper/callback/CreatorSensorWrapper", DoNotGenerateAcw = true)]
public sealed class CreatorSensorWrapper : global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.ICreatorSensor {

	/// <summary>
	/// Raw JNI handle of the Java class, read through _members.
	/// </summary>
	internal static IntPtr class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Hands the base type this class's own _members, so method lookups resolve against the
		// Java class named there.
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// ThresholdClass and ThresholdType both come from _members, so they always describe the
		// same class pair.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// internal, so only code in this assembly can wrap an existing Java handle with this class.
	/// </summary>
	internal CreatorSensorWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[Register (".ctor", "()V", "")]
	public unsafe CreatorSensorWrapper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		const string __id = "()V";

		// A bound Java peer already exists, so creation is skipped.
		if (Handle != IntPtr.Zero)
			return;

		// Creation runs in three steps, with SetHandle between start and finish so the new Java
		// object is bound to this wrapper before construction completes; TransferLocalRef gives
		// the local reference to the wrapper.
		var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	[Register ("bindTransportKey", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper;)V", "")]
	public unsafe void BindTransportKey (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.KtFunctionWrapper getter)
	{
		// Nonvirtual invocation calls this Java class's own bindTransportKey; the C# class is
		// sealed, so no managed override exists to intercept it.
		const string __id = "bindTransportKey.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// getter is passed by its existing handle, so no new reference is made and none is
			// deleted; a null getter reaches Java as a zero handle.
			__args [0] = new JniArgumentValue ((getter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) getter).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		} finally {
			// KeepAlive keeps getter, and with it the Java reference behind its handle, alive
			// until the Java call has returned.
			GC.KeepAlive (getter);
		}
	}

	[Register ("bindUpdateConfigurationTime", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper;)V", "")]
	public unsafe void BindUpdateConfigurationTime (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.KtFunctionWrapper updater)
	{
		// Same single-argument pattern as BindTransportKey; only the Java method named in __id
		// differs.
		const string __id = "bindUpdateConfigurationTime.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((updater == null) ? IntPtr.Zero : ((global::Java.Lang.Object) updater).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (updater);
		}
	}

	[Register ("bindUpdateSilentMode", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper;)V", "")]
	public unsafe void BindUpdateSilentMode (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.KtFunctionWrapper updater)
	{
		// Same pattern again, for the silent-mode binder.
		const string __id = "bindUpdateSilentMode.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((updater == null) ? IntPtr.Zero : ((global::Java.Lang.Object) updater).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (updater);
		}
	}

	[Register ("bindUpdateUniversalSupport", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper;)V", "")]
	public unsafe void BindUpdateUniversalSupport (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.KtFunctionWrapper updater)
	{
		// Same pattern again, for the universal-support binder.
		const string __id = "bindUpdateUniversalSupport.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/KtFunctionWrapper;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((updater == null) ? IntPtr.Zero : ((global::Java.Lang.Object) updater).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (updater);
		}
	}

	/// <summary>
	/// The text after the hyphen is part of the Java method's name and must be kept exactly as
	/// written for the lookup to succeed.
	/// </summary>
	[Register ("getTransportKey-t3GQkyU", "(IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
	public sealed override unsafe global::Java.Lang.Object GetTransportKey (uint major, uint minor, global::Kotlin.Coroutines.IContinuation _completion)
	{
		// These Java methods follow the Kotlin suspend-function convention: the continuation comes
		// last, and the returned Object is either the result or a marker that the call suspended
		// and will finish through _completion.
		const string __id = "getTransportKey-t3GQkyU.(IILkotlin/coroutines/Continuation;)Ljava/lang/Object;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// major and minor are uint in C# but go into slots the descriptor declares as Java int
			// (I).
			__args [0] = new JniArgumentValue (major);
			__args [1] = new JniArgumentValue (minor);
			__args [2] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// TransferLocalRef gives the returned local reference to the new wrapper, so no
			// separate DeleteLocalRef is needed for it.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (_completion);
		}
	}

	[Register ("updateConfigurationTime-qNPu7Do", "(JIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
	public sealed override unsafe global::Java.Lang.Object UpdateConfigurationTime (long time, uint major, uint minor, string identifier, global::Kotlin.Coroutines.IContinuation _completion)
	{
		const string __id = "updateConfigurationTime-qNPu7Do.(JIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
		// NewString creates a Java string as a local reference owned by this method; finally
		// deletes it after the call, whether or not Java throws.
		IntPtr native_identifier = JNIEnv.NewString (identifier);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			// time goes as a Java long (J); the other slots follow the descriptor order: major,
			// minor, identifier, continuation.
			__args [0] = new JniArgumentValue (time);
			__args [1] = new JniArgumentValue (major);
			__args [2] = new JniArgumentValue (minor);
			__args [3] = new JniArgumentValue (native_identifier);
			__args [4] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_identifier);
			GC.KeepAlive (_completion);
		}
	}

	[Register ("updateSilentMode-qNPu7Do", "(IIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
	public sealed override unsafe global::Java.Lang.Object UpdateSilentMode (int responseValue, uint major, uint minor, string identifier, global::Kotlin.Coroutines.IContinuation _completion)
	{
		const string __id = "updateSilentMode-qNPu7Do.(IIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
		IntPtr native_identifier = JNIEnv.NewString (identifier);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			// responseValue is a signed int, unlike major and minor; otherwise this mirrors
			// UpdateConfigurationTime, including deleting the identifier string in finally.
			__args [0] = new JniArgumentValue (responseValue);
			__args [1] = new JniArgumentValue (major);
			__args [2] = new JniArgumentValue (minor);
			__args [3] = new JniArgumentValue (native_identifier);
			__args [4] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_identifier);
			GC.KeepAlive (_completion);
		}
	}

	[Register ("updateUniversalSupport-qNPu7Do", "(ZIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
	public sealed override unsafe global::Java.Lang.Object UpdateUniversalSupport (bool enableUniversal, uint major, uint minor, string identifier, global::Kotlin.Coroutines.IContinuation _completion)
	{
		const string __id = "updateUniversalSupport-qNPu7Do.(ZIILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
		IntPtr native_identifier = JNIEnv.NewString (identifier);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			// The bool travels as a Java boolean (Z), first in the descriptor.
			__args [0] = new JniArgumentValue (enableUniversal);
			__args [1] = new JniArgumentValue (major);
			__args [2] = new JniArgumentValue (minor);
			__args [3] = new JniArgumentValue (native_identifier);
			__args [4] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Only identifier is a reference this method created; _completion is passed by its
			// existing handle and only kept alive.
			JNIEnv.DeleteLocalRef (native_identifier);
			GC.KeepAlive (_completion);
		}
	}

	/// <summary>
	/// Keyed to the Java class name in the Register attribute; every lookup above depends on the
	/// two matching.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/callback/CreatorSensorWrapper", typeof (CreatorSensorWrapper));
}
