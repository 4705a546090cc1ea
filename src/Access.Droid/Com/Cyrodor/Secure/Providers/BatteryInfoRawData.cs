/*
 * Wraps a Java object of the registered class so that managed code can build one from two strings,
 * two ints and a string, and can read its values back through JNI calls. Every member goes through
 * the static _members table, which resolves the Java class and its methods by "name.signature"
 * keys. The getters and the ComponentN methods call Java methods nonvirtually on this instance and
 * turn any returned string reference into a managed string. The public constructor and Copy both
 * turn their three string arguments into JNI local references and pack all five arguments into a
 * stack array in Java parameter order. They then call Java and delete those references in a
 * finally block.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;

namespace Com.Cyrodor.Secure.Providers;

[Register("com/cyrodor/secure/providers/BatteryInfoRawData", DoNotGenerateAcw = true)]
public sealed class BatteryInfoRawData : Java.Lang.Object {
    /// <summary>
    /// Handle of the Java class that _members resolved; ThresholdClass below returns the same
    /// handle.
    /// </summary>
    internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Java.Interop.JniPeerMembers JniPeerMembers => _members;

    /// <summary>
    /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and which
    /// managed type this wrapper stands for.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Type ThresholdType => _members.ManagedPeerType;

    /// <summary>
    /// Wraps an existing Java reference; transfer says whether this wrapper takes over that
    /// reference or leaves it with the caller.
    /// </summary>
    internal BatteryInfoRawData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
    }

    [Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;)V", "")]
    public unsafe BatteryInfoRawData(string p0, string p1, int p2, int p3, string p4) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
        const string signature = "(Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;)V";
        // A handle that is already set means a Java peer exists, so the Java constructor must not
        // run a second time.
        if (Handle != IntPtr.Zero) {
            return;
        }
        // Only the string arguments need local references; p2 and p3 go into the argument array as
        // plain ints.
        IntPtr nativeP0 = JNIEnv.NewString(p0);
        IntPtr nativeP1 = JNIEnv.NewString(p1);
        IntPtr nativeP4 = JNIEnv.NewString(p4);
        try {
            // The slots must follow the signature exactly: String, String, int, int, String in
            // slots 0 to 4, or Java receives mismatched values.
            Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[5];
            args[0] = new Java.Interop.JniArgumentValue(nativeP0);
            args[1] = new Java.Interop.JniArgumentValue(nativeP1);
            args[2] = new Java.Interop.JniArgumentValue(p2);
            args[3] = new Java.Interop.JniArgumentValue(p3);
            args[4] = new Java.Interop.JniArgumentValue(nativeP4);
            // StartCreateInstance allocates the Java object, and SetHandle binds it to this
            // wrapper, which takes over the local reference. Only after that does
            // FinishCreateInstance run the Java constructor.
            Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, args);
        } finally {
            // These deletes run on success and on exception, so no string reference leaks.
            JNIEnv.DeleteLocalRef(nativeP0);
            JNIEnv.DeleteLocalRef(nativeP1);
            JNIEnv.DeleteLocalRef(nativeP4);
        }
    }

    public unsafe string Health {
        [Register("getHealth", "()Ljava/lang/String;", "")]
        get => JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getHealth.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
    }

    public unsafe int Level {
        [Register("getLevel", "()I", "")]
        get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getLevel.()I", this, null);
    }

    public unsafe string Status {
        [Register("getStatus", "()Ljava/lang/String;", "")]
        get => JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getStatus.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
    }

    public unsafe int Temp {
        [Register("getTemp", "()I", "")]
        get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getTemp.()I", this, null);
    }

    public unsafe string TotalCapacity {
        [Register("getTotalCapacity", "()Ljava/lang/String;", "")]
        get => JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getTotalCapacity.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Component1 to Component5 call the Java methods of those names, and their return types match
    /// the constructor's five parameters in order: string, string, int, int, string.
    /// </summary>
    [Register("component1", "()Ljava/lang/String;", "")]
    public unsafe string Component1() {
        return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
    }

    [Register("component2", "()Ljava/lang/String;", "")]
    public unsafe string Component2() {
        return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component2.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
    }

    [Register("component3", "()I", "")]
    public unsafe int Component3() {
        return _members.InstanceMethods.InvokeNonvirtualInt32Method("component3.()I", this, null);
    }

    [Register("component4", "()I", "")]
    public unsafe int Component4() {
        return _members.InstanceMethods.InvokeNonvirtualInt32Method("component4.()I", this, null);
    }

    [Register("component5", "()Ljava/lang/String;", "")]
    public unsafe string Component5() {
        return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component5.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Copy packs its arguments the same way as the constructor, calls the Java copy method, and
    /// returns a new wrapper.
    /// </summary>
    [Register("copy", "(Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;)Lcom/cyrodor/secure/providers/BatteryInfoRawData;", "")]
    public unsafe BatteryInfoRawData Copy(string p0, string p1, int p2, int p3, string p4) {
        IntPtr nativeP0 = JNIEnv.NewString(p0);
        IntPtr nativeP1 = JNIEnv.NewString(p1);
        IntPtr nativeP4 = JNIEnv.NewString(p4);
        try {
            Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[5];
            args[0] = new Java.Interop.JniArgumentValue(nativeP0);
            args[1] = new Java.Interop.JniArgumentValue(nativeP1);
            args[2] = new Java.Interop.JniArgumentValue(p2);
            args[3] = new Java.Interop.JniArgumentValue(p3);
            args[4] = new Java.Interop.JniArgumentValue(nativeP4);
            Java.Interop.JniObjectReference reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;)Lcom/cyrodor/secure/providers/BatteryInfoRawData;", this, args);
            // GetObject wraps the returned reference in a managed BatteryInfoRawData and takes
            // over the local reference.
            return GetObject<BatteryInfoRawData>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            JNIEnv.DeleteLocalRef(nativeP0);
            JNIEnv.DeleteLocalRef(nativeP1);
            JNIEnv.DeleteLocalRef(nativeP4);
        }
    }

    /// <summary>
    /// One table for the class, keyed by its JNI class name; every JNI call in this class resolves
    /// its method through it.
    /// </summary>
    private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/cyrodor/secure/providers/BatteryInfoRawData", typeof(BatteryInfoRawData));
}
