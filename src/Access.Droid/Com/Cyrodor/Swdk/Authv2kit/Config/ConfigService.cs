/*
 * Exposes a Java ConfigService object to .NET: each public member forwards to the matching Java
 * method through JNI, using the class and method lookups cached in _members. A peer comes from one
 * of two places. The public constructor builds a new Java object, and the runtime uses the handle
 * constructor to wrap one that Java already has. String arguments become local Java references
 * that are released in finally blocks. Callback objects are passed by their existing handles, and
 * each managed argument is kept reachable until the Java call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;

namespace Com.Cyrodor.Swdk.Authv2kit.Config;

[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/config/ConfigService", DoNotGenerateAcw=true)]
public sealed class ConfigService : global::Java.Lang.Object
{
	/// <summary>
	/// Resolves the Java class and its method IDs by the names and signature strings used below, so
	/// those strings must match the Java declarations exactly.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/config/ConfigService", typeof (ConfigService));

	/// <summary>
	/// Raw JNI handle of the Java class, read from the shared _members lookup.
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
	/// The runtime uses this constructor to wrap a Java object that already exists; transfer states
	/// whether the peer takes over the given reference.
	/// </summary>
	internal ConfigService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.config']/class[@name='ConfigService']/constructor[@name='ConfigService' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe ConfigService () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// A nonzero handle means this peer is already bound to a Java object, so no second Java
		// instance is created.
		if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
			return;

		const string __id = "()V";
		// StartCreateInstance yields the Java instance, SetHandle binds it to this peer and takes
		// over the local reference, and FinishCreateInstance completes construction on that bound
		// handle, so the three steps must stay in this order.
		var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.config']/class[@name='ConfigService']/method[@name='getVersion' and count(parameter)=0]"
	public unsafe string Version {
		[global::Android.Runtime.Register ("getVersion", "()Ljava/lang/String;", "")]
		get {
			// Calls getVersion without virtual dispatch and converts the returned Java string;
			// TransferLocalRef makes the conversion release the local reference, so repeated reads
			// leave no references behind.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getVersion.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.config']/class[@name='ConfigService']/method[@name='enableDebugLog' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
	[global::Android.Runtime.Register ("enableDebugLog", "(ZLjava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
	public unsafe void EnableDebugLog (bool enabled, string? logLevelName, AbsSwdkCallback? completion)
	{
		// The Java copy of logLevelName is a local reference owned by this method; the finally
		// block frees it even when the Java call throws.
		IntPtr native_logLevelName = JNIEnv.NewString (logLevelName);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (enabled);
			__args [1] = new JniArgumentValue (native_logLevelName);
			// A null callback becomes a zero handle, which Java receives as null; otherwise the
			// callback's existing handle is passed without creating a new reference.
			__args [2] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("enableDebugLog.(ZLjava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_logLevelName);
			// KeepAlive stops the garbage collector from reclaiming the callback peer while Java
			// may still be using its handle during the call.
			global::System.GC.KeepAlive (completion);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.config']/class[@name='ConfigService']/method[@name='initLogger' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback'] and parameter[5][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
	[global::Android.Runtime.Register ("initLogger", "(ZZLjava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
	public unsafe void InitLogger (bool forceSet, bool enableDebug, string? logLevelName, AbsSwdkCallback? onLogger, AbsSwdkCallback? completion)
	{
		IntPtr native_logLevelName = JNIEnv.NewString (logLevelName);
		try {
			// Slots follow the Java signature order exactly: forceSet, enableDebug, the string,
			// then onLogger and completion; swapping the two booleans would compile and silently
			// change behavior.
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (forceSet);
			__args [1] = new JniArgumentValue (enableDebug);
			__args [2] = new JniArgumentValue (native_logLevelName);
			__args [3] = new JniArgumentValue ((onLogger == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onLogger).Handle);
			__args [4] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("initLogger.(ZZLjava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_logLevelName);
			global::System.GC.KeepAlive (onLogger);
			global::System.GC.KeepAlive (completion);
		}
	}
}
