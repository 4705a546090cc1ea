/*
 * Exposes a Java enum with six constants (Error, Idle, Received, Receiving, Sending, Sent) as a
 * managed class. Each constant property reads its Java static field again on every get. ValueOf
 * resolves a constant from its exact name, and Values returns all of them. Every member reaches
 * Java through the static _members table, which caches the JNI lookups for the named class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums;

/// <summary>
/// The Java enum class already exists, so DoNotGenerateAcw stops a Java-side wrapper from being
/// generated.
/// </summary>
[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/State", DoNotGenerateAcw=true)]
public sealed class State : global::Java.Lang.Enum {

	[global::Android.Runtime.Register ("Error")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State Error {
		get {
			// The key pairs the field name with the JNI type descriptor of the enum.
			// TransferLocalRef hands the local reference to GetObject, which releases it after
			// wrapping.
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State>(_members.StaticFields.GetObjectValue ("Error.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("Idle")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State Idle {
		get {
			// Follows the same read-and-wrap pattern as Error. Only the field name in the key
			// changes, and it must match the Java constant exactly or the lookup fails.
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State>(_members.StaticFields.GetObjectValue ("Idle.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("Received")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State Received {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State>(_members.StaticFields.GetObjectValue ("Received.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("Receiving")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State Receiving {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State>(_members.StaticFields.GetObjectValue ("Receiving.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("Sending")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State Sending {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State>(_members.StaticFields.GetObjectValue ("Sending.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("Sent")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State Sent {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State>(_members.StaticFields.GetObjectValue ("Sent.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// Returns the JNI class handle already resolved by _members. It is shared with ThresholdClass.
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
	/// The runtime uses this when it wraps a Java object it already has, such as any of the six
	/// constants above. transfer decides whether the wrapper releases javaReference.
	/// </summary>
	internal State (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// All six constant properties, ValueOf and Values resolve through this table, so the JNI class
	/// name must match the Java enum exactly.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/State", typeof (State));

	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;", "")]
	public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State ValueOf (string value)
	{
		// The local Java string made from value is deleted in the finally block, including when
		// the Java call throws.
		IntPtr native_value = JNIEnv.NewString (value);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// Java enum valueOf throws when value names no constant and never returns null. That
			// is why the result is marked non-null.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;", __args);
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

	[global::Android.Runtime.Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;", "")]
	public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State[] Values ()
	{
		const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/State;";
		// values() takes no arguments, so null is passed. The returned Java array is copied into a
		// managed array of State wrappers, and its reference is released.
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.State));
	}
}
