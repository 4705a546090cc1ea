/*
 * Bridges the Java callback interface IBluetoothState, whose single method takes one boolean.
 * Managed callers reach a Java implementation through OnStateChanged, and Java reaches a managed
 * implementation through n_OnStateChanged_Z. The peer holds a global reference to the object's
 * concrete class from construction until Dispose, and its method ID is resolved against that
 * class.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.core']/interface[@name='IBluetoothState']"
	[Register ("com/cyrodor/swdk/auth/v2/internal/ble/core/IBluetoothState", DoNotGenerateAcw=true)]
	internal class IBluetoothStateInvoker : global::Java.Lang.Object, global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core.IBluetoothState {
		/// <summary>
		/// Peer metadata for the interface type. Validate checks incoming handles against it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/core/IBluetoothState", typeof (IBluetoothStateInvoker));

		/// <summary>
		/// Global reference to the wrapped object's concrete class. It must stay valid for as long
		/// as OnStateChanged can be called.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core.IBluetoothState? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core.IBluetoothState> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose Java object does not implement IBluetoothState before the
			// base constructor stores it. The error names the actual Java class.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cyrodor.swdk.auth.v2.internal.ble.core.IBluetoothState"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the class reference and zeroes it, so a repeated Dispose is a no-op here,
			// and only then disposes the base.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBluetoothStateInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one and the local one is freed
			// immediately, since a local reference does not outlive the current JNI frame.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onStateChanged_Z;
#pragma warning disable 0169
		static Delegate GetOnStateChanged_ZHandler ()
		{
			// Created once on first request and shared by all instances afterwards.
			if (cb_onStateChanged_Z == null)
				cb_onStateChanged_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnStateChanged_Z);
			return cb_onStateChanged_Z;
		}

		static void n_OnStateChanged_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			// The Java this is borrowed, not owned. enabled arrives as a plain bool and is passed
			// through unchanged.
			global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core.IBluetoothState __this = global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Core.IBluetoothState> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnStateChanged (enabled);
		}
#pragma warning restore 0169

		IntPtr id_onStateChanged_Z;
		public unsafe void OnStateChanged (bool enabled)
		{
			// Resolved once per instance against class_ref. "(Z)V" means one boolean argument and
			// no return value.
			if (id_onStateChanged_Z == IntPtr.Zero)
				id_onStateChanged_Z = JNIEnv.GetMethodID (class_ref, "onStateChanged", "(Z)V");
			// Single argument slot. For example, OnStateChanged(false) invokes the Java
			// onStateChanged with false, and nothing comes back.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (enabled);
			JNIEnv.CallVoidMethod  (Handle, id_onStateChanged_Z, __args);
		}
	}
}
