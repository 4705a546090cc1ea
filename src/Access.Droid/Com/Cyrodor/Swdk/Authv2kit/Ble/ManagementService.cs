/*
 * Wraps a Java BLE management class so C# can call it through JNI. Each public method packs its
 * arguments into a stack-allocated JNI argument array and calls the Java method with the same name
 * and signature on the wrapped Java object. Every call returns void, so results reach the caller
 * only through the AbsSwdkCallback completion object passed in. All members share the static
 * _members table, which holds the Java class reference and resolves each method from a
 * "name.descriptor" key. Strings and byte arrays are created as Java local references for each
 * call and released in finally blocks, and GC.KeepAlive keeps managed arguments reachable until
 * the Java call returns.
 */
using System;

namespace Com.Cyrodor.Swdk.Authv2kit.Ble {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/ble/ManagementService", DoNotGenerateAcw = true)]
	public sealed class ManagementService : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java class object, read from the shared _members table. It is the same
		/// value that ThresholdClass returns.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>The class to be used as the Java peer for managed instances.</summary>
		/// <remarks>Overriders of ManagedPeerType must also ensure that ThresholdType is properly overridden.</remarks>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object machinery this class's own member table, so lookups
			// use this Java class and not a base class.
			get { return _members; }
		}

		// This MUST be an override rather than a shadow so that BoundsArray.QueryPeer()
		// uses the right type.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Java class used as the threshold during method dispatch, taken from the same
			// _members table as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		// This MUST be an override rather than a shadow so that BoundsArray.QueryPeer()
		// uses the right type.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type registered in _members, which is ManagementService itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds this wrapper to an existing Java object instead of creating one. The transfer
		/// value decides whether the wrapper takes over the passed reference or leaves it with the
		/// caller.
		/// </summary>
		internal ManagementService (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/constructor[@name='ManagementService' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ManagementService () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object was already bound during base construction.
			// Creating another one here would leave a second Java object with no wrapper.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference o;
			// Allocates the Java object for the no-argument constructor, whose descriptor is
			// "()V", and returns a local reference to it.
			o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle must be set before FinishCreateInstance so that the constructor runs on
			// this wrapper's object. TransferLocalRef lets the wrapper take over the local
			// reference and release it.
			SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object allocated above, which completes the pairing
			// of the wrapper with its Java object.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingGetLfDelay' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingGetLfDelay", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingGetLfDelay (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// A single Java call. Its outcome arrives later through completion rather than as a
			// return value.
			try {
				// One JniArgumentValue per Java parameter. Because the array is stackalloc'd,
				// nothing has to be freed afterward.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null callback becomes a null Java reference (IntPtr.Zero). Otherwise the
				// callback's existing Java handle is passed.
				__args [0] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// The key is the Java method name plus its JNI descriptor, and it must match the
				// Java method exactly. Nonvirtual invocation calls this Java class's own
				// implementation.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingGetLfDelay.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				// Keeps the callback wrapper reachable until the Java call returns, so its handle
				// cannot be collected while Java is still using it.
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingInitExchangerService' and count(parameter)=3 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.ManagementContext'] and parameter[2][@type='int'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingInitExchangerService", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/ManagementContext;ILcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingInitExchangerService (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.ManagementContext manageContext, int retry, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Overload that takes a context object and a retry count instead of a string id.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// manageContext is declared non-nullable but is still null-checked, so a null
				// context is passed to Java as a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((manageContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) manageContext).Handle);
				// retry is passed as a Java int, which is the "I" in the descriptor.
				__args [1] = new global::Java.Interop.JniArgumentValue (retry);
				__args [2] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingInitExchangerService.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/ManagementContext;ILcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				// Both object arguments are kept alive for the call. retry is a plain value and
				// needs nothing.
				global::System.GC.KeepAlive (manageContext);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingInitExchangerService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingInitExchangerService", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingInitExchangerService (string? uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// NewString creates a Java string as a local reference, which the finally block
			// deletes. The try starts after it, so if NewString fails there is nothing to delete.
			IntPtr native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_uuid);
				__args [1] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingInitExchangerService.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingReadCommandApdu' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingReadCommandApdu", "(Ljava/lang/String;JLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingReadCommandApdu (string? uuid, long timeoutMs, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// The uuid is handled the same way as in the other string overloads: it is created
			// here and deleted in finally.
			IntPtr native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_uuid);
				// timeoutMs is passed as a Java long, which is the "J" in the descriptor.
				__args [1] = new global::Java.Interop.JniArgumentValue (timeoutMs);
				__args [2] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingReadCommandApdu.(Ljava/lang/String;JLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingSendInitPackage' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.ManagementContext'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingSendInitPackage", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/ManagementContext;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingSendInitPackage (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.ManagementContext manageContext, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Context-based form of the init-package call. Only object handles are passed, so no
			// local references need deleting afterward.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((manageContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) manageContext).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingSendInitPackage.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/ManagementContext;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (manageContext);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingSendInitPackage' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingSendInitPackage", "(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingSendInitPackage (string? uuid, byte[]? initPackage, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Both native values are created before the try. If NewArray fails, the uuid local
			// reference created here is not released by the finally block.
			IntPtr native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			// NewArray copies the managed bytes into a new Java byte[] held as a local reference.
			IntPtr native_initPackage = global::Android.Runtime.JNIEnv.NewArray (initPackage);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_uuid);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_initPackage);
				__args [2] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingSendInitPackage.(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				// After the call, the Java array is copied back into initPackage, so any bytes the
				// Java method changed become visible to the caller. For example, a 16-byte array
				// comes back holding Java's 16 values. This is skipped for null, since there is no
				// managed array to fill.
				if (initPackage != null) {
					if (native_initPackage != IntPtr.Zero)
						global::Android.Runtime.JNIEnv.CopyArray (native_initPackage, initPackage);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_initPackage);
				}
				// The managed array itself is kept reachable until after the copy-back has
				// finished.
				global::System.GC.KeepAlive (initPackage);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingSendResponseApdu' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingSendResponseApdu", "(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingSendResponseApdu (string? uuid, byte[]? responseApdu, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Same marshalling as FramingSendInitPackage: the uuid becomes a Java string and the
			// response bytes a Java byte[], both as local references.
			IntPtr native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);
			IntPtr native_responseApdu = global::Android.Runtime.JNIEnv.NewArray (responseApdu);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_uuid);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_responseApdu);
				__args [2] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingSendResponseApdu.(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				// The Java array is copied back into responseApdu before it is deleted, so the
				// caller's array reflects any change made on the Java side.
				if (responseApdu != null) {
					if (native_responseApdu != IntPtr.Zero)
						global::Android.Runtime.JNIEnv.CopyArray (native_responseApdu, responseApdu);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_responseApdu);
				}
				// Keeps the managed array and the callback alive through the copy-back and the
				// call.
				global::System.GC.KeepAlive (responseApdu);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingStartService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingStartService", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingStartService (string? uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Creates the uuid string for the start call. It is deleted in finally whether or not
			// the call throws.
			IntPtr native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_uuid);
				__args [1] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingStartService.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ManagementService']/method[@name='framingStopService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[global::Android.Runtime.Register ("framingStopService", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void FramingStopService (string? uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback? completion)
		{
			// Creates the uuid string for the stop call. It is released in finally just as in
			// FramingStartService.
			IntPtr native_uuid = global::Android.Runtime.JNIEnv.NewString (uuid);			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_uuid);
				__args [1] = new global::Java.Interop.JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("framingStopService.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uuid);
				global::System.GC.KeepAlive (completion);
			}
		}

		/// <summary>
		/// Shared by every instance and member of this class. It is built from the JNI class name
		/// and the managed type, and every "name.descriptor" key above is resolved against that
		/// Java class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/cyrodor/swdk/authv2kit/ble/ManagementService", typeof (ManagementService));
	}
}
