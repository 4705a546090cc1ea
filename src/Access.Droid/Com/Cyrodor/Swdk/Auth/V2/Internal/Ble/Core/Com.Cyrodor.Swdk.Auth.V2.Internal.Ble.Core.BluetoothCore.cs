/*
 * Wraps a Java object that scans, connects, advertises and reads, writes or subscribes to
 * characteristics, so C# code can drive it through JNI. Each member looks up the matching Java
 * method in the shared _members table by a "name.signature" key. It then turns managed arguments
 * into JNI values, calls the Java implementation non-virtually and wraps any returned reference as
 * a managed peer. The public constructor must create the Java instance first, and every later call
 * acts on that one instance. Strings and byte arrays are copied into JNI local references, which
 * each call frees before it returns. Methods that take a Kotlin Continuation return their Object
 * under the coroutine calling convention, not as a plain value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/core/BluetoothCore", DoNotGenerateAcw=true)]
	public sealed class BluetoothCore : global::Com.Cyrodor.Swdk.Auth.V2.Base.AuthV2Base {
		/// <summary>
		/// Single lookup table for the Java class and its method and constructor IDs, keyed by JNI
		/// signature strings; every member of this class resolves its Java target through it, so a
		/// signature string that does not match the Java class makes that call fail at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/core/BluetoothCore", typeof (BluetoothCore));

		/// <summary>
		/// Hides the base class_ref so code asking this type for its class gets the JNI class
		/// handle for this Java class, not the base class's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base class this type's lookup table, so members inherited from the base
			// resolve against this Java class.
			get {
				return _members;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the runtime the JNI class handle that this binding is tied to, taken from the
			// same lookup table as class_ref.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type paired with the Java class in _members, reported to the runtime
			// together with ThresholdClass.
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one; the runtime uses it when a JNI
		/// call returns an instance of this class, and transfer says whether the wrapper takes over
		/// the passed reference.
		/// </summary>
		internal BluetoothCore (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/constructor[@name='BluetoothCore' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BlueFalconAdapter']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BlueFalconAdapter;)V", "")]
		public unsafe BluetoothCore (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BlueFalconAdapter? blueFalconAdapter) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the Java object already exists and this managed peer is
			// being attached to it, so creating a second Java instance must be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			try {

				// The argument block lives on the stack only for this constructor call, so no heap
				// allocation is made for the single constructor argument.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null adapter becomes IntPtr.Zero, which reaches the Java constructor as a Java
				// null; the same null-to-zero mapping is used for every reference argument in this
				// class.
				__args [0] = new global::Java.Interop.JniArgumentValue ((blueFalconAdapter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) blueFalconAdapter).Handle);
				// Allocates the Java object without running its constructor yet; passing GetType
				// lets the runtime pick the class for the exact managed type being built.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BlueFalconAdapter;)V", this.GetType (), __args);
				// The handle is stored before the Java constructor runs, so any call from that
				// constructor back into managed code can already find this peer; TransferLocalRef
				// makes the peer own the local reference returned by the allocation.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same signature and arguments on the object
				// allocated above.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BlueFalconAdapter;)V", this, __args);
			} finally {
				// Keeps the managed adapter wrapper reachable until the Java constructor has used
				// its handle; if it were collected earlier, its Java reference could be released
				// while the call is still using it.
				global::System.GC.KeepAlive (blueFalconAdapter);
			}
		}

		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BlueFalconAdapter BlueFalconAdapter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='getBlueFalconAdapter' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBlueFalconAdapter", "()Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BlueFalconAdapter;", "")]
			get {
				// The key joins the Java method name and its JNI signature with a dot, which is
				// how _members finds and caches the method ID.
				const string __id = "getBlueFalconAdapter.()Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BlueFalconAdapter;";
				// Calls the Java getter directly on this class's implementation, with no
				// arguments, so no argument block is built.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned local reference in a managed peer and takes ownership of it,
				// so it is released through the wrapper instead of leaking in the JNI local
				// reference table.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BlueFalconAdapter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool IsBluetoothOn {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='isBluetoothOn' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isBluetoothOn", "()Z", "")]
			get {
				const string __id = "isBluetoothOn.()Z";
				// A JNI boolean comes back as a plain bool, so no wrapping or reference cleanup is
				// needed.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		public unsafe bool IsSupportLeashing {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='isSupportLeashing' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isSupportLeashing", "()Z", "")]
			get {
				const string __id = "isSupportLeashing.()Z";
				// Reads the value again from Java on every access; nothing is cached on the
				// managed side.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		public unsafe long LfDelayInMiliSecs {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='getLfDelayInMiliSecs' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLfDelayInMiliSecs", "()J", "")]
			get {
				const string __id = "getLfDelayInMiliSecs.()J";
				// The Java long ("J") maps straight onto the C# long, and the value is returned
				// exactly as Java reports it.
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='connect' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothPeripheral']]"
		[global::Android.Runtime.Register ("connect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "")]
		public unsafe void Connect (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			const string __id = "connect.(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V";
			// The try/finally exists only to keep the peripheral wrapper alive until the Java call
			// has finished with its handle.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null peripheral reaches Java as null; what Java does with it is decided by the
				// Java side.
				__args [0] = new JniArgumentValue ((bluetoothPeripheral == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
				// Any Java exception thrown by connect surfaces from this call, and the finally
				// block still runs.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (bluetoothPeripheral);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='disconnect' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothPeripheral']]"
		[global::Android.Runtime.Register ("disconnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V", "")]
		public unsafe void Disconnect (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			// Same call shape as Connect, but it targets the Java disconnect method through its
			// own key.
			const string __id = "disconnect.(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((bluetoothPeripheral == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
				// The Java call receives only the handle, so the wrapper below must stay alive
				// until it returns.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (bluetoothPeripheral);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='notifyCharacteristic' and count(parameter)=3 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothPeripheral'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothCharacteristic'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("notifyCharacteristic", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;Z)V", "")]
		public unsafe void NotifyCharacteristic (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? bluetoothCharacteristic, bool notify)
		{
			// The key ends in "Z)V": a boolean flag last and no return value, matching the three
			// arguments built below.
			const string __id = "notifyCharacteristic.(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((bluetoothPeripheral == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
				__args [1] = new JniArgumentValue ((bluetoothCharacteristic == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothCharacteristic).Handle);
				// The bool is passed by value as a JNI boolean, so unlike the two reference
				// arguments it needs no KeepAlive.
				__args [2] = new JniArgumentValue (notify);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both reference arguments are kept alive in the finally block, covering the case
				// where the Java call throws.
				global::System.GC.KeepAlive (bluetoothPeripheral);
				global::System.GC.KeepAlive (bluetoothCharacteristic);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='performScan' and count(parameter)=0]"
		[global::Android.Runtime.Register ("performScan", "()V", "")]
		public unsafe void PerformScan ()
		{
			const string __id = "performScan.()V";
			// With no arguments, null is passed in place of an argument block.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='readCharacteristic' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothPeripheral'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothCharacteristic']]"
		[global::Android.Runtime.Register ("readCharacteristic", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;)V", "")]
		public unsafe void ReadCharacteristic (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? bluetoothCharacteristic)
		{
			const string __id = "readCharacteristic.(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((bluetoothPeripheral == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
				__args [1] = new JniArgumentValue ((bluetoothCharacteristic == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothCharacteristic).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (bluetoothPeripheral);
				global::System.GC.KeepAlive (bluetoothCharacteristic);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='setBleMaxConnection' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setBleMaxConnection", "(I)V", "")]
		public unsafe void SetBleMaxConnection (int maxConnection)
		{
			// Single primitive argument, so there is no try/finally: nothing needs releasing and
			// no managed wrapper needs keeping alive.
			const string __id = "setBleMaxConnection.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// maxConnection is passed unchanged; any range check belongs to the Java side.
			__args [0] = new JniArgumentValue (maxConnection);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='setBluetoothStateListener' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.core.IBluetoothState']]"
		[global::Android.Runtime.Register ("setBluetoothStateListener", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/core/IBluetoothState;)V", "")]
		public unsafe void SetBluetoothStateListener (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core.IBluetoothState? listener)
		{
			// Passes the listener object into Java, which then holds its own reference; KeepAlive
			// below covers only the duration of this call.
			const string __id = "setBluetoothStateListener.(Lcom/cyrodor/swdk/auth/v2/internal/ble/core/IBluetoothState;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A managed class implementing the listener interface is passed through its Java
				// peer handle, so Java calls back into it through that peer.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='setDeviceConnectDelegate' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.adapter.IDeviceConnectDelegate']]"
		[global::Android.Runtime.Register ("setDeviceConnectDelegate", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceConnectDelegate;)V", "")]
		public unsafe void SetDeviceConnectDelegate (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate? deviceConnectDelegate)
		{
			// Hands a connect delegate object to the Java instance through a single reference
			// argument.
			const string __id = "setDeviceConnectDelegate.(Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceConnectDelegate;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passing null sends a Java null; what that does to any delegate set earlier
				// depends on the Java side.
				__args [0] = new JniArgumentValue ((deviceConnectDelegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) deviceConnectDelegate).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (deviceConnectDelegate);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='setDevicesDelegate' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.adapter.IDevicesDelegate']]"
		[global::Android.Runtime.Register ("setDevicesDelegate", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IDevicesDelegate;)V", "")]
		public unsafe void SetDevicesDelegate (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDevicesDelegate? devicesDelegate)
		{
			// Same shape as SetDeviceConnectDelegate, but it targets the devices delegate setter
			// on the Java side.
			const string __id = "setDevicesDelegate.(Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IDevicesDelegate;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The delegate is passed by handle only, so the managed wrapper must stay
				// reachable until the call returns.
				__args [0] = new JniArgumentValue ((devicesDelegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) devicesDelegate).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (devicesDelegate);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='startAdvertising' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.BleConfig'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("startAdvertising", "(Lcom/cyrodor/swdk/auth/v2/entities/BleConfig;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? StartAdvertising (global::Com.Cyrodor.Swdk.Auth.V2.Entities.BleConfig? config, global::Kotlin.Coroutines.IContinuation? p1)
		{
			// A Kotlin suspending function as seen from Java: the Continuation is the extra last
			// parameter, and the Object return type carries either the result or the suspension
			// marker.
			const string __id = "startAdvertising.(Lcom/cyrodor/swdk/auth/v2/entities/BleConfig;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				// p1 must be a Java Continuation peer; if the Java function suspends, its later
				// result is delivered by resuming this continuation, not through the return value
				// here.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Returns whatever Object Java gave back, wrapped as a plain Java.Lang.Object;
				// callers must tell the coroutine suspension marker apart from a finished result
				// themselves.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (config);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='stopAdvertising' and count(parameter)=1 and parameter[1][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("stopAdvertising", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? StopAdvertising (global::Kotlin.Coroutines.IContinuation? p0)
		{
			// Takes only the Continuation, so the whole call is a single argument plus the
			// coroutine result convention described for StartAdvertising.
			const string __id = "stopAdvertising.(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The returned object may be the suspension marker rather than a completion value;
				// the continuation receives the real outcome in that case.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='stopScan' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopScan", "()V", "")]
		public unsafe void StopScan ()
		{
			const string __id = "stopScan.()V";
			// No arguments, so a null argument block is passed, as in PerformScan.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='subscribeDeviceCharacteristic' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.internal.ble.adapter.IDeviceCharacteristicDelegate']]"
		[global::Android.Runtime.Register ("subscribeDeviceCharacteristic", "(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceCharacteristicDelegate;)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? SubscribeDeviceCharacteristic (string? bleGuid, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceCharacteristicDelegate? deviceCharacteristicDelegate)
		{
			// Returns a boxed Java Boolean, so the result has three states: true, false and null.
			const string __id = "subscribeDeviceCharacteristic.(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceCharacteristicDelegate;)Ljava/lang/Boolean;";
			// Copies the managed string into a new Java string held as a JNI local reference,
			// which must be deleted once the call is done.
			IntPtr native_bleGuid = JNIEnv.NewString (bleGuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_bleGuid);
				// The delegate goes over as its Java peer handle, next to the string identifier at
				// index 0.
				__args [1] = new JniArgumentValue ((deviceCharacteristicDelegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) deviceCharacteristicDelegate).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The Java Boolean is wrapped with ownership of its local reference; if Java
				// returns null, callers get null, not false.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the string reference in finally frees it even when the Java call
				// throws; local references are limited per JNI frame, so repeated calls without
				// this would exhaust them.
				JNIEnv.DeleteLocalRef (native_bleGuid);
				global::System.GC.KeepAlive (deviceCharacteristicDelegate);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='subscribeDeviceConnectDelegate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.internal.ble.adapter.IDeviceConnectDelegate']]"
		[global::Android.Runtime.Register ("subscribeDeviceConnectDelegate", "(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceConnectDelegate;)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? SubscribeDeviceConnectDelegate (string? bleGuid, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate? deviceConnectDelegate)
		{
			// Same pattern as SubscribeDeviceCharacteristic, but it passes a connect delegate for
			// the given identifier.
			const string __id = "subscribeDeviceConnectDelegate.(Ljava/lang/String;Lcom/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceConnectDelegate;)Ljava/lang/Boolean;";
			// The identifier is turned into a Java string local reference, which is released in
			// the finally block.
			IntPtr native_bleGuid = JNIEnv.NewString (bleGuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_bleGuid);
				__args [1] = new JniArgumentValue ((deviceConnectDelegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) deviceConnectDelegate).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Returns the Java Boolean as is; a null result is passed to the caller unchanged.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_bleGuid);
				global::System.GC.KeepAlive (deviceConnectDelegate);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='unSubscribeConnectDelegate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("unSubscribeConnectDelegate", "(Ljava/lang/String;)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? UnSubscribeConnectDelegate (string? bleGuid)
		{
			// Takes only the identifier string, so the single argument is the Java string created
			// below.
			const string __id = "unSubscribeConnectDelegate.(Ljava/lang/String;)Ljava/lang/Boolean;";
			// Local reference for the identifier, deleted in finally after the call.
			IntPtr native_bleGuid = JNIEnv.NewString (bleGuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_bleGuid);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The boxed Boolean result is wrapped the same way as in the subscribe methods, so
				// null stays possible here too.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_bleGuid);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='unSubscribeDeviceCharacteristic' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("unSubscribeDeviceCharacteristic", "(Ljava/lang/String;)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? UnSubscribeDeviceCharacteristic (string? bleGuid)
		{
			// Counterpart by name to SubscribeDeviceCharacteristic, and it uses the same
			// string-in, Boolean-out shape.
			const string __id = "unSubscribeDeviceCharacteristic.(Ljava/lang/String;)Ljava/lang/Boolean;";
			// As in the other identifier-based calls, this creates a Java string that must be
			// freed in the finally block.
			IntPtr native_bleGuid = JNIEnv.NewString (bleGuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_bleGuid);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_bleGuid);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='unSubscribeDevicePeripheral' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("unSubscribeDevicePeripheral", "(Ljava/lang/String;)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? UnSubscribeDevicePeripheral (string? bleGuid)
		{
			// Same shape as the other unsubscribe calls, but it targets the Java
			// unSubscribeDevicePeripheral method.
			const string __id = "unSubscribeDevicePeripheral.(Ljava/lang/String;)Ljava/lang/Boolean;";
			// Local reference for the identifier string, deleted in finally after the call.
			IntPtr native_bleGuid = JNIEnv.NewString (bleGuid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_bleGuid);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_bleGuid);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='writeByte' and count(parameter)=5 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothPeripheral'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothCharacteristic'] and parameter[3][@type='byte[]'] and parameter[4][@type='java.lang.Integer'] and parameter[5][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("writeByte", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;[BLjava/lang/Integer;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? WriteByte (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? bluetoothCharacteristic, byte[]? value, global::Java.Lang.Integer? writeType, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// A suspending Java function with five parameters; the byte array and boxed Integer
			// come before the trailing Continuation.
			const string __id = "writeByte.(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;[BLjava/lang/Integer;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			// Copies the managed bytes into a new Java byte[] local reference; Java works on this
			// copy, not on the managed array.
			IntPtr native_value = JNIEnv.NewArray (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((bluetoothPeripheral == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
				__args [1] = new JniArgumentValue ((bluetoothCharacteristic == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothCharacteristic).Handle);
				__args [2] = new JniArgumentValue (native_value);
				// writeType is a boxed Integer, so null passes a Java null rather than a number.
				__args [3] = new JniArgumentValue ((writeType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) writeType).Handle);
				__args [4] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// As with the other suspending calls, the returned Object may be the suspension
				// marker instead of a result.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only a non-null managed array has a Java copy to sync and free.
				if (value != null) {
				    // Copies the Java array's contents back into the managed array, so any change
				    // Java made to the bytes during the call is visible to the caller; then the
				    // local reference is deleted.
				    JNIEnv.CopyArray (native_value, value);
				    JNIEnv.DeleteLocalRef (native_value);
				}
				global::System.GC.KeepAlive (bluetoothPeripheral);
				global::System.GC.KeepAlive (bluetoothCharacteristic);
				// Keeps the managed byte array reachable until the copy-back above has finished.
				global::System.GC.KeepAlive (value);
				global::System.GC.KeepAlive (writeType);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='writeCharacteristic' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothPeripheral'] and parameter[2][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothCharacteristic'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Integer']]"
		[global::Android.Runtime.Register ("writeCharacteristic", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;Ljava/lang/String;Ljava/lang/Integer;)V", "")]
		public unsafe void WriteCharacteristic (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? bluetoothCharacteristic, string? value, global::Java.Lang.Integer? writeType)
		{
			// Unlike WriteByte, the value goes over as a Java string and the Java method returns
			// nothing, so there is no coroutine result to interpret.
			const string __id = "writeCharacteristic.(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;Ljava/lang/String;Ljava/lang/Integer;)V";
			// Converts the managed string to a Java string local reference for argument index 2.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((bluetoothPeripheral == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
				__args [1] = new JniArgumentValue ((bluetoothCharacteristic == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothCharacteristic).Handle);
				__args [2] = new JniArgumentValue (native_value);
				__args [3] = new JniArgumentValue ((writeType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) writeType).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted whether or not the call succeeded; the string is a one-way copy, so
				// nothing is copied back.
				JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (bluetoothPeripheral);
				global::System.GC.KeepAlive (bluetoothCharacteristic);
				global::System.GC.KeepAlive (writeType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/class[@name='BluetoothCore']/method[@name='writeToCentral' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothPeripheral'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("writeToCentral", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;[BILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? WriteToCentral (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, byte[]? data, int timeoutInMiliSeconds, global::Kotlin.Coroutines.IContinuation? p3)
		{
			// Its signature has a byte array, a primitive int timeout and a trailing Continuation,
			// with an Object result under the coroutine convention.
			const string __id = "writeToCentral.(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;[BILkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			// Java gets a fresh byte[] copy of data; changes to it are copied back in the finally
			// block.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((bluetoothPeripheral == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
				__args [1] = new JniArgumentValue (native_data);
				// The timeout is passed as a plain JNI int, unchanged and unchecked on the managed
				// side.
				__args [2] = new JniArgumentValue (timeoutInMiliSeconds);
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// For a non-null array, copies any Java-side changes back into data and then frees
				// the local reference; with a null array nothing is copied or deleted.
				if (data != null) {
				    JNIEnv.CopyArray (native_data, data);
				    JNIEnv.DeleteLocalRef (native_data);
				}
				global::System.GC.KeepAlive (bluetoothPeripheral);
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (p3);
			}
		}

	}
}
