/*
 * Lets managed code create a Java BeaconWrapper, empty or from a BeaconV2 array, and read or
 * replace that array through JNI. Arrays are copied across the boundary: passing one in builds a
 * Java array from it and copies its contents back afterwards, while reading builds a new managed
 * array each time. All calls go through the shared _members table, which names the Java class and
 * caches method IDs.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='BeaconWrapper']"
	[Register ("com/cyrodor/swdk/authv2kit/wrapper/entities/BeaconWrapper", DoNotGenerateAcw=true)]
	public sealed class BeaconWrapper : global::Java.Lang.Object {

		/// <summary>
		/// JNI handle of the bound Java class, taken from the shared _members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java object without running a Java constructor; transfer says whether
		/// this peer takes over the reference.
		/// </summary>
		internal BeaconWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BeaconWrapper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already bound, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Creates the Java object with the array-taking constructor, handing it a Java copy of
		/// beacons.
		/// </summary>
		[Register (".ctor", "([Lcom/cyrodor/swdk/auth/v2/entities/converted/BeaconV2;)V", "")]
		public unsafe BeaconWrapper (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BeaconV2[] beacons) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// NewArray builds a new Java array holding each element's Java handle; its local
			// reference is freed in the finally block.
			IntPtr native_beacons = Android.Runtime.JNIEnv.NewArray (beacons);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_beacons);
				JniObjectReference __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("([Lcom/cyrodor/swdk/auth/v2/entities/converted/BeaconV2;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("([Lcom/cyrodor/swdk/auth/v2/entities/converted/BeaconV2;)V", this, __args);
			} finally {
				// After the call the Java array is copied back into beacons, so element changes
				// made by the Java constructor show up in the caller's array; copy-back and delete
				// run only for a non-null array.
				if (beacons != null) {
					Android.Runtime.JNIEnv.CopyArray (native_beacons, beacons);
					Android.Runtime.JNIEnv.DeleteLocalRef (native_beacons);
				}
				GC.KeepAlive (beacons);
			}
		}

		/// <summary>
		/// Shared per-class table naming the Java class and caching method IDs for every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/entities/BeaconWrapper", typeof (BeaconWrapper));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='BeaconWrapper']/method[@name='getBeacons' and count(parameter)=0]"
		[Register ("getBeacons", "()[Lcom/cyrodor/swdk/auth/v2/entities/converted/BeaconV2;", "")]
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BeaconV2[] GetBeacons ()
		{
			// Name-and-descriptor key used to find and cache the Java method ID; it must match the
			// Java signature exactly.
			const string __id = "getBeacons.()[Lcom/cyrodor/swdk/auth/v2/entities/converted/BeaconV2;";

			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetArray takes over the returned local reference and builds a new managed
				// BeaconV2 array; editing that array does not change the Java object until it is
				// passed to SetBeacons.
				return (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BeaconV2[]) Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BeaconV2));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='BeaconWrapper']/method[@name='setBeacons' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.auth.v2.entities.converted.BeaconV2[]']]"
		[Register ("setBeacons", "([Lcom/cyrodor/swdk/auth/v2/entities/converted/BeaconV2;)V", "")]
		public unsafe void SetBeacons (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BeaconV2[] value)
		{
			const string __id = "setBeacons.([Lcom/cyrodor/swdk/auth/v2/entities/converted/BeaconV2;)V";
			// Same conversion and copy-back as the array constructor: Java receives a new array
			// built from value, and value is refreshed from it after the call.
			IntPtr native_value = Android.Runtime.JNIEnv.NewArray (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				if (value != null) {
					Android.Runtime.JNIEnv.CopyArray (native_value, value);
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				GC.KeepAlive (value);
			}
		}

	}
}
