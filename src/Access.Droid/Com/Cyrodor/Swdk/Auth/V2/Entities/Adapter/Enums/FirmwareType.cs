/*
 * Exposes a Java enum as a managed class. Each static property fetches one Java enum constant,
 * ValueOf turns a constant name into its object, and Values lists the constants. Value reads a
 * long that the Java side keeps for each constant. All members reach Java through the static
 * _members table, which holds the JNI class name and caches field and method lookups. Nothing is
 * cached per constant on the managed side, so each property get goes back to Java and reads the
 * static field again.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums;

/// <summary>
/// DoNotGenerateAcw is set because the Java class already exists, so no Java-side wrapper is
/// generated for it.
/// </summary>
[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType", DoNotGenerateAcw=true)]
public sealed class FirmwareType : global::Java.Lang.Enum {

	[global::Android.Runtime.Register ("Application")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType Application {
		get {
			// The lookup key is the field name followed by its JNI type descriptor. The local
			// reference returned by the read goes to GetObject with TransferLocalRef, so it is
			// released once the wrapper holds its own reference.
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType>(_members.StaticFields.GetObjectValue ("Application.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("BootLoader")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType BootLoader {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType>(_members.StaticFields.GetObjectValue ("BootLoader.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("None")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType None {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType>(_members.StaticFields.GetObjectValue ("None.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("SoftDevice")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType SoftDevice {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType>(_members.StaticFields.GetObjectValue ("SoftDevice.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("STMApplication")]
	public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType STMApplication {
		get {
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType>(_members.StaticFields.GetObjectValue ("STMApplication.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// This is the same cached JNI class handle that ThresholdClass returns, exposed for internal
	/// callers.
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
	/// The binding runtime calls this when it wraps a Java object it already has, such as a
	/// constant read by the properties above. transfer says who must release javaReference.
	/// </summary>
	internal FirmwareType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType", typeof (FirmwareType));

	/// <summary>
	/// Calls Java getValue with signature ()J, so the result is a 64-bit long. The call is
	/// nonvirtual, so the getValue declared on FirmwareType is the one that runs.
	/// </summary>
	unsafe public long Value {
		[global::Android.Runtime.Register ("getValue", "()J", "")]
		get {
			const string __id = "getValue.()J";
			return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
		}
	}

	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;", "")]
	public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType ValueOf (string value)
	{
		// NewString creates a local Java string reference from value. The finally block deletes it
		// whether valueOf returns or throws.
		IntPtr native_value = JNIEnv.NewString (value);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// Java enum valueOf needs an exact constant name and throws rather than returning null
			// when no constant matches. That is why the result is marked non-null.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;", __args);
			return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

	[global::Android.Runtime.Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;", "")]
	public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType[] Values ()
	{
		const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/FirmwareType;";
		// values() takes no arguments, so null is passed. GetArray copies the returned Java array
		// into a managed array of wrappers, and TransferLocalRef releases the Java array
		// reference.
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.FirmwareType));
	}
}
