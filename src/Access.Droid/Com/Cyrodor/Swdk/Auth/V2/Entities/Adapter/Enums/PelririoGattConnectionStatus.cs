/*
 * Exposes a two-constant Java enum as a managed class. Error and Success each fetch their Java
 * constant on every get. ValueOf resolves a constant by its exact name, and Values returns all
 * constants. Each member reaches Java through the static _members table, which caches the JNI
 * field and method lookups for the named class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums;

/// <summary>
/// No Java-side wrapper is generated, because the Java enum class already exists.
/// </summary>
[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/PelririoGattConnectionStatus", DoNotGenerateAcw=true)]
public sealed class PelririoGattConnectionStatus : global::Java.Lang.Enum {

	[global::Android.Runtime.Register ("Error")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus Error {
		get {
			// The key combines the field name with its JNI type descriptor. Without the descriptor
			// the static field could not be resolved. The local reference from the read is
			// released after GetObject wraps it.
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus>(_members.StaticFields.GetObjectValue ("Error.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/PelririoGattConnectionStatus;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("Success")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus Success {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus>(_members.StaticFields.GetObjectValue ("Success.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/PelririoGattConnectionStatus;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// Returns the JNI class handle that _members has already resolved. No new lookup is made.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1004:MarkJNINativeMethodsStaticRule", Justification = "Conditionally dependent on System.Runtime.Versioning.UnsupportedOSPlatformAttribute")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1003:ChangeJNINativeMethodsToStaticRule", Justification = "Conditionally dependent on System.Runtime.Versioning.UnsupportedOSPlatformAttribute")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used by the runtime to wrap an existing Java object, for example a constant returned by one
	/// of the properties above. transfer decides whether this wrapper takes over releasing
	/// javaReference.
	/// </summary>
	internal PelririoGattConnectionStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// The JNI class name here must match the Java enum exactly, since every property and method
	/// resolves through this table.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/PelririoGattConnectionStatus", typeof (PelririoGattConnectionStatus));

	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/PelririoGattConnectionStatus;", "")]
	public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus ValueOf (string value)
	{
		// The local string reference made from value is deleted in the finally block, even when
		// the Java call throws.
		IntPtr native_value = JNIEnv.NewString (value);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// A name that matches no constant makes Java valueOf throw rather than return null, so
			// the wrapped result is marked non-null.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/PelririoGattConnectionStatus;", __args);
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

	[global::Android.Runtime.Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/PelririoGattConnectionStatus;", "")]
	public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus[] Values ()
	{
		const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/PelririoGattConnectionStatus;";
		// The Java array returned by values() is copied into a managed array, and TransferLocalRef
		// frees the Java array reference afterwards.
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.PelririoGattConnectionStatus));
	}
}
