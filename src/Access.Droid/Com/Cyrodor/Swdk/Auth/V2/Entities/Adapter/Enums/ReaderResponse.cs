/*
 * Exposes a Java enum with three constants as a managed class. Each constant property reads its
 * Java static field on every get. Value returns the int that the Java side holds for a constant.
 * ValueOf and Values map names to constants and list them. All calls go through the static
 * _members table, which caches the JNI class, field and method lookups.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums;

/// <summary>
/// DoNotGenerateAcw tells the build not to generate a Java wrapper, since the Java enum class
/// already exists.
/// </summary>
[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse", DoNotGenerateAcw=true)]
public sealed class ReaderResponse : global::Java.Lang.Enum {

	[global::Android.Runtime.Register ("Error")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse Error {
		get {
			// The field key is the name plus its JNI type descriptor. GetObject receives the local
			// reference with TransferLocalRef, so the reference is released once the wrapper has
			// its own.
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse>(_members.StaticFields.GetObjectValue ("Error.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("NotSupport")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse NotSupport {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse>(_members.StaticFields.GetObjectValue ("NotSupport.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("Success")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse Success {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse>(_members.StaticFields.GetObjectValue ("Success.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// Exposes the cached JNI class handle from _members to internal callers. It is the same value
	/// ThresholdClass returns.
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
	/// The runtime calls this when it wraps a Java object it already holds. transfer states whether
	/// the wrapper becomes responsible for releasing javaReference.
	/// </summary>
	internal ReaderResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Every member of this class resolves through this table, so the JNI class name must match the
	/// Java enum exactly.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse", typeof (ReaderResponse));

	unsafe public int Value {
		[global::Android.Runtime.Register ("getValue", "()I", "")]
		get {
			const string __id = "getValue.()I";
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}
	}

	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse;", "")]
	public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse ValueOf (string value)
	{
		// The Java string built from value is a local reference that the finally block deletes on
		// both the normal path and the throwing path.
		IntPtr native_value = JNIEnv.NewString (value);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// Java enum valueOf accepts only an exact constant name and throws otherwise, never
			// returning null. That is why the wrapped result carries the non-null marker.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse;", __args);
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

	[global::Android.Runtime.Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse;", "")]
	public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse[] Values ()
	{
		const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/ReaderResponse;";
		// null is passed because values() takes no arguments. GetArray copies the Java array into
		// managed wrappers, and TransferLocalRef frees the Java array reference.
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.ReaderResponse));
	}
}
