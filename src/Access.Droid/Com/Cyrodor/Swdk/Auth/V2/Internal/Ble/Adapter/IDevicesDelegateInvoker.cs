/*
 * Wraps a Java object that implements IDevicesDelegate so managed code can send it discovered
 * peripherals through JNI, and provides the static entry point through which Java reaches a
 * managed implementation. The constructor validates the handle and keeps a global reference to the
 * object's concrete class, which the single outbound method uses to resolve and cache its method
 * ID. The inbound path builds one cached delegate over the n_ method, which unwraps the handles
 * without taking ownership.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDevicesDelegate", DoNotGenerateAcw=true)]
	internal class IDevicesDelegateInvoker : global::Java.Lang.Object, IDevicesDelegate {
		/// <summary>
		/// Peer metadata for the Java interface. It supplies the interface class used by Validate
		/// and the managed type reported by ThresholdType.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDevicesDelegate", typeof (IDevicesDelegateInvoker));

		/// <summary>
		/// Global reference to the wrapped object's concrete class. It is created in the
		/// constructor, deleted and zeroed in Dispose, and method IDs are looked up against it.
		/// </summary>
		IntPtr class_ref;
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

		public static IDevicesDelegate? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDevicesDelegate> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base constructor argument, so an object that does not implement the
		/// interface throws InvalidCastException before a wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.internal.ble.adapter.IDevicesDelegate"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference once and zeroes it, so a repeated Dispose does not
		/// delete it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDevicesDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it survives this frame,
			// then the local copy is deleted to free its table slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static so the delegate handed to native code stays reachable for the life of the
		/// process.
		/// </summary>
		static Delegate? cb_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		IntPtr id_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Java keeps ownership of both references, hence DoNotTransfer. A null peripheral is
		/// forwarded as null.
		/// </summary>
		static void n_DidDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDevicesDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDevicesDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidDiscoverDevice (bluetoothPeripheral);
		}

		/// <summary>
		/// The method ID is resolved against class_ref on the first call and cached per instance. A
		/// null peripheral is sent as IntPtr.Zero, which Java receives as null.
		/// </summary>
		public unsafe void DidDiscoverDevice (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			if (id_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDiscoverDevice", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothPeripheral).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}
	}
}
