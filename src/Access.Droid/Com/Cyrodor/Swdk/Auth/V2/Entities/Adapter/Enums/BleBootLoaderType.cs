/*
 * Exposes four constants of a Java enum to managed code through JNI: BleBootloader,
 * BleSecureBootloader, MasterI2cSecureBootloader and Unknown. Each constant getter, Value, ValueOf
 * and Values looks up its Java member in the shared _members table by a name-plus-signature key.
 * Every access is a JNI round trip, and no value is cached here. Object results are wrapped with
 * TransferLocalRef, so the managed wrapper owns each local reference. The only reference this type
 * creates itself, the string in ValueOf, is deleted in a finally block.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='BleBootLoaderType']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType", DoNotGenerateAcw=true)]
	public sealed class BleBootLoaderType : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='BleBootLoaderType']/field[@name='BleBootloader']"
		[Register ("BleBootloader")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType BleBootloader {
			get {
				const string __id = "BleBootloader.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType;";
				// Reads the static field named in the key on every access; GetObject turns the
				// returned local reference into a BleBootLoaderType wrapper that owns it.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='BleBootLoaderType']/field[@name='BleSecureBootloader']"
		[Register ("BleSecureBootloader")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType BleSecureBootloader {
			get {
				const string __id = "BleSecureBootloader.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType;";
				// Differs from BleBootloader only in the field name at the start of the key; the
				// type part after the dot must stay identical because JNI resolves fields by name
				// and type together.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='BleBootLoaderType']/field[@name='MasterI2cSecureBootloader']"
		[Register ("MasterI2cSecureBootloader")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType MasterI2cSecureBootloader {
			get {
				const string __id = "MasterI2cSecureBootloader.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType;";
				// The key is case-sensitive and must match the Java field name exactly.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='BleBootLoaderType']/field[@name='Unknown']"
		[Register ("Unknown")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType Unknown {
			get {
				const string __id = "Unknown.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType;";
				// Unknown is fetched like the other constants; nothing in this class maps other
				// values onto it.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Java class handle from the shared table; it hides the base class_ref so code in this
		/// assembly gets this enum's class rather than java.lang.Enum's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Single member table for the type, created once during static initialization and used by
		/// every field read and method call below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType", typeof (BleBootLoaderType));

		/// <summary>
		/// Gives the Java.Lang.Object base this type's table, so calls it makes resolve against
		/// this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base class this type's Java class handle and
		/// managed type as a matching pair.
		/// </summary>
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
		/// Wraps an existing Java constant; transfer decides whether this wrapper takes over
		/// javaReference or leaves it to the caller.
		/// </summary>
		internal BleBootLoaderType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public unsafe int Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='BleBootLoaderType']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "")]
			get {
				// Non-virtual JNI call to getValue; the int is fetched from the Java constant each
				// time.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getValue.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='BleBootLoaderType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType ValueOf (string? value)
		{
			// The name becomes a Java string local reference, deleted in finally so a throwing
			// valueOf does not leave it behind.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Lookup is by exact constant name, e.g. "BleSecureBootloader" returns that
				// constant, while "BLE_SECURE_BOOTLOADER" or any name not declared makes the Java
				// side throw.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='BleBootLoaderType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType[] Values ()
		{
			const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/BleBootLoaderType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Returns a new managed array of all constants in declaration order; TransferLocalRef
			// releases the Java array's local reference.
			return (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.BleBootLoaderType));
		}
	}
}
