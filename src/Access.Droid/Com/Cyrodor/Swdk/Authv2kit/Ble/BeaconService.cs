/*
 * Exposes the Java class com.cyrodor.swdk.authv2kit.ble.BeaconService to C# through JNI. The
 * static _members table resolves the Java class and its methods. Each wrapper method copies its
 * arguments into a stack-allocated JNI argument array and invokes the Java method by a
 * "name.signature" key. Every method returns void, so any outcome must arrive through the
 * AbsSwdkCallback object passed in. A wrapper must hold a Java handle, from either constructor,
 * before its methods are called.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Ble {
	/// <summary>
	/// DoNotGenerateAcw=true tells the build not to emit a Java wrapper class for this type,
	/// because it binds to the existing Java class named here.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/ble/BeaconService", DoNotGenerateAcw=true)]
	public sealed class BeaconService : global::Java.Lang.Object {
		/// <summary>
		/// Shared by every member below; it caches the Java class lookup and the method IDs, keyed
		/// by the "name.(signature)" strings passed to InstanceMethods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/ble/BeaconService", typeof (BeaconService));

		/// <summary>
		/// Raw JNI handle of the Java class; it returns the same value as ThresholdClass.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		/// <summary>
		/// Hands _members to the Java.Lang.Object base so that inherited JNI calls resolve against
		/// this Java class rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}
		/// <summary>
		/// With ThresholdType, tells the runtime which Java class and managed type this wrapper
		/// level corresponds to.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}
		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this wrapper takes over
		/// the incoming reference or leaves it with the caller.
		/// </summary>
		internal BeaconService (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='BeaconService']/constructor[@name='BeaconService' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BeaconService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle set during construction means the Java object already exists, so a second
			// instance is not created.
			if (Handle != IntPtr.Zero)
				return;
			// Creates the Java object through its no-argument constructor; passing GetType() lets
			// a managed subclass be matched to its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// The new handle is a local reference; TransferLocalRef makes the wrapper take
			// ownership of it, so it is not left dangling.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Must run after SetHandle, because it completes construction on the object the
			// wrapper now holds.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='BeaconService']/method[@name='initialize' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("initialize", "(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void Initialize (global::Android.Content.Context context, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument becomes IntPtr.Zero, so Java receives null and nothing fails on
				// the managed side. Otherwise the argument's JNI handle is read through a cast to
				// Java.Lang.Object.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// The key must match the Java name and descriptor exactly, or the method lookup
				// fails when the call runs. A nonvirtual call targets this class's own
				// implementation.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("initialize.(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				// Only the raw handles were copied into __args, so KeepAlive keeps both managed
				// wrappers reachable until the Java call returns. Without it, a collection during
				// the call could release them.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='BeaconService']/method[@name='isEnableAccuracyAuthorization' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("isEnableAccuracyAuthorization", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void IsEnableAccuracyAuthorization (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("isEnableAccuracyAuthorization.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='BeaconService']/method[@name='registerDelegate' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("registerDelegate", "(ZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void RegisterDelegate (bool isLeashing, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completionRanging)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Passed as a JNI boolean, matching the leading Z in the descriptor.
				__args [0] = new JniArgumentValue (isLeashing);
				__args [1] = new JniArgumentValue ((completionRanging == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completionRanging).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("registerDelegate.(ZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (completionRanging);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='BeaconService']/method[@name='startMonitoring' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("startMonitoring", "(ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StartMonitoring (bool isStartRanging, bool isAutoStartBaseOnLocation, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Arguments must follow the "ZZL…" descriptor order: the two booleans come first,
				// then the callback.
				__args [0] = new JniArgumentValue (isStartRanging);
				__args [1] = new JniArgumentValue (isAutoStartBaseOnLocation);
				__args [2] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("startMonitoring.(ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='BeaconService']/method[@name='stopAll' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("stopAll", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StopAll (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("stopAll.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='BeaconService']/method[@name='stopMonitoring' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("stopMonitoring", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StopMonitoring (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// This call has the same single-callback descriptor as stopAll, so only the method
				// name in the key selects which Java method runs.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("stopMonitoring.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (completion);
			}
		}

	}
}
