/*
 * Wraps a Java AccessHelperService so .NET code can call its two operations, accessHfHelper and
 * sendLFHelper, each taking entity objects and an AbsSwdkCallback. Entity and callback arguments
 * travel as their existing Java handles, with null mapped to a zero handle. Only the byte array in
 * SendLFHelper needs a new Java object. Neither method returns anything, so the only values that
 * can come back flow through the objects passed in: the callback, and the byte array that
 * SendLFHelper copies back. Peer creation and JNI lookups work through the shared _members
 * instance.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate;
using Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;

namespace Com.Cyrodor.Swdk.Authv2kit.Helper;

[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/helper/AccessHelperService", DoNotGenerateAcw=true)]
public sealed class AccessHelperService : global::Java.Lang.Object
{
	/// <summary>
	/// Lookup for the Java class; every call below resolves its method ID by name and signature
	/// string through it, so those strings must match the Java methods exactly.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/helper/AccessHelperService", typeof (AccessHelperService));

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
	/// The runtime uses this constructor to wrap an existing Java object; transfer decides whether
	/// the peer owns the reference it is given.
	/// </summary>
	internal AccessHelperService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.helper']/class[@name='AccessHelperService']/constructor[@name='AccessHelperService' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe AccessHelperService () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// Already bound to a Java object, so construction stops here instead of creating another
		// one.
		if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
			return;

		const string __id = "()V";
		// SetHandle must run between StartCreateInstance and FinishCreateInstance, because
		// construction is completed on the handle it attaches.
		var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.helper']/class[@name='AccessHelperService']/method[@name='accessHfHelper' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.converted.certificate.CertificateV2'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.entities.adapter.LfRequestContext'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.entities.AppletContextV2'] and parameter[4][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
	[global::Android.Runtime.Register ("accessHfHelper", "(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateV2;Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/AppletContextV2;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
	public unsafe void AccessHfHelper (CertificateV2? certificateV2, LfRequestContext? lfRequestContext, AppletContextV2? appletContext, AbsSwdkCallback? completion)
	{
		// No local references are created here, since every argument already has a handle, so the
		// finally block only keeps the four managed peers reachable.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// Each argument is null-checked before its Handle is read; a null peer becomes a zero
			// handle, which Java sees as null.
			__args [0] = new JniArgumentValue ((certificateV2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) certificateV2).Handle);
			__args [1] = new JniArgumentValue ((lfRequestContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lfRequestContext).Handle);
			__args [2] = new JniArgumentValue ((appletContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appletContext).Handle);
			__args [3] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
			// Nonvirtual call straight to the Java method; the class is sealed, so no managed
			// override can exist to be bypassed.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("accessHfHelper.(Lcom/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateV2;Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;Lcom/cyrodor/swdk/authv2kit/wrapper/entities/AppletContextV2;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
		} finally {
			global::System.GC.KeepAlive (certificateV2);
			global::System.GC.KeepAlive (lfRequestContext);
			global::System.GC.KeepAlive (appletContext);
			global::System.GC.KeepAlive (completion);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.helper']/class[@name='AccessHelperService']/method[@name='sendLFHelper' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.entities.adapter.LfRequestContext'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
	[global::Android.Runtime.Register ("sendLFHelper", "([BLcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
	public unsafe void SendLFHelper (byte[]? request, LfRequestContext? lfRequestContext, AbsSwdkCallback? completion)
	{
		// Copies request into a new Java byte[] of the same length; for an 8-byte request Java
		// gets its own 8-byte array rather than a view of the managed one.
		IntPtr native_request = JNIEnv.NewArray (request);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_request);
			__args [1] = new JniArgumentValue ((lfRequestContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lfRequestContext).Handle);
			__args [2] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("sendLFHelper.([BLcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
		} finally {
			// After the call the Java array is copied back into request, so writes Java made
			// become visible to the caller: if Java sets element 0 to 1, request[0] is 1 on
			// return. With a null request there is nothing to copy or free, so both steps are
			// skipped.
			if (request != null) {
				JNIEnv.CopyArray (native_request, request);
				JNIEnv.DeleteLocalRef (native_request);
			}
			// Keeps each managed argument alive until the Java call has finished with its handle.
			global::System.GC.KeepAlive (request);
			global::System.GC.KeepAlive (lfRequestContext);
			global::System.GC.KeepAlive (completion);
		}
	}
}
