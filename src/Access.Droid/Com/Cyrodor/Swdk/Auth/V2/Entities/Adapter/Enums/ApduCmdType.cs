/*
 * Exposes two constants of a Java enum, Default and GetData, plus its Value, valueOf and values
 * members, to managed code through JNI. Every member finds its Java counterpart through the shared
 * _members table using a name-plus-signature key. Nothing is cached on the managed side, so each
 * read or call crosses into Java. Returned object references are wrapped with TransferLocalRef,
 * which hands the local reference to the wrapper rather than leaving it open.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='ApduCmdType']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/ApduCmdType", DoNotGenerateAcw=true)]
	public sealed class ApduCmdType : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='ApduCmdType']/field[@name='Default']"
		[Register ("Default")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType Default {
			get {
				const string __id = "Default.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ApduCmdType;";
				// The key is the field name followed by its JNI type; GetObject wraps the returned
				// local reference as an ApduCmdType and takes over releasing it.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='ApduCmdType']/field[@name='GetData']"
		[Register ("GetData")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType GetData {
			get {
				const string __id = "GetData.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ApduCmdType;";
				// Same lookup as Default, keyed on GetData; a key that does not match a Java field
				// fails only at run time, when JNI resolves it.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One member table per type, bound to the Java class name and this managed type; static
		/// initialization guarantees it exists before any property or method below uses it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/ApduCmdType", typeof (ApduCmdType));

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
		/// Wraps an existing Java constant; transfer says whether this wrapper takes over
		/// javaReference or leaves it with the caller.
		/// </summary>
		internal ApduCmdType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public unsafe int Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='ApduCmdType']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()I", "")]
			get {
				// Non-virtual call, so the Java getValue of this class runs; the int lives in the
				// Java constant and is not stored here.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getValue.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='ApduCmdType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ApduCmdType;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType ValueOf (string? value)
		{
			// Java string local reference for the name; the finally block deletes it even when
			// valueOf throws.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Matching is by exact constant name: "GetData" gives GetData, while "getData" or
				// any unknown name makes the Java side throw.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ApduCmdType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='ApduCmdType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ApduCmdType;", "")]
		public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType[] Values ()
		{
			const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ApduCmdType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray builds a new managed array holding every constant in declaration order, and
			// TransferLocalRef frees the Java array's reference.
			return (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ApduCmdType));
		}
	}
}
