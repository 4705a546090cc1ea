/*
 * Exposes a Java file-system helper to C# by forwarding each property and method through JNI to
 * the Java class registered below; no file logic runs on the managed side. Callers reach the Java
 * object through Instance. Each member then packs its arguments into a stack buffer, calls the
 * Java method non-virtually using a name-and-signature key looked up in the shared _members table,
 * and wraps whatever reference comes back. Most operations come in two overloads, one taking a
 * PathComponent peer and one taking a plain string path. Temporary Java strings and arrays are
 * freed in finally blocks, and GC.KeepAlive holds peer arguments until each call returns.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Cyrodor.Swdk.Utils.File.System;

/// <summary>
/// Binds this wrapper to the Java class by its JNI name. DoNotGenerateAcw means no Java callable
/// wrapper is emitted for it, so the Java class must already be packaged with the app.
/// </summary>
[Register("com/cyrodor/swdk/utils/file/system/FileSystem", DoNotGenerateAcw=true)]
public sealed class FileSystem : Java.Lang.Object
{
    /// <summary>
    /// Reads the Java static field INSTANCE on every access and caches nothing here. The field read
    /// yields a local reference, which GetObject takes over because of TransferLocalRef, so the
    /// wrapper owns and releases it. Whatever the field holds at that moment is what callers get.
    /// </summary>
    [Register("INSTANCE")]
    public static FileSystem Instance => global::Java.Lang.Object.GetObject<FileSystem>(_members.StaticFields.GetObjectValue("INSTANCE.Lcom/cyrodor/swdk/utils/file/system/FileSystem;").Handle, JniHandleOwnership.TransferLocalRef);

    /// <summary>
    /// JNI class handle for the Java type, taken from the shared member table. The new modifier
    /// hides the base class's class_ref, so code that names this type gets this Java class rather
    /// than java.lang.Object.
    /// </summary>
    internal static new IntPtr class_ref {
        get {
            return _members.JniPeerType.PeerReference.Handle;
        }
    }

    /// <summary>
    /// Gives the base class this type's member table, so its field and method lookups resolve
    /// against this Java class. It is hidden from the debugger and from editor completion.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get {
            return _members;
        }
    }

    /// <summary>
    /// Tells the base class which Java class marks this binding's boundary. It reads the same
    /// handle as class_ref, so the two never disagree.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass {
        get {
            return _members.JniPeerType.PeerReference.Handle;
        }
    }

    /// <summary>
    /// Managed counterpart of ThresholdClass. The table was built with typeof(FileSystem), so this
    /// reports this sealed type.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType {
        get {
            return _members.ManagedPeerType;
        }
    }

    /// <summary>
    /// Used by the runtime to wrap an existing Java reference, for example when GetObject in
    /// Instance wraps the field value. transfer says whether the wrapper takes over, copies or
    /// leaves the incoming reference. It is internal, so C# callers never create a fresh Java
    /// FileSystem themselves.
    /// </summary>
    internal FileSystem(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// One lookup table per type, keyed by the JNI class name. Every member below finds its Java
    /// method here by an exact name-plus-signature string. A mistyped __id is therefore not caught
    /// at compile time and only fails when that member is first called.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/utils/file/system/FileSystem", typeof (FileSystem));

    /// <summary>
    /// Each read crosses JNI and calls the Java getter again, because nothing is cached. Callers
    /// that use the directory often may want to keep the result themselves.
    /// </summary>
    public unsafe Path CachesDirectory {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='getCachesDirectory' and count(parameter)=0]"
        [Register ("getCachesDirectory", "()Lcom/cyrodor/swdk/utils/file/system/Path;", "")]
        get {
            // The key is the Java method name, a dot, then the JNI signature. The empty () means
            // no parameters, and the L...Path; part after it means the method returns a Java Path
            // object.
            const string __id = "getCachesDirectory.()Lcom/cyrodor/swdk/utils/file/system/Path;";
            // The args pointer is null because the method takes no parameters. If Java returns
            // null, the handle is zero and GetObject yields null even though the property type is
            // not marked nullable.
            return global::Java.Lang.Object.GetObject<Path>(_members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Same pattern as CachesDirectory but calls getContentsDirectory. Every read is a fresh JNI
    /// call, and the returned local reference is owned by the Path wrapper.
    /// </summary>
    public unsafe Path ContentsDirectory {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='getContentsDirectory' and count(parameter)=0]"
        [Register ("getContentsDirectory", "()Lcom/cyrodor/swdk/utils/file/system/Path;", "")]
        get {
            // This key differs from the caches getter only in the method name; the signature ()
            // returning Path is identical.
            const string __id = "getContentsDirectory.()Lcom/cyrodor/swdk/utils/file/system/Path;";
            return global::Java.Lang.Object.GetObject<Path>(_members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Third directory getter with the same no-argument shape. A null return from Java becomes a
    /// null Path here, as in the other two.
    /// </summary>
    public unsafe Path TemporaryDirectory {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='getTemporaryDirectory' and count(parameter)=0]"
        [Register ("getTemporaryDirectory", "()Lcom/cyrodor/swdk/utils/file/system/Path;", "")]
        get {
            const string __id = "getTemporaryDirectory.()Lcom/cyrodor/swdk/utils/file/system/Path;";
            return global::Java.Lang.Object.GetObject<Path>(_members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='appendFile' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='com.cyrodor.swdk.utils.file.system.ContentEncoding']]"
    [Register ("appendFile", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Ljava/lang/String;ZLcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Z", "")]
    public unsafe bool AppendFile (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent, string? contents, bool create, global::Com.Cyrodor.Swdk.Utils.File.System.ContentEncoding? encoding)
    {
        // Copies the managed string into a new Java string local reference before the try begins.
        // A null contents gives a zero handle, which Java receives as null.
        IntPtr native_contents = JNIEnv.NewString (contents);
        // Decoding the signature: the parameters are PathComponent, String, Z (the boolean create
        // flag) and ContentEncoding, and the final Z after the parenthesis is the boolean return
        // value.
        const string __id = "appendFile.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Ljava/lang/String;ZLcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Z";
        try {
            // The four-slot buffer lives on the stack, so it needs no freeing but must not outlive
            // this call. Slot order has to match the parameter order in the signature exactly.
            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            // A null peer is sent as a zero handle, which Java sees as null. Otherwise the peer's
            // existing handle is passed directly, with no new reference created for it.
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            __args [1] = new JniArgumentValue (native_contents);
            // create travels as a JNI boolean; its effect is decided by the Java method.
            __args [2] = new JniArgumentValue (create);
            __args [3] = new JniArgumentValue ((encoding == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoding).Handle);
            // A non-virtual call invokes this exact Java class's method even if the Java object
            // belongs to a subclass that overrides it.
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            // Frees the temporary string whether the call returned or threw. Without this, each
            // call would leave a local reference behind until the thread returns to Java, and a
            // long loop could exhaust the local-reference table.
            JNIEnv.DeleteLocalRef (native_contents);
            // Keeps the peer reachable until this point, so its finalizer cannot release the Java
            // handle while the call may still be using it.
            GC.KeepAlive (pathComponent);
            GC.KeepAlive (encoding);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='appendFile' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='com.cyrodor.swdk.utils.file.system.ContentEncoding']]"
    [Register ("appendFile", "(Ljava/lang/String;Ljava/lang/String;ZLcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Z", "")]
    public unsafe bool AppendFile (string? path, string? contents, bool create, global::Com.Cyrodor.Swdk.Utils.File.System.ContentEncoding? encoding)
    {
        // The string-path overload differs from the one above only in how the first argument is
        // marshalled: it becomes a fresh Java string rather than an existing peer handle.
        IntPtr native_path = JNIEnv.NewString (path);
        IntPtr native_contents = JNIEnv.NewString (contents);
        const string __id = "appendFile.(Ljava/lang/String;Ljava/lang/String;ZLcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue (native_path);
            __args [1] = new JniArgumentValue (native_contents);
            __args [2] = new JniArgumentValue (create);
            __args [3] = new JniArgumentValue ((encoding == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoding).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            // Both temporary strings are deleted here. The encoding is a peer this method does not
            // own, so it is kept alive instead of being freed.
            JNIEnv.DeleteLocalRef (native_path);
            JNIEnv.DeleteLocalRef (native_contents);
            GC.KeepAlive (encoding);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='copyFile' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent'] and parameter[2][@type='com.cyrodor.swdk.utils.file.system.PathComponent']]"
    [Register ("copyFile", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z", "")]
    public unsafe bool CopyFile (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? srcPathComponent, global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? destPathComponent)
    {
        // No temporaries are created in this overload, so the finally block only keeps the two
        // peers alive. Either peer may be null, in which case it is passed to Java as null.
        const string __id = "copyFile.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue ((srcPathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) srcPathComponent).Handle);
            __args [1] = new JniArgumentValue ((destPathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) destPathComponent).Handle);
            // The boolean comes straight from Java; the managed side adds no checks or meaning to
            // it.
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            GC.KeepAlive (srcPathComponent);
            GC.KeepAlive (destPathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='copyFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
    [Register ("copyFile", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
    public unsafe bool CopyFile (string? srcPath, string? destPath)
    {
        // Source and destination each become their own local reference, and both are released in
        // finally. No KeepAlive is needed because no managed peers are passed.
        IntPtr native_srcPath = JNIEnv.NewString (srcPath);
        IntPtr native_destPath = JNIEnv.NewString (destPath);
        const string __id = "copyFile.(Ljava/lang/String;Ljava/lang/String;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (native_srcPath);
            __args [1] = new JniArgumentValue (native_destPath);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef (native_srcPath);
            JNIEnv.DeleteLocalRef (native_destPath);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='exists' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent']]"
    [Register ("exists", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z", "")]
    public unsafe bool Exists (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent)
    {
        // The signature takes one PathComponent and returns Z, a boolean.
        const string __id = "exists.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            // A null pathComponent still reaches Java, as null; nothing on this side rejects it
            // first.
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            GC.KeepAlive (pathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='exists' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("exists", "(Ljava/lang/String;)Z", "")]
    public unsafe bool Exists (string? path)
    {
        // A string path is converted to a Java string, and that local reference is deleted once
        // the call finishes, whatever its outcome.
        IntPtr native_path = JNIEnv.NewString (path);
        const string __id = "exists.(Ljava/lang/String;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_path);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='initialize' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
    [Register ("initialize", "(Landroid/content/Context;)V", "")]
    public unsafe void Initialize (global::Android.Content.Context? context)
    {
        // The signature ends in V, so the Java method returns nothing and the void invoke is used
        // below.
        const string __id = "initialize.(Landroid/content/Context;)V";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The Context is passed by its peer handle. Activities and the Application are Context
            // subclasses, so either can be supplied; null is passed through as Java null.
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
        } finally {
            // Keeps the Context wrapper alive across the call, which matters if the caller's own
            // reference to it is temporary.
            GC.KeepAlive (context);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='mkdir' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent'] and parameter[2][@type='boolean']]"
    [Register ("mkdir", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Z)Z", "")]
    public unsafe bool Mkdir (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent, bool recursive)
    {
        // The signature (PathComponent, Z) returns Z. The recursive flag is the second JNI
        // argument, after the path.
        const string __id = "mkdir.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Z)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            // recursive is passed as a plain JNI boolean; how the directory tree is handled is up
            // to the Java method.
            __args [1] = new JniArgumentValue (recursive);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            GC.KeepAlive (pathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='mkdir' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
    [Register ("mkdir", "(Ljava/lang/String;Z)Z", "")]
    public unsafe bool Mkdir (string? path, bool recursive)
    {
        // Same call as the overload above, with the path marshalled as a temporary Java string
        // that is freed in finally.
        IntPtr native_path = JNIEnv.NewString (path);
        const string __id = "mkdir.(Ljava/lang/String;Z)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (native_path);
            __args [1] = new JniArgumentValue (recursive);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='moveFile' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent'] and parameter[2][@type='com.cyrodor.swdk.utils.file.system.PathComponent']]"
    [Register ("moveFile", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z", "")]
    public unsafe bool MoveFile (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? srcPathComponent, global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? destPathComponent)
    {
        // Two peer arguments and a boolean result, marshalled exactly like CopyFile but dispatched
        // to Java's moveFile.
        const string __id = "moveFile.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue ((srcPathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) srcPathComponent).Handle);
            __args [1] = new JniArgumentValue ((destPathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) destPathComponent).Handle);
            // The return value is forwarded unchanged from Java.
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            GC.KeepAlive (srcPathComponent);
            GC.KeepAlive (destPathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='moveFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
    [Register ("moveFile", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
    public unsafe bool MoveFile (string? srcPath, string? destPath)
    {
        // Both path strings are created before the try block and released together in finally
        // after the call.
        IntPtr native_srcPath = JNIEnv.NewString (srcPath);
        IntPtr native_destPath = JNIEnv.NewString (destPath);
        const string __id = "moveFile.(Ljava/lang/String;Ljava/lang/String;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (native_srcPath);
            __args [1] = new JniArgumentValue (native_destPath);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef (native_srcPath);
            JNIEnv.DeleteLocalRef (native_destPath);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='readDir' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent']]"
    [Register ("readDir", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Ljava/util/List;", "")]
    public unsafe global::System.Collections.Generic.IList<global::Com.Cyrodor.Swdk.Utils.File.System.StatResult>? ReadDir (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent)
    {
        // The Java method returns a java.util.List whose elements are surfaced as StatResult, the
        // same type that Stat returns for a single entry.
        const string __id = "readDir.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Ljava/util/List;";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
            // FromJniHandle wraps the returned Java list in a JavaList, so the managed IList views
            // the Java list instead of holding a separate copy. Ownership of the local reference
            // passes to that wrapper, and a zero handle yields null.
            return global::Android.Runtime.JavaList<global::Com.Cyrodor.Swdk.Utils.File.System.StatResult>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            GC.KeepAlive (pathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='readDir' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("readDir", "(Ljava/lang/String;)Ljava/util/List;", "")]
    public unsafe global::System.Collections.Generic.IList<global::Com.Cyrodor.Swdk.Utils.File.System.StatResult>? ReadDir (string? path)
    {
        // String-path form of ReadDir. The list result is wrapped the same way, and the temporary
        // path string is deleted afterwards.
        IntPtr native_path = JNIEnv.NewString (path);
        const string __id = "readDir.(Ljava/lang/String;)Ljava/util/List;";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_path);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
            return global::Android.Runtime.JavaList<global::Com.Cyrodor.Swdk.Utils.File.System.StatResult>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='readFile' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent']]"
    [Register ("readFile", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)[B", "")]
    public unsafe byte[]? ReadFile (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent)
    {
        // In the signature, [B is a Java byte array, so this overload returns raw file bytes.
        const string __id = "readFile.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)[B";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
            // GetArray copies the Java byte[] into a new managed byte[]. TransferLocalRef makes it
            // delete the Java reference afterwards, and a zero handle gives null.
            return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
        } finally {
            GC.KeepAlive (pathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='readFile' and count(parameter)=2 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent'] and parameter[2][@type='com.cyrodor.swdk.utils.file.system.ContentEncoding']]"
    [Register ("readFile", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Lcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Ljava/lang/String;", "")]
    public unsafe string? ReadFile (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent, global::Com.Cyrodor.Swdk.Utils.File.System.ContentEncoding? encoding)
    {
        // Adding an encoding changes the Java return type from byte[] to String, which is why this
        // overload returns string? rather than bytes.
        const string __id = "readFile.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Lcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Ljava/lang/String;";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            // A null encoding is passed as Java null; no default is chosen on the managed side.
            __args [1] = new JniArgumentValue ((encoding == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoding).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
            // GetString converts the Java string into a managed string and releases the local
            // reference. A Java null gives null.
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            GC.KeepAlive (pathComponent);
            GC.KeepAlive (encoding);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='readFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("readFile", "(Ljava/lang/String;)[B", "")]
    public unsafe byte[]? ReadFile (string? path)
    {
        // Byte-returning read addressed by a string path. The path string is freed after the array
        // has been copied out.
        IntPtr native_path = JNIEnv.NewString (path);
        const string __id = "readFile.(Ljava/lang/String;)[B";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_path);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
            return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='readFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyrodor.swdk.utils.file.system.ContentEncoding']]"
    [Register ("readFile", "(Ljava/lang/String;Lcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Ljava/lang/String;", "")]
    public unsafe string? ReadFile (string? path, global::Com.Cyrodor.Swdk.Utils.File.System.ContentEncoding? encoding)
    {
        // Text read by string path. Only the path is a temporary here; the encoding is a
        // caller-owned peer and is kept alive rather than deleted.
        IntPtr native_path = JNIEnv.NewString (path);
        const string __id = "readFile.(Ljava/lang/String;Lcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Ljava/lang/String;";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (native_path);
            __args [1] = new JniArgumentValue ((encoding == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoding).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
            GC.KeepAlive (encoding);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='stat' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent']]"
    [Register ("stat", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Lcom/cyrodor/swdk/utils/file/system/StatResult;", "")]
    public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.StatResult? Stat (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent)
    {
        // Returns a single StatResult peer for one path; ReadDir returns a list of the same type.
        const string __id = "stat.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Lcom/cyrodor/swdk/utils/file/system/StatResult;";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
            // GetObject wraps the Java StatResult and owns its reference. A Java null becomes a
            // null result.
            return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.StatResult>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            GC.KeepAlive (pathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='stat' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("stat", "(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/StatResult;", "")]
    public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.StatResult? Stat (string? path)
    {
        // String-path form of Stat, with the usual temporary path string deleted in finally.
        IntPtr native_path = JNIEnv.NewString (path);
        const string __id = "stat.(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/StatResult;";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_path);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.StatResult>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='touch' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent']]"
    [Register ("touch", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z", "")]
    public unsafe bool Touch (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent)
    {
        // Boolean-returning call with one peer argument. The Java method decides what touching an
        // existing or a missing path does.
        const string __id = "touch.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            GC.KeepAlive (pathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='touch' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("touch", "(Ljava/lang/String;)Z", "")]
    public unsafe bool Touch (string? path)
    {
        // String form of Touch. The Java string is created before the try block, so it exists for
        // the whole call and is always freed.
        IntPtr native_path = JNIEnv.NewString (path);
        const string __id = "touch.(Ljava/lang/String;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_path);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='unlink' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent']]"
    [Register ("unlink", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z", "")]
    public unsafe bool Unlink (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent)
    {
        // The signature (PathComponent) returns Z; the result reports Java's outcome for the given
        // path.
        const string __id = "unlink.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            GC.KeepAlive (pathComponent);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='unlink' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("unlink", "(Ljava/lang/String;)Z", "")]
    public unsafe bool Unlink (string? path)
    {
        // String form of Unlink; as in the other string overloads, a null path reaches Java as
        // null.
        IntPtr native_path = JNIEnv.NewString (path);
        const string __id = "unlink.(Ljava/lang/String;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_path);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='writeFile' and count(parameter)=3 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent'] and parameter[2][@type='byte[]'] and parameter[3][@type='boolean']]"
    [Register ("writeFile", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;[BZ)Z", "")]
    public unsafe bool WriteFile (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent, byte[]? contents, bool create)
    {
        // NewArray copies the managed bytes into a new Java byte[]. A null contents gives a zero
        // handle, which is passed to Java as null.
        IntPtr native_contents = JNIEnv.NewArray (contents);
        const string __id = "writeFile.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;[BZ)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            __args [1] = new JniArgumentValue (native_contents);
            __args [2] = new JniArgumentValue (create);
            // The result is the Java boolean from writeFile; create is passed through unchanged as
            // the third argument.
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            // A Java array exists only when contents was not null, so the copy-back and the delete
            // run only in that case.
            if (contents != null) {
                // Copies the Java array back into the caller's byte[], so any change Java made to
                // the buffer during the call appears in contents. This runs even if the call
                // threw.
                JNIEnv.CopyArray (native_contents, contents);
                JNIEnv.DeleteLocalRef (native_contents);
            }
            GC.KeepAlive (pathComponent);
            // Keeps contents reachable until after the copy-back above has finished with it.
            GC.KeepAlive (contents);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='writeFile' and count(parameter)=4 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='com.cyrodor.swdk.utils.file.system.ContentEncoding']]"
    [Register ("writeFile", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Ljava/lang/String;ZLcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Z", "")]
    public unsafe bool WriteFile (global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent? pathComponent, string? contents, bool create, global::Com.Cyrodor.Swdk.Utils.File.System.ContentEncoding? encoding)
    {
        // Text overload: the contents go to Java as a string together with an encoding peer. Java
        // strings cannot be changed, so no copy-back is needed, only the delete.
        IntPtr native_contents = JNIEnv.NewString (contents);
        const string __id = "writeFile.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;Ljava/lang/String;ZLcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue ((pathComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pathComponent).Handle);
            __args [1] = new JniArgumentValue (native_contents);
            __args [2] = new JniArgumentValue (create);
            __args [3] = new JniArgumentValue ((encoding == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoding).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            // Deletes the temporary string; the two peers are kept alive instead, because this
            // method does not own their handles.
            JNIEnv.DeleteLocalRef (native_contents);
            GC.KeepAlive (pathComponent);
            GC.KeepAlive (encoding);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='writeFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='boolean']]"
    [Register ("writeFile", "(Ljava/lang/String;[BZ)Z", "")]
    public unsafe bool WriteFile (string? path, byte[]? contents, bool create)
    {
        // The path string and the contents array are both created before the try block; each is
        // released separately in finally.
        IntPtr native_path = JNIEnv.NewString (path);
        IntPtr native_contents = JNIEnv.NewArray (contents);
        const string __id = "writeFile.(Ljava/lang/String;[BZ)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue (native_path);
            __args [1] = new JniArgumentValue (native_contents);
            __args [2] = new JniArgumentValue (create);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            // The path reference is always deleted, while the array is handled only when it was
            // created, following the same copy-back rule as the PathComponent byte overload.
            JNIEnv.DeleteLocalRef (native_path);
            if (contents != null) {
                JNIEnv.CopyArray (native_contents, contents);
                JNIEnv.DeleteLocalRef (native_contents);
            }
            // Holds the caller's array until the copy-back into it is complete.
            GC.KeepAlive (contents);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='writeFile' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='com.cyrodor.swdk.utils.file.system.ContentEncoding']]"
    [Register ("writeFile", "(Ljava/lang/String;Ljava/lang/String;ZLcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Z", "")]
    public unsafe bool WriteFile (string? path, string? contents, bool create, global::Com.Cyrodor.Swdk.Utils.File.System.ContentEncoding? encoding)
    {
        // Two temporary strings plus an encoding peer. The strings are deleted afterwards, and the
        // peer is kept alive across the call.
        IntPtr native_path = JNIEnv.NewString (path);
        IntPtr native_contents = JNIEnv.NewString (contents);
        const string __id = "writeFile.(Ljava/lang/String;Ljava/lang/String;ZLcom/cyrodor/swdk/utils/file/system/ContentEncoding;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue (native_path);
            __args [1] = new JniArgumentValue (native_contents);
            __args [2] = new JniArgumentValue (create);
            __args [3] = new JniArgumentValue ((encoding == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoding).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef (native_path);
            JNIEnv.DeleteLocalRef (native_contents);
            GC.KeepAlive (encoding);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileSystem']/method[@name='writeFileAppend' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
    [Register ("writeFileAppend", "(Ljava/lang/String;[B)Z", "")]
    public unsafe bool WriteFileAppend (string? absPath, byte[]? byteArray)
    {
        // Unlike AppendFile, this takes raw bytes with no create flag or encoding, and comes only
        // in a string-path form, here named absPath.
        IntPtr native_absPath = JNIEnv.NewString (absPath);
        IntPtr native_byteArray = JNIEnv.NewArray (byteArray);
        const string __id = "writeFileAppend.(Ljava/lang/String;[B)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (native_absPath);
            __args [1] = new JniArgumentValue (native_byteArray);
            // Passes the path and the byte array in that order, as the signature (String, [B)
            // requires, and returns Java's boolean.
            var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef (native_absPath);
            // The byte array is copied back and deleted only when one was created; a null
            // byteArray skipped NewArray's allocation.
            if (byteArray != null) {
                JNIEnv.CopyArray (native_byteArray, byteArray);
                JNIEnv.DeleteLocalRef (native_byteArray);
            }
            GC.KeepAlive (byteArray);
        }
    }

    /// <summary>
    /// Wraps a Java class nested inside FileSystem; $ is the JNI separator for nested classes. It
    /// exposes no members of its own beyond the binding plumbing below, so C# code can only hold
    /// and pass references to it.
    /// </summary>
    [Register ("com/cyrodor/swdk/utils/file/system/FileSystem$WhenMappings", DoNotGenerateAcw=true)]
    public sealed class WhenMappings : Java.Lang.Object
    {
        /// <summary>
        /// Class handle for the nested Java type, hiding the inherited class_ref just as the outer
        /// class does.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the base class the nested type's own member table, not the outer FileSystem table.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Reports the nested class as the boundary for the base class's dispatch checks.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Managed type paired with the handle above: FileSystem.WhenMappings, taken from the
        /// table's registration.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Runtime-only constructor for wrapping an existing Java reference; it is internal, so C#
        /// callers cannot create one.
        /// </summary>
        internal WhenMappings(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Member table keyed by the nested class's JNI name, with $ separating it from FileSystem.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/utils/file/system/FileSystem$WhenMappings", typeof (FileSystem.WhenMappings));
    }
}
