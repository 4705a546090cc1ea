/*
 * Binds a Java callback interface that delivers a Bluetooth characteristic and its new bytes.
 * Managed classes that implement it are called from Java through the static n_ marshaler. A Java
 * object implementing it is wrapped by IDeviceCharacteristicDelegateInvoker, which calls the Java
 * method through JNI. In both directions the byte array is copied across the boundary, and after
 * the call any changes are copied back to the caller's array.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter {
	/// <summary><para>Defines the behavior of a class that receives notifications and updates related to devices and their characteristics.</para></summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IDeviceCharacteristicDelegate']"
	[Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceCharacteristicDelegate", "", "Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceCharacteristicDelegateInvoker")]
	public partial interface IDeviceCharacteristicDelegate : IJavaObject, IJavaPeerable {

		/// <summary><para>Notification triggered when the value of a characteristic is updated.</para></summary>
		/// <param name="characteristic">The characteristic where the update occurred.</param>
		/// <param name="value">The bytes obtained after the update.</param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.adapter']/interface[@name='IDeviceCharacteristicDelegate']/method[@name='didCharacteristcValueChanged' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BluetoothCharacteristic'] and parameter[2][@type='byte[]']]"
		[Register ("didCharacteristcValueChanged", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;[B)V", "GetDidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayBHandler:Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceCharacteristicDelegateInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
		void DidCharacteristcValueChanged (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? characteristic, byte[]? value);

	}

	/// <summary>
	/// Wrapper used when a Java object implementing the interface has to appear in managed code as
	/// IDeviceCharacteristicDelegate.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceCharacteristicDelegate", DoNotGenerateAcw=true)]
	internal class IDeviceCharacteristicDelegateInvoker : global::Java.Lang.Object, IDeviceCharacteristicDelegate {
		/// <summary>
		/// Member table for the Java interface itself; java_class_ref reads the interface's class
		/// from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/adapter/IDeviceCharacteristicDelegate", typeof (IDeviceCharacteristicDelegateInvoker));

		/// <summary>
		/// Used by Validate to check that an incoming object implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused members", Justification = "Instance members are invoked from JNI")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Returns the wrapped object's own Java class rather than the interface, since method
			// ids are looked up on that class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, owned by this invoker and
		/// released in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static IDeviceCharacteristicDelegate? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDeviceCharacteristicDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose object does not implement the
		/// interface is rejected with InvalidCastException before any wrapper is created.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				                                               JNIEnv.GetClassNameFromInstance (handle),
				                                               "com.cyrodor.swdk.auth.v2.internal.ble.adapter.IDeviceCharacteristicDelegate"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after deleting it keeps a second Dispose from deleting the same global
		/// reference again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDeviceCharacteristicDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that would die with the current JNI frame.
			// It is promoted to a global one so later calls can use it, and the local one is then
			// freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB;
#pragma warning disable 0169
		static Delegate GetDidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayBHandler ()
		{
			if (cb_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB is null)
				cb_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_DidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB);
			return cb_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB;
		}

		/// <summary>
		/// The Java byte array is copied into a managed array. After the managed handler returns,
		/// CopyArray writes any bytes it changed back into the Java array. A null Java array gives
		/// a null value, and nothing is copied back.
		/// </summary>
		static void n_DidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_characteristic, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Adapter.IDeviceCharacteristicDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var characteristic = global::Java.Lang.Object.GetObject<Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic> (native_characteristic, JniHandleOwnership.DoNotTransfer);
			byte[]? value = (byte[]?) JNIEnv.GetArray (native_value, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.DidCharacteristcValueChanged (characteristic, value!);
			if (value is not null)
				JNIEnv.CopyArray (value, native_value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method id cached per instance and looked up once, on first call, against the wrapped
		/// object's class.
		/// </summary>
		IntPtr id_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB;
		public unsafe void DidCharacteristcValueChanged (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? characteristic, byte[]? value)
		{
			if (id_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB == IntPtr.Zero)
				id_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB = JNIEnv.GetMethodID (class_ref, "didCharacteristcValueChanged", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;[B)V");
			// Copies the managed bytes into a new Java array passed as a local reference.
			IntPtr native_value = JNIEnv.NewArray (value);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (characteristic is null ? IntPtr.Zero : characteristic.Handle);
			__args [1] = new JValue (native_value);
			JNIEnv.CallVoidMethod (Handle, id_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_arrayB, __args);
			// Copies any changes the Java side made back into the managed array, and only then
			// frees the Java array's local reference.
			if (value is not null) {
				JNIEnv.CopyArray (native_value, value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

}
