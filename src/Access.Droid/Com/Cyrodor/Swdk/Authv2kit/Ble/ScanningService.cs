/*
 * Lets managed code drive a Java object of the same name. Its methods cover Bluetooth status,
 * scanning, starting and stopping services by uuid, and exchanging APDU byte arrays. Every public
 * method follows one pattern: turn the managed arguments into JNI values (peers by handle, strings
 * and byte arrays as new Java copies), call the Java method of the same name nonvirtually on this
 * instance, then in finally release the copies, copy byte arrays back and keep the managed
 * arguments alive. None of the methods returns a value, and each one passes an AbsSwdkCallback
 * completion on to Java. The only managed state is the static _members table, and nothing here
 * enforces an order of calls, such as Initialize coming first.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Ble {
	/// <summary>
	/// <para>Managing for observing all update,buffer scanned data from sensor
	/// Handle the gap after finished reading data from sensor </para>
	/// </summary>
	/// <java-name>
	/// com/cyrodor/swdk/authv2kit/ble/ScanningService
	/// </java-name>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/authv2kit/ble/ScanningService", DoNotGenerateAcw=true)]
	public sealed class ScanningService : global::Java.Lang.Object {

		/// <summary>
		/// The lookup table for the Java class's constructor and methods. Every call below resolves
		/// its method through it by name plus JNI signature, so a signature string that does not
		/// match the Java class fails at run time, not at build time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/ble/ScanningService", typeof (ScanningService));

		internal static new IntPtr class_ref {
			// Raw JNI class handle for the Java class, the same value ThresholdClass returns.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the static table, so all instances share one set of cached Java method
			// lookups.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
			// managed type this wrapper represents.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, without running a Java constructor. The runtime
		/// uses this when a Java-side ScanningService is handed to managed code.
		/// </summary>
		internal ScanningService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/constructor[@name='ScanningService' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScanningService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached to this peer, so a second
			// one is not created.
			if (Handle != IntPtr.Zero)
				return;

			// Begins creating the Java object through its no-argument constructor, signature
			// "()V".
			var __ret = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Takes ownership of the returned local reference. This must happen before
			// FinishCreateInstance, which works against this object's handle.
			SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction against the handle just set. The three steps only work in
			// this order.
			JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='beginLF' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.LfRequestContext'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.CreatorSensorWrapper'] and parameter[4][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("beginLF", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/CreatorSensorWrapper;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void BeginLF (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext lfContext, byte[] keyForCreator, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.CreatorSensorWrapper iCreatorSensor, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// Copies the managed bytes into a new Java byte[]. The Java method sees that copy, not
			// the managed array.
			IntPtr native_keyForCreator = JNIEnv.NewArray (keyForCreator);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Each peer argument is passed by handle. A null becomes IntPtr.Zero and reaches
				// Java as null.
				__args [0] = new JniArgumentValue (lfContext == null ? IntPtr.Zero : ((global::Java.Lang.Object) lfContext).Handle);
				__args [1] = new JniArgumentValue (native_keyForCreator);
				__args [2] = new JniArgumentValue (iCreatorSensor == null ? IntPtr.Zero : ((global::Java.Lang.Object) iCreatorSensor).Handle);
				__args [3] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// The call is nonvirtual and void. Any outcome is left to the Java side and the
				// completion object it receives.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("beginLF.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/CreatorSensorWrapper;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				// When the array is non-null, the Java copy is written back into keyForCreator, so
				// changes made on the Java side become visible to the caller. For example, if Java
				// overwrites byte 0, keyForCreator[0] differs after return. Because this runs in
				// finally, the write-back also happens when the Java call throws.
				if (keyForCreator != null) {
					JNIEnv.CopyArray (native_keyForCreator, keyForCreator);
					// Releases the local reference to the temporary Java array once its contents
					// have been copied back.
					JNIEnv.DeleteLocalRef (native_keyForCreator);
				}
				// Each managed argument stays reachable until after the Java call. Otherwise the
				// GC could finalize a peer and release its Java reference while Java is still
				// using the handle.
				GC.KeepAlive (lfContext);
				GC.KeepAlive (keyForCreator);
				GC.KeepAlive (iCreatorSensor);
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='getBleStatus' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("getBleStatus", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void GetBleStatus (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// The only argument is the completion handle. This wrapper returns nothing, so the
				// status is not available from the return value.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("getBleStatus.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='getScanningLfDelay' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("getScanningLfDelay", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void GetScanningLfDelay (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Same single-argument pattern as GetBleStatus. No delay value is returned here.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("getScanningLfDelay.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='getScanningStatus' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("getScanningStatus", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void GetScanningStatus (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Same single-argument pattern. The status does not come back as a return value.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("getScanningStatus.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='initExchangerService' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.LfRequestContext'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.CreatorSensorWrapper'] and parameter[4][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("initExchangerService", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/CreatorSensorWrapper;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void InitExchangerService (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext lfContext, byte[] keyForCreator, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.CreatorSensorWrapper iCreatorSensor, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// Marshals exactly as BeginLF does, with the same four parameters, the same byte-array
			// copy and the same copy-back; only the Java method invoked differs.
			IntPtr native_keyForCreator = JNIEnv.NewArray (keyForCreator);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (lfContext == null ? IntPtr.Zero : ((global::Java.Lang.Object) lfContext).Handle);
				__args [1] = new JniArgumentValue (native_keyForCreator);
				__args [2] = new JniArgumentValue (iCreatorSensor == null ? IntPtr.Zero : ((global::Java.Lang.Object) iCreatorSensor).Handle);
				__args [3] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Calls initExchangerService rather than beginLF. Both take the same JNI signature
				// apart from the name.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("initExchangerService.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/CreatorSensorWrapper;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				if (keyForCreator != null) {
					// As in BeginLF, Java-side changes to the byte array are copied into
					// keyForCreator before the local reference is freed.
					JNIEnv.CopyArray (native_keyForCreator, keyForCreator);
					JNIEnv.DeleteLocalRef (native_keyForCreator);
				}
				GC.KeepAlive (lfContext);
				GC.KeepAlive (keyForCreator);
				GC.KeepAlive (iCreatorSensor);
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='initialize' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("initialize", "(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void Initialize (global::Android.Content.Context context, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The Android Context is passed by handle like any other peer, and a null context
				// reaches Java as null.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("initialize.(Landroid/content/Context;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (context);
				// Both the context and the completion object stay reachable until the Java
				// initialize call has returned.
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='onBluetoothStateChanged' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("onBluetoothStateChanged", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void OnBluetoothStateChanged (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Passes only the completion handle. Despite the method name, no Bluetooth state
				// value is passed from this side.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("onBluetoothStateChanged.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='performScanning' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("performScanning", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void PerformScanning (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Forwards the completion handle to performScanning and returns as soon as the
				// Java method returns.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("performScanning.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='readCommandApdu' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("readCommandApdu", "(Ljava/lang/String;JLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void ReadCommandApdu (string uuid, long timeoutMs, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// Creates a Java string copy of uuid, and that copy is what the Java method receives.
			IntPtr native_uuid = JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_uuid);
				// timeoutMs is passed unchanged as a Java long with no unit conversion, so 5000
				// arrives as 5000.
				__args [1] = new JniArgumentValue (timeoutMs);
				__args [2] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("readCommandApdu.(Ljava/lang/String;JLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				// Frees the local reference to the Java string in finally, so it is released even
				// if the Java call throws.
				JNIEnv.DeleteLocalRef (native_uuid);
				// Only completion needs keeping alive, since the uuid was copied into a new Java
				// string and has no peer to protect.
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='registerBleConnectionChangedEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("registerBleConnectionChangedEvent", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void RegisterBleConnectionChangedEvent (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// Same string handling as ReadCommandApdu: a fresh Java string created before the call
			// and deleted in finally.
			IntPtr native_uuid = JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Registers with the Java object using the uuid and completion handle. No
				// subscription token comes back to managed code.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("registerBleConnectionChangedEvent.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_uuid);
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='registerScanningResultEvent' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("registerScanningResultEvent", "(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void RegisterScanningResultEvent (global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Passes only the completion handle to registerScanningResultEvent.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("registerScanningResultEvent.(Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='sendInitPackage' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.adapter.LfRequestContext'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("sendInitPackage", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void SendInitPackage (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext lfContext, bool autoConnect, bool usbHandleTapOutInCentralMode, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (lfContext == null ? IntPtr.Zero : ((global::Java.Lang.Object) lfContext).Handle);
				// Both flags are passed as JNI booleans in parameter order. Because they share a
				// type, swapping autoConnect and usbHandleTapOutInCentralMode at a call site
				// compiles but changes the meaning.
				__args [1] = new JniArgumentValue (autoConnect);
				__args [2] = new JniArgumentValue (usbHandleTapOutInCentralMode);
				__args [3] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("sendInitPackage.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/LfRequestContext;ZZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				// Only the two peer arguments are kept alive, because the booleans are copied by
				// value.
				GC.KeepAlive (lfContext);
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='sendResponseApdu' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("sendResponseApdu", "(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void SendResponseApdu (string uuid, byte[] responseApdu, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// The uuid and the response bytes are each copied into a new Java object before the
			// call.
			IntPtr native_uuid = JNIEnv.NewString (uuid);
			IntPtr native_responseApdu = JNIEnv.NewArray (responseApdu);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_uuid);
				// The Java method receives the Java copy of responseApdu, not the managed array.
				__args [1] = new JniArgumentValue (native_responseApdu);
				__args [2] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("sendResponseApdu.(Ljava/lang/String;[BLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_uuid);
				if (responseApdu != null) {
					// After the call, the Java array's contents are written back into
					// responseApdu, and its local reference is freed. Both steps are skipped when
					// responseApdu is null.
					JNIEnv.CopyArray (native_responseApdu, responseApdu);
					JNIEnv.DeleteLocalRef (native_responseApdu);
				}
				// The uuid is not kept alive because it was copied into a Java string. The byte
				// array and completion object are kept alive until this point.
				GC.KeepAlive (responseApdu);
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='startService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("startService", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StartService (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// Creates a Java string for uuid before the call and deletes it in finally, as the
			// other uuid methods do.
			IntPtr native_uuid = JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Starts the Java-side service named by this uuid. Nothing is returned, and only
				// the completion handle travels with it.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("startService.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_uuid);
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='stopScanning' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("stopScanning", "(ZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StopScanning (bool isClearSensors, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// isClearSensors is passed by value as a JNI boolean; only the Java side decides
				// what true changes.
				__args [0] = new JniArgumentValue (isClearSensors);
				__args [1] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("stopScanning.(ZLcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.ble']/class[@name='ScanningService']/method[@name='stopService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.authv2kit.wrapper.callback.AbsSwdkCallback']]"
		[Register ("stopService", "(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", "")]
		public unsafe void StopService (string uuid, global::Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback.AbsSwdkCallback completion)
		{
			// Same uuid handling as StartService, releasing the Java string in finally after
			// stopService returns or throws.
			IntPtr native_uuid = JNIEnv.NewString (uuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_uuid);
				__args [1] = new JniArgumentValue (completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
				// Calls the Java stopService with the same JNI signature shape as startService.
				// Only the method name differs.
				JniPeerMembers.InstanceMethods.InvokeNonvirtualVoidMethod ("stopService.(Ljava/lang/String;Lcom/cyrodor/swdk/authv2kit/wrapper/callback/AbsSwdkCallback;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_uuid);
				GC.KeepAlive (completion);
			}
		}
	}
}
