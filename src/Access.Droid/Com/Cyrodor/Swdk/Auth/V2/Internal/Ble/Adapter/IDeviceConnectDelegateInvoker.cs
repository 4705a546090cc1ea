/*
 * Wraps a Java object that implements IDeviceConnectDelegate so managed code can call its six
 * callbacks through JNI. It also supplies the static entry points through which Java calls reach a
 * managed implementation. The constructor checks the handle against the interface class, then
 * keeps a global reference to the object's concrete class in class_ref. Each outbound method
 * resolves its Java method ID against that class on first use, caches it per instance, packs its
 * arguments into a stack-allocated JValue array and calls CallVoidMethod. For inbound calls, each
 * Get...Handler builds one delegate over an n_ method and caches it in a static field; the n_
 * method turns raw handles back into managed objects and invokes the interface method.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	/// <summary>
	/// Binds this class to the Java interface name. DoNotGenerateAcw means no Java-side class is
	/// produced for it, since it only wraps Java instances that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceConnectDelegate", DoNotGenerateAcw=true)]
	internal class IDeviceConnectDelegateInvoker : global::Java.Lang.Object, IDeviceConnectDelegate {
		/// <summary>
		/// Peer metadata keyed by the Java interface name. Its JniPeerType supplies the interface
		/// class used by Validate, and its ManagedPeerType feeds ThresholdType.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceConnectDelegate", typeof (IDeviceConnectDelegateInvoker));

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, which is its concrete class
		/// and not the interface. It is set in the constructor and zeroed in Dispose, and every
		/// method ID in this class is looked up against it.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// Handle of the interface class itself, shared by all instances and used only for the
		/// instance-of check in Validate.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class rather than the interface class, so base-class JNI lookups
		/// resolve against the wrapped object's actual type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for a Java handle, reusing a wrapper the runtime already holds
		/// for it. transfer says whether the caller's reference is handed over and released.
		/// </summary>
		public static IDeviceConnectDelegate? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDeviceConnectDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor argument, so a handle that does not implement the
		/// interface throws InvalidCastException before any wrapper state exists. The message names
		/// the object's actual Java class next to the expected interface name.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.internal.ble.adapter.IDeviceConnectDelegate"));
			return handle;
		}

		/// <summary>
		/// Java's collector never frees global references, so class_ref must be deleted here.
		/// Zeroing it afterwards makes a second Dispose skip the delete instead of freeing the same
		/// reference twice. The base class releases the object handle last.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDeviceConnectDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. Promoting it to a global one lets class_ref outlive this constructor, and
			// deleting the local copy keeps the thread's local reference table from filling up.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

#pragma warning disable 0169
		/// <summary>
		/// Holds the one delegate handed to the runtime for inbound didDeviceConnect calls. The
		/// static field keeps it reachable for as long as Java may call through it, because a
		/// collected delegate could not be called from native code.
		/// </summary>
		static Delegate? cb_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		/// <summary>
		/// Method ID for didDeviceConnect, where zero means it has not been looked up yet. It is
		/// kept per instance because it is resolved against this instance's class_ref.
		/// </summary>
		IntPtr id_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		/// <summary>
		/// Creates the delegate on the first request and returns the same one afterwards.
		/// CreateDelegate wraps the n_ method so native code can call it.
		/// </summary>
		static Delegate GetDidDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Entry point from Java. native__this is the Java object the call targets and
		/// native_bluetoothPeripheral is its argument. DoNotTransfer is used because Java still
		/// owns both references, so the wrappers must not release them. The target is assumed to
		/// resolve to a managed peer, while a null peripheral from Java arrives as null and is
		/// passed on unchanged.
		/// </summary>
		static void n_DidDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidDeviceConnect (bluetoothPeripheral);
		}

		/// <summary>
		/// On the first call, looks up "didDeviceConnect" with a signature that takes one
		/// BluetoothPeripheral and returns void; later calls reuse the cached ID. A null peripheral
		/// is sent as IntPtr.Zero, which Java receives as null.
		/// </summary>
		public unsafe void DidDeviceConnect (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			if (id_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDeviceConnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			// The one-slot argument array lives on the stack for this call only. CallVoidMethod
			// reads it synchronously, so no heap copy is needed.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_didDeviceConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		static Delegate? cb_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		IntPtr id_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		/// <summary>
		/// Same lazy, cached pattern as the connect handler, here wrapping the disconnect entry
		/// point.
		/// </summary>
		static Delegate GetDidDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Disconnect callback from Java. Ownership and null handling of the peripheral match the
		/// connect entry point.
		/// </summary>
		static void n_DidDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidDeviceDisconnect (bluetoothPeripheral);
		}

		/// <summary>
		/// The method name and signature strings must match the Java declaration exactly, or the ID
		/// lookup fails on the first call.
		/// </summary>
		public unsafe void DidDeviceDisconnect (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			if (id_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDeviceDisconnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_didDeviceDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate field, the ID field and the Java method name all use this exact spelling.
		/// The lookup is done by string, so changing the spelling would stop the method from
		/// resolving.
		/// </summary>
		static Delegate? cb_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		IntPtr id_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// The argument is named value here, but it is the same kind of peripheral handle as in the
		/// other callbacks and is unwrapped without taking ownership.
		/// </summary>
		static void n_DidDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? value = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.DidDiscoverCharacteristc (value);
		}

		/// <summary>
		/// Looks up "didDiscoverCharacteristc" by that exact name, then forwards the peripheral, or
		/// Java null when value is null.
		/// </summary>
		public unsafe void DidDiscoverCharacteristc (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? value)
		{
			if (id_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDiscoverCharacteristc", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_didDiscoverCharacteristc_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		static Delegate? cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		IntPtr id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		static void n_DidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidDiscoverServices (bluetoothPeripheral);
		}

		/// <summary>
		/// Sends the services-discovered event to the Java object with the peripheral as its only
		/// argument, using the cached method ID after the first call.
		/// </summary>
		public unsafe void DidDiscoverServices (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			if (id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDiscoverServices", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		static Delegate? cb_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
#pragma warning restore 0169
		IntPtr id_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
		/// <summary>
		/// The only handler here that uses _JniMarshal_PPLI_V, because its entry point takes an
		/// extra int after the peripheral handle.
		/// </summary>
		static Delegate GetDidMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_IHandler ()
		{
			if (cb_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I == null)
				cb_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_DidMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I);
			return cb_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
		}

		/// <summary>
		/// mtuValue arrives as a plain JNI int and needs no unwrapping. Only the two object handles
		/// go through GetObject.
		/// </summary>
		static void n_DidMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral, int mtuValue)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidMtuChange (bluetoothPeripheral, mtuValue);
		}

		/// <summary>
		/// The signature ends in I, so the int argument must sit in the second slot, after the
		/// peripheral handle.
		/// </summary>
		public unsafe void DidMtuChange (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, int mtuValue)
		{
			if (id_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I == IntPtr.Zero)
				id_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I = JNIEnv.GetMethodID (class_ref, "didMtuChange", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;I)V");
			// Two slots in signature order. With mtuValue 185, slot 0 holds the peripheral handle,
			// or zero for null, and slot 1 holds the int 185 unchanged.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (bluetoothPeripheral == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
			__args [1] = new JValue (mtuValue);
			JNIEnv.CallVoidMethod  (Handle, id_didMtuChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I, __args);
		}

#pragma warning disable 0169
		static Delegate? cb_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		IntPtr id_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		static void n_DidRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceConnectDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidRssiChange (bluetoothPeripheral);
		}

		/// <summary>
		/// The signature passes only the peripheral, so no signal value travels with the call.
		/// </summary>
		public unsafe void DidRssiChange (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			if (id_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didRssiChange", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_didRssiChange_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}
	}
}
