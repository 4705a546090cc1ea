/*
 * Lets Java call back into .NET to get a BleDesfireData for a credentialSystemId of type long.
 * Managed code subclasses DesfireDataGetter and implements Invoke. When Java calls invoke(long) on
 * such an object, the runtime calls the connector named in the Register attribute to obtain
 * n_Invoke_J, which finds the managed peer and calls the override. When Java hands .NET an
 * instance that has no managed subclass behind it, DesfireDataGetterInvoker wraps it and sends
 * Invoke back to Java. Both directions rely on the same Java class name and method signature.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Cyrodor.Swdk.Desfire.Internal.Model;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;

[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/wrapper/callback/DesfireDataGetter", DoNotGenerateAcw=true)]
public abstract class DesfireDataGetter : global::Java.Lang.Object
{
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/callback/DesfireDataGetter", typeof (DesfireDataGetter));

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
	/// Protected so that subclasses and the invoker can wrap an existing Java object, with transfer
	/// deciding ownership of the reference.
	/// </summary>
	protected DesfireDataGetter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.callback']/class[@name='DesfireDataGetter']/constructor[@name='DesfireDataGetter' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe DesfireDataGetter () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// A nonzero handle means the peer is already bound to its Java object, so no new one is
		// created.
		if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
			return;

		const string __id = "()V";
		var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	/// <summary>
	/// Cached marshaling delegate, built on first request and reused for every later invoke call
	/// from Java.
	/// </summary>
	static Delegate? cb_invoke_J;
	/// <summary>
	/// Named as the third Register argument on Invoke; the runtime finds it by that name to get the
	/// native entry point for invoke(long), so renaming either side breaks the callback.
	/// </summary>
	static Delegate GetInvoke_JHandler ()
	{
		if (cb_invoke_J == null)
			cb_invoke_J = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPJ_L (n_Invoke_J));
		return cb_invoke_J;
	}

	static IntPtr n_Invoke_J (IntPtr jnienv, IntPtr native__this, long credentialSystemId)
	{
		// The this reference belongs to the JNI call frame, so DoNotTransfer keeps the lookup from
		// taking it over or freeing it.
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.DesfireDataGetter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The override's result is turned into a new local reference, which Java receives as the
		// return value of invoke.
		return JNIEnv.ToLocalJniHandle (__this.Invoke (credentialSystemId));
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.callback']/class[@name='DesfireDataGetter']/method[@name='invoke' and count(parameter)=1 and parameter[1][@type='long']]"
	[global::Android.Runtime.Register("invoke", "(J)Lcom/cyrodor/swdk/desfire/internal/model/BleDesfireData;", "GetInvoke_JHandler")]
	public abstract global::Com.Cyrodor.Swdk.Desfire.Internal.Model.BleDesfireData? Invoke(long credentialSystemId);
}

/// <summary>
/// Registered under the same Java class name, so the runtime can wrap Java instances of
/// DesfireDataGetter that were not created from a managed subclass.
/// </summary>
[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/wrapper/callback/DesfireDataGetter", DoNotGenerateAcw=true)]
internal class DesfireDataGetterInvoker : DesfireDataGetter
{
	public DesfireDataGetterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
	{
	}

	/// <summary>
	/// Separate lookup typed to the invoker, so ManagedPeerType reports DesfireDataGetterInvoker
	/// instead of the abstract base.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/callback/DesfireDataGetter", typeof (DesfireDataGetterInvoker));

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

	[global::Android.Runtime.Register ("invoke", "(J)Lcom/cyrodor/swdk/desfire/internal/model/BleDesfireData;", "GetInvoke_JHandler")]
	public override unsafe global::Com.Cyrodor.Swdk.Desfire.Internal.Model.BleDesfireData? Invoke (long credentialSystemId)
	{
		const string __id = "invoke.(J)Lcom/cyrodor/swdk/desfire/internal/model/BleDesfireData;";
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (credentialSystemId);
		// InvokeAbstractObjectMethod dispatches virtually, so the Java object's own invoke runs;
		// TransferLocalRef lets GetObject take over the returned local reference instead of
		// leaving it open.
		var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
		return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Desfire.Internal.Model.BleDesfireData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}
}
