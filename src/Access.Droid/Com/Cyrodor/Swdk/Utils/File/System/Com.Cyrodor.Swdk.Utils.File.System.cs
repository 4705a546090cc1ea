/*
 * Wraps three Java types from the com.cyrodor.swdk.utils.file.system package so managed Android
 * code can use them: the FileType enum, Path, which pairs an absolute and a relative PathComponent
 * and has a nested Companion that builds Path values from strings and Uri objects, and
 * PathComponent, which holds a single string. Apart from the Java handle, no member keeps managed
 * state. Every property and method forwards to Java through JNI, looked up by a "name.signature"
 * key in its type's static JniPeerMembers table. String arguments become JNI local references that
 * are deleted in finally blocks, object arguments are held with GC.KeepAlive until the call
 * returns, and returned references are wrapped with TransferLocalRef so the wrapper owns them.
 * Values move between the types: Path reads and writes PathComponent peers, and the Companion
 * factories return Path or Uri peers.
 */
using System;
using Android.Runtime;

namespace Com.Cyrodor.Swdk.Utils.File.System
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='FileType']"
    [global::Android.Runtime.Register("com/cyrodor/swdk/utils/file/system/FileType", DoNotGenerateAcw = true)]
    public sealed partial class FileType : global::Java.Lang.Enum
    {


        /// <summary>
        /// Each read fetches the Java static field Directory through the member table and wraps the
        /// local reference it returns. Nothing is cached on the managed side, so every access is a
        /// separate JNI field read.
        /// </summary>
        [global::Android.Runtime.Register("Directory")]
        public static global::Com.Cyrodor.Swdk.Utils.File.System.FileType Directory
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.FileType>(_members.StaticFields.GetObjectValue("Directory.Lcom/cyrodor/swdk/utils/file/system/FileType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Same pattern as Directory, reading the Regular field. The key joins the field name and
        /// its JNI type signature, so both must match the Java declaration or the lookup fails at
        /// run time.
        /// </summary>
        [global::Android.Runtime.Register("Regular")]
        public static global::Com.Cyrodor.Swdk.Utils.File.System.FileType Regular
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.FileType>(_members.StaticFields.GetObjectValue("Regular.Lcom/cyrodor/swdk/utils/file/system/FileType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Same pattern again, reading the Unknown field of type FileType.
        /// </summary>
        [global::Android.Runtime.Register("Unknown")]
        public static global::Com.Cyrodor.Swdk.Utils.File.System.FileType Unknown
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.FileType>(_members.StaticFields.GetObjectValue("Unknown.Lcom/cyrodor/swdk/utils/file/system/FileType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Raw JNI handle of the Java FileType class, taken from the member table. Being internal
        /// static, it lets other code in this assembly pass the class reference to JNI without
        /// looking the class up again.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Exposes the shared member table to the Java.Lang.Object base. The two attributes only
        /// hide the property from the debugger view and from default IntelliSense; they do not
        /// change behavior.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report this binding's Java class handle and managed
        /// type to the base class. Both come from the same member table, so they always describe
        /// the same pair of classes.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java FileType reference without creating a Java object; transfer tells
        /// the base whether to take ownership of javaReference. The constructor is internal, so
        /// instances reach callers through GetObject in the members above and below rather than
        /// through direct construction.
        /// </summary>
        internal FileType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// One member table for the type, built from the JNI class name and the managed type. All
        /// lookup keys in this class resolve against it, and static field initialization runs
        /// before any static member reads it, even though the field is declared below the
        /// properties.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/cyrodor/swdk/utils/file/system/FileType", typeof(global::Com.Cyrodor.Swdk.Utils.File.System.FileType));

        /// <summary>
        /// Converts value to a Java string, calls the static Java valueOf with it, and wraps the
        /// constant it returns. Under the Java enum contract, a name that matches no constant makes
        /// valueOf throw, and that reaches the caller as a Java exception. The finally block
        /// deletes the string reference either way.
        /// </summary>
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/FileType;", "")]
        public static unsafe global::Com.Cyrodor.Swdk.Utils.File.System.FileType ValueOf(string? value)
        {
            IntPtr native_value = JNIEnv.NewString(value);
            try
            {
                // A one-slot argument array on the stack holds the string handle. stackalloc
                // memory lasts only for this method, which is long enough because
                // InvokeObjectMethod uses the arguments only during the call.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_value);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/FileType;", __args);
                // TransferLocalRef hands the returned local reference to the wrapper, so this
                // method must not delete it itself.
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.FileType>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_value);
            }
        }

        /// <summary>
        /// Calls the static Java values method with no arguments and converts the returned Java
        /// array into a managed FileType array with one wrapped element per entry. The order is
        /// whatever values() returns, which for a Java enum is declaration order.
        /// </summary>
        [global::Android.Runtime.Register("values", "()[Lcom/cyrodor/swdk/utils/file/system/FileType;", "")]
        public static unsafe global::Com.Cyrodor.Swdk.Utils.File.System.FileType[] Values()
        {
            return (global::Com.Cyrodor.Swdk.Utils.File.System.FileType[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lcom/cyrodor/swdk/utils/file/system/FileType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Cyrodor.Swdk.Utils.File.System.FileType));
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path']"
    [global::Android.Runtime.Register("com/cyrodor/swdk/utils/file/system/Path", DoNotGenerateAcw = true)]
    public sealed partial class Path : global::Java.Lang.Object
    {

        /// <summary>
        /// Same class-handle accessor as on FileType, here for the Java Path class.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java Path reference without creating a new Java object. This is the
        /// constructor GetObject uses when a Java call returns a Path, for example in the Companion
        /// factories.
        /// </summary>
        internal Path(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path']/constructor[@name='Path' and count(parameter)=0]"
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe Path() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base was given a zero handle, so a non-zero handle here means a Java object is
            // already bound to this peer. Creating another one would replace that binding, so
            // construction stops.
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance creates the Java object for the type from GetType(), SetHandle
            // binds its reference to this wrapper and takes ownership, and FinishCreateInstance
            // completes construction with the same signature. The three calls must keep this order
            // and matching signatures.
            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Member table for the Java Path class, shared by all Path instances and used by every
        /// property below.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/cyrodor/swdk/utils/file/system/Path", typeof(global::Com.Cyrodor.Swdk.Utils.File.System.Path));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path']/constructor[@name='Path' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe Path(string? absolutePath, string? relativePath) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as the no-argument constructor: a peer that already has a Java object
            // skips creation.
            if (Handle != IntPtr.Zero)
                return;

            // Both strings become local references that live only for this call. The finally block
            // deletes both after construction, whether it succeeds or throws.
            IntPtr native_absolutePath = JNIEnv.NewString(absolutePath);
            IntPtr native_relativePath = JNIEnv.NewString(relativePath);
            try
            {
                // Arguments follow the JNI signature order, absolute path first and relative path
                // second. Both are strings, so swapping them would pass the type check but build a
                // different Path.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_absolutePath);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_relativePath);
                // Same three-step creation as the no-argument constructor, with the two-string
                // signature used for both the start and finish calls.
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_absolutePath);
                JNIEnv.DeleteLocalRef(native_relativePath);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path.Companion']"
        [global::Android.Runtime.Register("com/cyrodor/swdk/utils/file/system/Path$Companion", DoNotGenerateAcw = true)]
        public sealed partial class Companion : global::Java.Lang.Object
        {

            /// <summary>
            /// Class handle of the nested Java class Path$Companion; the $ is how JNI names a
            /// nested class.
            /// </summary>
            internal static IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing Java Companion reference; GetObject uses it when Java hands back a
            /// Companion object.
            /// </summary>
            internal Companion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Separate member table for Path$Companion. Its method keys are resolved against the
            /// nested class, not against Path.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/cyrodor/swdk/utils/file/system/Path$Companion", typeof(global::Com.Cyrodor.Swdk.Utils.File.System.Path.Companion));

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path.Companion']/constructor[@name='Path.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
            [global::Android.Runtime.Register(".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
            public unsafe Companion(global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Same guard as the Path constructors: creation is skipped when a Java object is
                // already bound.
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    // A null marker becomes a JNI null reference; otherwise its handle is passed.
                    // The marker's type comes from the Kotlin runtime and its value is not used
                    // anywhere else in this wrapper.
                    __args[0] = new global::Java.Interop.JniArgumentValue(_constructor_marker == null ? IntPtr.Zero : ((global::Java.Lang.Object)_constructor_marker).Handle);
                    var __r = _members.InstanceMethods.StartCreateInstance("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", GetType(), __args);
                    SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
                }
                finally
                {
                    // KeepAlive holds the managed marker until the JNI call has returned, so its
                    // handle stays valid while Java may still use it.
                    GC.KeepAlive(_constructor_marker);
                }
            }

            /// <summary>
            /// Each read calls getEmpty on this Companion instance and wraps the Path it returns.
            /// Nothing is cached, so two reads make two JNI calls.
            /// </summary>
            public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.Path Empty
            {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path.Companion']/method[@name='getEmpty' and count(parameter)=0]"
                [global::Android.Runtime.Register("getEmpty", "()Lcom/cyrodor/swdk/utils/file/system/Path;", "")]
                get
                {
                    return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.Path>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getEmpty.()Lcom/cyrodor/swdk/utils/file/system/Path;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path.Companion']/method[@name='fromUrl' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
            [global::Android.Runtime.Register("fromUrl", "(Landroid/net/Uri;)Lcom/cyrodor/swdk/utils/file/system/Path;", "")]
            public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.Path? FromUrl(global::Android.Net.Uri? url)
            {
                // The Uri's handle is passed directly, or a JNI null reference if url is null. The
                // return type is nullable, so callers must handle a null Path.
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(url == null ? IntPtr.Zero : ((global::Java.Lang.Object)url).Handle);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("fromUrl.(Landroid/net/Uri;)Lcom/cyrodor/swdk/utils/file/system/Path;", this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.Path>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Keeps url reachable until fromUrl returns so its Java handle is not released
                    // during the call.
                    GC.KeepAlive(url);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path.Companion']/method[@name='fromUrlString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register("fromUrlString", "(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/Path;", "")]
            public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.Path? FromUrlString(string? urlString)
            {
                // Takes the text form instead of a Uri. The string is passed as a local reference,
                // and the Path that comes back may be null, as with FromUrl.
                IntPtr native_urlString = JNIEnv.NewString(urlString);
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(native_urlString);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("fromUrlString.(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/Path;", this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.Path>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_urlString);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path.Companion']/method[@name='simplified' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register("simplified", "(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/Path;", "")]
            public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.Path Simplified(string? path)
            {
                // Passes path as a local string reference to simplified and wraps the result.
                // Unlike the two factory methods above it, the return type is declared
                // non-nullable.
                IntPtr native_path = JNIEnv.NewString(path);
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(native_path);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("simplified.(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/Path;", this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.Path>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_path);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path.Companion']/method[@name='urlFromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register("urlFromString", "(Ljava/lang/String;)Landroid/net/Uri;", "")]
            public unsafe global::Android.Net.Uri? UrlFromString(string? urlString)
            {
                // Returns an Android.Net.Uri wrapper rather than a Path, so its result can be
                // passed to FromUrl. The return type is nullable, and the string reference is
                // freed in the finally block.
                IntPtr native_urlString = JNIEnv.NewString(urlString);
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(native_urlString);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("urlFromString.(Ljava/lang/String;)Landroid/net/Uri;", this, __args);
                    return global::Java.Lang.Object.GetObject<global::Android.Net.Uri>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_urlString);
                }
            }
        }

        /// <summary>
        /// The getter calls getAbsolutePath on this Path and wraps the returned PathComponent. Each
        /// read is a fresh JNI call, so nothing is cached between reads and sets.
        /// </summary>
        public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent AbsolutePath
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path']/method[@name='getAbsolutePath' and count(parameter)=0]"
            [global::Android.Runtime.Register("getAbsolutePath", "()Lcom/cyrodor/swdk/utils/file/system/PathComponent;", "")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getAbsolutePath.()Lcom/cyrodor/swdk/utils/file/system/PathComponent;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path']/method[@name='setAbsolutePath' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent?']]"
            [global::Android.Runtime.Register("setAbsolutePath", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)V", "")]
            set
            {
                // The method key is kept in a constant so the lookup string is written only once
                // in the setter.
                const string __id = "setAbsolutePath.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)V";
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    // The setter accepts null and passes it as a JNI null reference; otherwise
                    // value's handle is passed directly.
                    __args[0] = new global::Java.Interop.JniArgumentValue(value == null ? IntPtr.Zero : value.Handle);
                    // A nonvirtual call runs the Path implementation of setAbsolutePath directly;
                    // the class is sealed, so there is no managed override to dispatch to.
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Keeps the PathComponent wrapper alive until the JNI call has returned, so
                    // its handle stays valid during the call.
                    GC.KeepAlive(value);
                }
            }
        }

        /// <summary>
        /// Mirrors AbsolutePath through getRelativePath and setRelativePath, with the same
        /// fresh-read and null-passing behavior.
        /// </summary>
        public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent RelativePath
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path']/method[@name='getRelativePath' and count(parameter)=0]"
            [global::Android.Runtime.Register("getRelativePath", "()Lcom/cyrodor/swdk/utils/file/system/PathComponent;", "")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getRelativePath.()Lcom/cyrodor/swdk/utils/file/system/PathComponent;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='Path']/method[@name='setRelativePath' and count(parameter)=1 and parameter[1][@type='com.cyrodor.swdk.utils.file.system.PathComponent?']]"
            [global::Android.Runtime.Register("setRelativePath", "(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)V", "")]
            set
            {
                const string __id = "setRelativePath.(Lcom/cyrodor/swdk/utils/file/system/PathComponent;)V";
                try
                {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(value == null ? IntPtr.Zero : value.Handle);
                    // Same nonvirtual void call as the AbsolutePath setter, with a null value sent
                    // as a JNI null reference.
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Same KeepAlive reason as in the AbsolutePath setter.
                    GC.KeepAlive(value);
                }
            }
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='PathComponent']"
    [global::Android.Runtime.Register("com/cyrodor/swdk/utils/file/system/PathComponent", DoNotGenerateAcw = true)]
    public sealed partial class PathComponent : global::Java.Lang.Object
    {

        /// <summary>
        /// Class handle of the Java PathComponent class, shared with the rest of the assembly like
        /// the other class_ref accessors.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java PathComponent reference. Path's getters and ByAppending produce
        /// instances this way through GetObject.
        /// </summary>
        internal PathComponent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Member table for PathComponent. Component and ByAppending both resolve their keys here.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/cyrodor/swdk/utils/file/system/PathComponent", typeof(global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='PathComponent']/constructor[@name='PathComponent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe PathComponent(string component) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as the other constructors: creation is skipped when a Java object is
            // already bound.
            if (Handle != IntPtr.Zero)
                return;

            // component is turned into a local string reference and deleted in the finally block
            // after the three-step creation below.
            IntPtr native_component = JNIEnv.NewString(component);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_component);
                // StartCreateInstance, SetHandle and FinishCreateInstance must run in this order
                // with the same one-string signature, as in Path's constructors.
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_component);
            }
        }

        /// <summary>
        /// The getter calls getComponent and converts the returned Java string to a managed string.
        /// GetString with TransferLocalRef also releases that local reference.
        /// </summary>
        public unsafe string Component
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='PathComponent']/method[@name='getComponent' and count(parameter)=0]"
            [global::Android.Runtime.Register("getComponent", "()Ljava/lang/String;", "")]
            get
            {
                // The trailing ! only silences nullable warnings; it does not check for null at
                // run time.
                return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getComponent.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.utils.file.system']/class[@name='PathComponent']/method[@name='byAppending' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("byAppending", "(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/PathComponent;", "")]
        public unsafe global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent ByAppending(string? component)
        {
            // Passes component as a local string reference, calls byAppending on this instance,
            // and wraps the PathComponent it returns. Whether the receiver itself changes depends
            // on the Java method, not on this wrapper. The ! on the result affects only nullable
            // analysis.
            IntPtr native_component = JNIEnv.NewString(component);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_component);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("byAppending.(Ljava/lang/String;)Lcom/cyrodor/swdk/utils/file/system/PathComponent;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Utils.File.System.PathComponent>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_component);
            }
        }
    }
}
