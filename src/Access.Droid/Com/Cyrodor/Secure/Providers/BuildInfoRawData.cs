/*
 * Wraps a Java object of the registered class that is built from twelve strings. It exposes string
 * getters, a list of Android Pair objects, ComponentN accessors and a copy method, all through
 * JNI. Three private helpers carry the repeated work. NewStrings turns managed strings into JNI
 * local references in argument order, DeleteStrings frees them, and InvokeString calls a Java
 * method with no arguments and converts the returned reference to a managed string. The
 * constructor and Copy share the StringArgs signature fragment, so both must keep exactly twelve
 * string parameters in the order they fill the argument array. Every call goes through the static
 * _members table for the Java class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Util;

namespace Com.Cyrodor.Secure.Providers;

[Register("com/cyrodor/secure/providers/BuildInfoRawData", DoNotGenerateAcw = true)]
public sealed class BuildInfoRawData : Java.Lang.Object {
    /// <summary>
    /// Twelve concatenated String descriptors, one for each parameter. The constructor signature,
    /// the Register attributes and Copy's member key all use this fragment, so adding or removing a
    /// string parameter means changing it too, or the signature will not match the Java method.
    /// </summary>
    private const string StringArgs = "Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;";

    /// <summary>
    /// Handle of the Java class that _members resolved; ThresholdClass below returns the same
    /// handle.
    /// </summary>
    internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Java.Interop.JniPeerMembers JniPeerMembers => _members;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    /// <summary>
    /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and which
    /// managed type this wrapper stands for.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Type ThresholdType => _members.ManagedPeerType;

    /// <summary>
    /// Wraps an existing Java reference; transfer says whether this wrapper takes over that
    /// reference or leaves it with the caller.
    /// </summary>
    internal BuildInfoRawData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
    }

    [Register(".ctor", "(" + StringArgs + ")V", "")]
    public unsafe BuildInfoRawData(string p0, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
        const string signature = "(" + StringArgs + ")V";
        // A handle that is already set means a Java peer exists, so the Java constructor must not
        // run a second time.
        if (Handle != IntPtr.Zero) {
            return;
        }
        // nativeStrings[0] holds p0 and nativeStrings[11] holds p11. The loop copies them into
        // args in the same order, which the signature requires.
        IntPtr[] nativeStrings = NewStrings(p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11);
        try {
            // The array length is always twelve here, so the stack allocation stays small.
            Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[nativeStrings.Length];
            for (int index = 0; index < nativeStrings.Length; index++) {
                args[index] = new Java.Interop.JniArgumentValue(nativeStrings[index]);
            }
            // StartCreateInstance allocates the Java object, and SetHandle binds it to this
            // wrapper, which takes over the local reference. Only after that does
            // FinishCreateInstance run the Java constructor.
            Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, args);
        } finally {
            // Frees all twelve string references, whether creation succeeded or threw.
            DeleteStrings(nativeStrings);
        }
    }

    /// <summary>
    /// Each string getter passes its "getX.()Ljava/lang/String;" key to InvokeString, and the key
    /// must match the Java method's name and signature.
    /// </summary>
    public unsafe string AndroidVersion {
        [Register("getAndroidVersion", "()Ljava/lang/String;", "")]
        get => InvokeString("getAndroidVersion.()Ljava/lang/String;");
    }

    public unsafe string Brand {
        [Register("getBrand", "()Ljava/lang/String;", "")]
        get => InvokeString("getBrand.()Ljava/lang/String;");
    }

    public unsafe string Fingerprint {
        [Register("getFingerprint", "()Ljava/lang/String;", "")]
        get => InvokeString("getFingerprint.()Ljava/lang/String;");
    }

    public unsafe string Host {
        [Register("getHost", "()Ljava/lang/String;", "")]
        get => InvokeString("getHost.()Ljava/lang/String;");
    }

    public unsafe string KernelVersion {
        [Register("getKernelVersion", "()Ljava/lang/String;", "")]
        get => InvokeString("getKernelVersion.()Ljava/lang/String;");
    }

    public unsafe string Manufacturer {
        [Register("getManufacturer", "()Ljava/lang/String;", "")]
        get => InvokeString("getManufacturer.()Ljava/lang/String;");
    }

    public unsafe string Model {
        [Register("getModel", "()Ljava/lang/String;", "")]
        get => InvokeString("getModel.()Ljava/lang/String;");
    }

    public unsafe System.Collections.Generic.IList<Android.Util.Pair> RawData {
        [Register("getRawData", "()Ljava/util/List;", "")]
        get => Android.Runtime.JavaList<Android.Util.Pair>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getRawData.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
    }

    public unsafe string ScreenBrightness {
        [Register("getScreenBrightness", "()Ljava/lang/String;", "")]
        get => InvokeString("getScreenBrightness.()Ljava/lang/String;");
    }

    public unsafe string ScreenInches {
        [Register("getScreenInches", "()Ljava/lang/String;", "")]
        get => InvokeString("getScreenInches.()Ljava/lang/String;");
    }

    public unsafe string ScreenOffTimeout {
        [Register("getScreenOffTimeout", "()Ljava/lang/String;", "")]
        get => InvokeString("getScreenOffTimeout.()Ljava/lang/String;");
    }

    public unsafe string ScreenResolution {
        [Register("getScreenResolution", "()Ljava/lang/String;", "")]
        get => InvokeString("getScreenResolution.()Ljava/lang/String;");
    }

    public unsafe string SdkVersion {
        [Register("getSdkVersion", "()Ljava/lang/String;", "")]
        get => InvokeString("getSdkVersion.()Ljava/lang/String;");
    }

    /// <summary>
    /// The ComponentN methods appear in text order (1, 10, 11, 12, 2 and so on), but each one calls
    /// only the Java method named in its own key.
    /// </summary>
    [Register("component1", "()Ljava/lang/String;", "")]
    public string Component1() {
        return InvokeString("component1.()Ljava/lang/String;");
    }

    [Register("component10", "()Ljava/lang/String;", "")]
    public string Component10() {
        return InvokeString("component10.()Ljava/lang/String;");
    }

    [Register("component11", "()Ljava/lang/String;", "")]
    public string Component11() {
        return InvokeString("component11.()Ljava/lang/String;");
    }

    [Register("component12", "()Ljava/lang/String;", "")]
    public string Component12() {
        return InvokeString("component12.()Ljava/lang/String;");
    }

    [Register("component2", "()Ljava/lang/String;", "")]
    public string Component2() {
        return InvokeString("component2.()Ljava/lang/String;");
    }

    [Register("component3", "()Ljava/lang/String;", "")]
    public string Component3() {
        return InvokeString("component3.()Ljava/lang/String;");
    }

    [Register("component4", "()Ljava/lang/String;", "")]
    public string Component4() {
        return InvokeString("component4.()Ljava/lang/String;");
    }

    [Register("component5", "()Ljava/lang/String;", "")]
    public string Component5() {
        return InvokeString("component5.()Ljava/lang/String;");
    }

    [Register("component6", "()Ljava/lang/String;", "")]
    public string Component6() {
        return InvokeString("component6.()Ljava/lang/String;");
    }

    [Register("component7", "()Ljava/lang/String;", "")]
    public string Component7() {
        return InvokeString("component7.()Ljava/lang/String;");
    }

    [Register("component8", "()Ljava/lang/String;", "")]
    public string Component8() {
        return InvokeString("component8.()Ljava/lang/String;");
    }

    [Register("component9", "()Ljava/lang/String;", "")]
    public string Component9() {
        return InvokeString("component9.()Ljava/lang/String;");
    }

    [Register("copy", "(" + StringArgs + ")Lcom/cyrodor/secure/providers/BuildInfoRawData;", "")]
    public unsafe BuildInfoRawData Copy(string p0, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11) {
        // Same argument handling as the constructor: twelve string references in order, freed in
        // the finally block.
        IntPtr[] nativeStrings = NewStrings(p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11);
        try {
            Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[nativeStrings.Length];
            for (int index = 0; index < nativeStrings.Length; index++) {
                args[index] = new Java.Interop.JniArgumentValue(nativeStrings[index]);
            }
            // The key is the method name, a dot, then the full JNI signature. Here it is a
            // constant built from StringArgs and must match the Register attribute above.
            Java.Interop.JniObjectReference reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(" + StringArgs + ")Lcom/cyrodor/secure/providers/BuildInfoRawData;", this, args);
            // GetObject wraps the returned reference in a managed BuildInfoRawData and takes over
            // the local reference.
            return GetObject<BuildInfoRawData>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            DeleteStrings(nativeStrings);
        }
    }

    /// <summary>
    /// A null argument pointer means the Java method takes no arguments. TransferLocalRef lets
    /// GetString release the returned reference after copying the text.
    /// </summary>
    private unsafe string InvokeString(string encodedMember) {
        return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null).Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// The params array lets callers pass the twelve values separately; handles[i] is the local
    /// reference for values[i].
    /// </summary>
    private static IntPtr[] NewStrings(params string[] values) {
        var handles = new IntPtr[values.Length];
        for (int index = 0; index < values.Length; index++) {
            handles[index] = JNIEnv.NewString(values[index]);
        }
        return handles;
    }

    /// <summary>
    /// Deletes each reference that NewStrings created; callers run this from a finally block.
    /// </summary>
    private static void DeleteStrings(IntPtr[] handles) {
        foreach (IntPtr handle in handles) {
            JNIEnv.DeleteLocalRef(handle);
        }
    }

    /// <summary>
    /// One table for the class, keyed by its JNI class name; every JNI call in this class resolves
    /// its method through it.
    /// </summary>
    private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/cyrodor/secure/providers/BuildInfoRawData", typeof(BuildInfoRawData));
}
