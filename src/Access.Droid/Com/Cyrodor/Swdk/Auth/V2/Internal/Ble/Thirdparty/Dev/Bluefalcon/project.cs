/*
 * Wraps a Java object that implements the BlueFalconDelegate Java interface, so managed code can
 * call its callbacks and calls coming from Java reach the managed peer. The constructor first
 * checks, through Validate, that the handle is an instance of the interface's Java class. It then
 * keeps a global reference to the object's runtime class in class_ref. Each outgoing method looks
 * up its JNI method ID against class_ref on first use, caches it per instance, packs its arguments
 * into a stack-allocated JValue array and calls CallVoidMethod on Handle. Each incoming n_ method
 * turns raw Java handles into managed peers and forwards the call to the interface method, and
 * Dispose releases class_ref.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon']/interface[@name='BlueFalconDelegate']"
	[Register ("com/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BlueFalconDelegate", DoNotGenerateAcw=true)]
	internal class IBlueFalconDelegateInvoker : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate {
		/// <summary>
		/// Global JNI reference to the wrapped object's runtime class, which is the implementing
		/// class and not the interface. Every GetMethodID lookup below resolves against it. It is
		/// created in the constructor, and this instance owns it until Dispose deletes it and sets
		/// it to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a raw Java handle through the generic Java.Lang.Object
		/// lookup, typed as the interface. The transfer argument says whether the runtime takes
		/// over the given reference. The new modifier hides the inherited GetObject instead of
		/// overriding it.
		/// </summary>
		public static new IBlueFalconDelegate? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBlueFalconDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so the type check happens before
		/// Java.Lang.Object stores the handle. It tests against the interface class from
		/// java_class_ref, so an instance of any class implementing the interface passes.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// On failure the exception message names the object's actual Java class next to the
			// interface name, so a wrong handle shows which class arrived.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.internal.ble.thirdparty.dev.bluefalcon.BlueFalconDelegate"));
			// Returns the handle unchanged so the call can sit directly inside base(...).
			return handle;
		}

		/// <summary>
		/// Releases the class reference taken in the constructor before the base type disposes the
		/// object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after the delete means a second Dispose skips DeleteGlobalRef instead of
			// deleting the same reference twice.
			this.class_ref = IntPtr.Zero;
			// Base disposal runs last, so class_ref is already gone by the time the object handle
			// is dealt with.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate(handle) runs before the base constructor stores the handle, so by the body
		/// Handle is set and known to implement the interface.
		/// </summary>
		public IBlueFalconDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid inside the current JNI
			// frame, so it cannot be stored as is.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoted to a global reference so the class stays valid for method lookups on later
			// calls and on other threads.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is dropped at once because the global one now keeps the class
			// alive.
			JNIEnv.DeleteLocalRef (local_ref);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static and shared by every instance: holds the marshaling delegate for the incoming
		/// didCharacteristcValueChanged call, and stays null until the handler getter below first
		/// runs.
		/// </summary>
		static Delegate? cb_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance cache of the method ID. It cannot be static because it is looked up against
		/// this instance's class_ref, and a zero value means the lookup has not happened yet.
		/// </summary>
		IntPtr id_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_;
		/// <summary>
		/// Creates the delegate lazily with JNINativeWrapper.CreateDelegate and keeps it in the
		/// static field, so repeated requests return the same delegate object. The cast picks a
		/// delegate type whose parameters match n_'s four IntPtr parameters.
		/// </summary>
		static Delegate GetDidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Handler ()
		{
			if (cb_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_ == null)
				cb_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_DidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_);
			return cb_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_;
		}

		/// <summary>
		/// Entry point for calls arriving from Java. jnienv and native__this identify the
		/// environment and the receiving Java object. Every handle is read with DoNotTransfer, so
		/// the managed peers borrow those references rather than taking ownership of them.
		/// </summary>
		static void n_DidCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral, IntPtr native_bluetoothCharacteristic)
		{
			// Resolves the receiver to whatever managed object implements the interface for this
			// Java object, then dispatches through the interface rather than through this class.
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? bluetoothCharacteristic = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic> (native_bluetoothCharacteristic, JniHandleOwnership.DoNotTransfer);
			// Forwards both converted arguments in declaration order, with the peripheral first
			// and the characteristic second.
			__this.DidCharacteristcValueChanged (bluetoothPeripheral, bluetoothCharacteristic);
		}

		/// <summary>
		/// Outgoing direction: a managed caller invokes the Java implementation of
		/// didCharacteristcValueChanged on the wrapped object.
		/// </summary>
		public unsafe void DidCharacteristcValueChanged (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? bluetoothCharacteristic)
		{
			// The first call resolves the method by name and JNI signature. The signature takes
			// two object references and returns void, and it must match the Java declaration
			// exactly or the lookup fails. Later calls reuse the cached ID.
			if (id_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_ == IntPtr.Zero)
				id_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_ = JNIEnv.GetMethodID (class_ref, "didCharacteristcValueChanged", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;)V");
			// The array length must equal the parameter count in the signature (2 here). It lives
			// on the stack only for this call.
			JValue* __args = stackalloc JValue [2];
			// Slots are filled in signature order, since JNI passes arguments by position and not
			// by name.
			__args [0] = new JValue (bluetoothPeripheral);
			__args [1] = new JValue (bluetoothCharacteristic);
			// CallVoidMethod dispatches virtually on Handle, so the implementation in the object's
			// runtime class runs.
			JNIEnv.CallVoidMethod  (Handle, id_didCharacteristcValueChanged_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy static delegate cache as above, for didCharacteristcWrite. This callback
		/// carries a third, boolean argument.
		/// </summary>
		static Delegate? cb_didCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didCharacteristcWrite, zero until the first outgoing call.
		/// </summary>
		IntPtr id_didCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z;
		/// <summary>
		/// The cast selects a delegate type matching n_'s parameters: three IntPtr handles followed
		/// by a bool.
		/// </summary>
		static Delegate GetDidCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_ZHandler ()
		{
			if (cb_didCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z == null)
				cb_didCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_V) n_DidCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z);
			return cb_didCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z;
		}

		/// <summary>
		/// status arrives as a managed bool and passes through unchanged. Only the two object
		/// handles need converting to peers.
		/// </summary>
		static void n_DidCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral, IntPtr native_bluetoothCharacteristic, bool status)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? bluetoothCharacteristic = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic> (native_bluetoothCharacteristic, JniHandleOwnership.DoNotTransfer);
			// Argument order matches the Java signature: peripheral, characteristic, then status.
			__this.DidCharacteristcWrite (bluetoothPeripheral, bluetoothCharacteristic, status);
		}

		public unsafe void DidCharacteristcWrite (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothCharacteristic? bluetoothCharacteristic, bool status)
		{
			// The trailing Z in the signature is the JNI code for the boolean parameter; changing
			// status to another type would need a matching code here.
			if (id_didCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z == IntPtr.Zero)
				id_didCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z = JNIEnv.GetMethodID (class_ref, "didCharacteristcWrite", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothCharacteristic;Z)V");
			// Three slots, matching the three parameters in the signature.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (bluetoothPeripheral);
			__args [1] = new JValue (bluetoothCharacteristic);
			// The boolean is wrapped in its own JValue and occupies the last slot, after both
			// object references.
			__args [2] = new JValue (status);
			JNIEnv.CallVoidMethod  (Handle, id_didCharacteristcWrite_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothCharacteristic_Z, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for didConnect, which takes only the peripheral.
		/// </summary>
		static Delegate? cb_didConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didConnect, resolved against class_ref on first use.
		/// </summary>
		IntPtr id_didConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		/// <summary>
		/// Builds and caches the single-argument delegate. The cast type matches n_'s three IntPtr
		/// parameters.
		/// </summary>
		static Delegate GetDidConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Converts the one borrowed peripheral handle and forwards it to the receiver's
		/// DidConnect.
		/// </summary>
		static void n_DidConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidConnect (bluetoothPeripheral);
		}

		/// <summary>
		/// Calls didConnect on the Java object with a single object argument.
		/// </summary>
		public unsafe void DidConnect (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			// Signature with one object reference and a void return. This single-argument pattern
			// repeats for the next four callbacks.
			if (id_didConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didConnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			// One slot for the one parameter.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			JNIEnv.CallVoidMethod  (Handle, id_didConnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for didDisconnect, built the same way as for didConnect.
		/// </summary>
		static Delegate? cb_didDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didDisconnect.
		/// </summary>
		IntPtr id_didDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Same borrowed-handle conversion as in the other callbacks, then forwards to
		/// DidDisconnect.
		/// </summary>
		static void n_DidDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidDisconnect (bluetoothPeripheral);
		}

		public unsafe void DidDisconnect (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			// Resolved by name and signature against this object's class on the first call only.
			if (id_didDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDisconnect", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			// Invokes the Java method with the one-slot argument array.
			JNIEnv.CallVoidMethod  (Handle, id_didDisconnect_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for didDiscoverCharacteristics. Only the peripheral is passed, so
		/// no characteristic list crosses the boundary in this call.
		/// </summary>
		static Delegate? cb_didDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didDiscoverCharacteristics.
		/// </summary>
		IntPtr id_didDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Forwards the converted peripheral to DidDiscoverCharacteristics on the managed receiver.
		/// </summary>
		static void n_DidDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidDiscoverCharacteristics (bluetoothPeripheral);
		}

		public unsafe void DidDiscoverCharacteristics (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			// First-use lookup of didDiscoverCharacteristics, cached in the field above.
			if (id_didDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDiscoverCharacteristics", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			// Virtual call on Handle, so the runtime class's implementation runs.
			JNIEnv.CallVoidMethod  (Handle, id_didDiscoverCharacteristics_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for didDiscoverDevice.
		/// </summary>
		static Delegate? cb_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didDiscoverDevice.
		/// </summary>
		IntPtr id_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Converts the discovered peripheral's handle and forwards it to DidDiscoverDevice.
		/// </summary>
		static void n_DidDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidDiscoverDevice (bluetoothPeripheral);
		}

		public unsafe void DidDiscoverDevice (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			// First-use lookup of didDiscoverDevice against class_ref.
			if (id_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDiscoverDevice", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			// Passes the single peripheral reference to the Java implementation.
			JNIEnv.CallVoidMethod  (Handle, id_didDiscoverDevice_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for didDiscoverServices.
		/// </summary>
		static Delegate? cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didDiscoverServices.
		/// </summary>
		IntPtr id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Converts the peripheral handle and forwards it to DidDiscoverServices.
		/// </summary>
		static void n_DidDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidDiscoverServices (bluetoothPeripheral);
		}

		public unsafe void DidDiscoverServices (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			// First-use lookup of didDiscoverServices, reused on later calls.
			if (id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didDiscoverServices", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			// Calls the Java method with the one-slot argument array.
			JNIEnv.CallVoidMethod  (Handle, id_didDiscoverServices_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for didReadDescriptor. Its second argument is the Android platform
		/// type BluetoothGattDescriptor and not one of this package's types.
		/// </summary>
		static Delegate? cb_didReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didReadDescriptor.
		/// </summary>
		IntPtr id_didReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_;
		/// <summary>
		/// The cast type matches n_'s four IntPtr parameters: environment, receiver, peripheral and
		/// descriptor.
		/// </summary>
		static Delegate GetDidReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_Handler ()
		{
			if (cb_didReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_ == null)
				cb_didReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_DidReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_);
			return cb_didReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_;
		}

		/// <summary>
		/// Both object handles are borrowed, and the descriptor is resolved to the
		/// Android.Bluetooth binding of BluetoothGattDescriptor.
		/// </summary>
		static void n_DidReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral, IntPtr native_bluetoothCharacteristicDescriptor)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGattDescriptor? bluetoothCharacteristicDescriptor = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattDescriptor> (native_bluetoothCharacteristicDescriptor, JniHandleOwnership.DoNotTransfer);
			// Forwards the peripheral and the descriptor in signature order.
			__this.DidReadDescriptor (bluetoothPeripheral, bluetoothCharacteristicDescriptor);
		}

		public unsafe void DidReadDescriptor (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, global::Android.Bluetooth.BluetoothGattDescriptor? bluetoothCharacteristicDescriptor)
		{
			// The second part of this signature names the android/bluetooth class. Retyping the
			// parameter would need this string changed to match.
			if (id_didReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_ == IntPtr.Zero)
				id_didReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_ = JNIEnv.GetMethodID (class_ref, "didReadDescriptor", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;Landroid/bluetooth/BluetoothGattDescriptor;)V");
			// Two slots: peripheral, then descriptor.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (bluetoothPeripheral);
			__args [1] = new JValue (bluetoothCharacteristicDescriptor);
			// Invokes didReadDescriptor on the Java object with both references.
			JNIEnv.CallVoidMethod  (Handle, id_didReadDescriptor_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Landroid_bluetooth_BluetoothGattDescriptor_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for didRssiUpdate. The signature carries only the peripheral and
		/// no separate signal value.
		/// </summary>
		static Delegate? cb_didRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didRssiUpdate.
		/// </summary>
		IntPtr id_didRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		static Delegate GetDidRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_Handler ()
		{
			if (cb_didRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == null)
				cb_didRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_);
			return cb_didRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_;
		}

		/// <summary>
		/// Converts the peripheral handle and forwards it to DidRssiUpdate.
		/// </summary>
		static void n_DidRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidRssiUpdate (bluetoothPeripheral);
		}

		public unsafe void DidRssiUpdate (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral)
		{
			// First-use lookup of didRssiUpdate, which takes one object argument and returns void.
			if (id_didRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ == IntPtr.Zero)
				id_didRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_ = JNIEnv.GetMethodID (class_ref, "didRssiUpdate", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (bluetoothPeripheral);
			// Calls the Java implementation with the single peripheral reference.
			JNIEnv.CallVoidMethod  (Handle, id_didRssiUpdate_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for didUpdateMTU, which pairs the peripheral with an int.
		/// </summary>
		static Delegate? cb_didUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for didUpdateMTU.
		/// </summary>
		IntPtr id_didUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
		/// <summary>
		/// The cast type matches n_'s parameters: three IntPtr handles followed by an int.
		/// </summary>
		static Delegate GetDidUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_IHandler ()
		{
			if (cb_didUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I == null)
				cb_didUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_DidUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I);
			return cb_didUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I;
		}

		/// <summary>
		/// mtuValue arrives as a plain int and is forwarded as is. Only the peripheral handle is
		/// converted.
		/// </summary>
		static void n_DidUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I (IntPtr jnienv, IntPtr native__this, IntPtr native_bluetoothPeripheral, int mtuValue)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral> (native_bluetoothPeripheral, JniHandleOwnership.DoNotTransfer);
			__this.DidUpdateMTU (bluetoothPeripheral, mtuValue);
		}

		public unsafe void DidUpdateMTU (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.BluetoothPeripheral? bluetoothPeripheral, int mtuValue)
		{
			if (id_didUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I == IntPtr.Zero)
				id_didUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I = JNIEnv.GetMethodID (class_ref, "didUpdateMTU", "(Lcom/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BluetoothPeripheral;I)V");
			// Two slots: peripheral reference, then the int value.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (bluetoothPeripheral);
			// The int is stored by value, so the Java side receives the same number, for example
			// 185 stays 185.
			__args [1] = new JValue (mtuValue);
			// Invokes didUpdateMTU on the Java object.
			JNIEnv.CallVoidMethod  (Handle, id_didUpdateMTU_Lcom_cyrodor_swdk_auth_v2_internal_ble_thirdparty_dev_bluefalcon_BluetoothPeripheral_I, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static delegate cache for onStateChanged, the only callback here without a peripheral
		/// argument.
		/// </summary>
		static Delegate? cb_onStateChanged_Z;
#pragma warning restore 0169
		/// <summary>
		/// Per-instance method ID for onStateChanged.
		/// </summary>
		IntPtr id_onStateChanged_Z;
		/// <summary>
		/// The cast type matches n_'s parameters: two IntPtr handles and a bool.
		/// </summary>
		static Delegate GetOnStateChanged_ZHandler ()
		{
			if (cb_onStateChanged_Z == null)
				cb_onStateChanged_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnStateChanged_Z);
			return cb_onStateChanged_Z;
		}

		/// <summary>
		/// Only the receiver needs converting, because enabled arrives as a managed bool.
		/// </summary>
		static void n_OnStateChanged_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Thirdparty.Dev.Bluefalcon.IBlueFalconDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnStateChanged (enabled);
		}

		public unsafe void OnStateChanged (bool enabled)
		{
			// Signature with a single boolean parameter and a void return.
			if (id_onStateChanged_Z == IntPtr.Zero)
				id_onStateChanged_Z = JNIEnv.GetMethodID (class_ref, "onStateChanged", "(Z)V");
			// One slot for the boolean.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (enabled);
			// Invokes onStateChanged on the Java object with the flag.
			JNIEnv.CallVoidMethod  (Handle, id_onStateChanged_Z, __args);
		}

		/// <summary>
		/// Static peer metadata built from the interface's JNI type name and this invoker type. It
		/// is shared by all instances and feeds java_class_ref, JniPeerMembers and ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/thirdparty/dev/bluefalcon/BlueFalconDelegate", typeof (IBlueFalconDelegateInvoker));

		/// <summary>
		/// Handle of the interface's Java class taken from _members. Within this class it is read
		/// only by Validate, which uses it for the instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the shared _members to the Java.Interop base machinery. The attributes hide the
		/// property from the debugger and from editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports class_ref, the object's runtime class, to the Java.Lang.Object base rather than
		/// the interface class used in Validate.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed peer type stored in _members, which is the invoker type passed to
		/// its constructor.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
