/*
 * Exposes the four constants of the Java enum ProximityType (Far, Immediate, Near and Unknown) and
 * its static valueOf and values methods to managed code. Each constant property reads the Java
 * static field again on every access and wraps it. Whether repeated reads give the same managed
 * object is therefore decided by the runtime's peer lookup, not by a managed cache. All lookups go
 * through the shared _members static, which binds to the Java class by its JNI name.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.beacon.enum']/class[@name='ProximityType']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType", DoNotGenerateAcw=true)]
	public sealed class ProximityType : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.beacon.enum']/class[@name='ProximityType']/field[@name='Far']"
		[Register ("Far")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType Far {
			get {
				// The field key joins the field name and its JNI type descriptor. GetObjectValue
				// returns a local reference, which TransferLocalRef passes to the wrapper to
				// release.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType> (_members.StaticFields.GetObjectValue ("Far.Lcom/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.beacon.enum']/class[@name='ProximityType']/field[@name='Immediate']"
		[Register ("Immediate")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType Immediate {
			get {
				// Same lookup as Far, keyed by the Immediate field name and descriptor.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType> (_members.StaticFields.GetObjectValue ("Immediate.Lcom/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.beacon.enum']/class[@name='ProximityType']/field[@name='Near']"
		[Register ("Near")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType Near {
			get {
				// Same lookup as Far, keyed by the Near field name and descriptor.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType> (_members.StaticFields.GetObjectValue ("Near.Lcom/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.beacon.enum']/class[@name='ProximityType']/field[@name='Unknown']"
		[Register ("Unknown")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType Unknown {
			get {
				// Same lookup as Far, keyed by the Unknown field name and descriptor.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType> (_members.StaticFields.GetObjectValue ("Unknown.Lcom/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Declared after the properties above, but as a static field initializer it runs before
		/// any of them can read it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType", typeof (ProximityType));

		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java enum constant. transfer says who owns
		/// javaReference.
		/// </summary>
		internal ProximityType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.beacon.enum']/class[@name='ProximityType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType ValueOf (string? value)
		{
			// Method key in name.signature form, which StaticMethods uses to find the Java static
			// method.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType;";
			// NewString creates a Java string as a local reference that must be deleted by hand,
			// which the finally block does.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// For example, ValueOf("Near") returns a wrapper for the same Java constant that
				// the Near property reads. A name with no matching constant makes Java's valueOf
				// throw, and the finally block still frees the string.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.internal.ble.beacon.enum']/class[@name='ProximityType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType[]? Values ()
		{
			const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/internal/ble/beacon/enum/ProximityType;";
			// values takes no arguments, hence the null argument pointer. The returned Java array
			// is converted element by element into a new managed array in the Java enum's
			// declaration order, and its local reference is released through TransferLocalRef.
			return (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Internal.Ble.Beacon.Enum.ProximityType));
		}

	}
}
