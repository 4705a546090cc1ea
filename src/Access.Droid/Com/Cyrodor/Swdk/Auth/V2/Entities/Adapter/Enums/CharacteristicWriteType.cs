/*
 * Exposes a Java enum to C# as a sealed wrapper class whose three constants are static properties
 * rather than C# enum values. Every member works through the shared _members table. The properties
 * read the Java static fields by name and signature, and ValueOf and Values call the Java static
 * methods of the same names. Each JNI local reference that comes back is handed to a managed
 * wrapper or array conversion that takes ownership of it. Apart from that table, nothing is stored
 * on the managed side, so every access crosses JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='CharacteristicWriteType']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType", DoNotGenerateAcw=true)]
	public sealed partial class CharacteristicWriteType : global::Java.Lang.Enum
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='CharacteristicWriteType']/field[@name='Default']"
		[Register ("Default")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType Default {
			// Each read fetches the Java static field again through JNI, because no managed field
			// caches it; keep the result in a local when it is used repeatedly.
			get {
				// TransferLocalRef moves ownership of the local reference returned by
				// GetObjectValue into the wrapper, which releases it; deleting that handle again
				// here would free it twice.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType> (_members.StaticFields.GetObjectValue ("Default.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='CharacteristicWriteType']/field[@name='WithoutResponse']"
		[Register ("WithoutResponse")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType WithoutResponse {
			get {
				// The lookup key is the Java field name, a dot, and the field's JNI type
				// descriptor. The name part must match the Java constant exactly, while the C#
				// property name is free to differ.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType> (_members.StaticFields.GetObjectValue ("WithoutResponse.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='CharacteristicWriteType']/field[@name='WithResponse']"
		[Register ("WithResponse")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType WithResponse {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType> (_members.StaticFields.GetObjectValue ("WithResponse.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='CharacteristicWriteType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType;", "")]
		public unsafe static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType ValueOf (string? value)
		{
			// The Java string is a local reference that valueOf does not take over, so the finally
			// block frees it even when the call throws.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Java's valueOf matches the exact, case-sensitive constant name: "WithResponse"
				// succeeds, while "withresponse" makes Java throw IllegalArgumentException, which
				// surfaces in C# as a Java.Lang exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='CharacteristicWriteType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType;", "")]
		public unsafe static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.CharacteristicWriteType[] Values ()
		{
			// Java values() returns a new array in declaration order on every call. GetArray
			// copies it into a managed array and releases the Java array, so editing the result
			// changes nothing on the Java side.
			return (CharacteristicWriteType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (CharacteristicWriteType));
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Built once when the type is initialised and shared by every static and instance member;
		/// its class name must name the Java enum exactly, or each lookup in this type fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/CharacteristicWriteType", typeof (CharacteristicWriteType));
		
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
		/// The only constructor is internal and wraps an existing JNI reference, so C# code cannot
		/// create new constants; instances come only from wrapping values that Java returns.
		/// </summary>
		internal CharacteristicWriteType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
