/*
 * Exposes the Java enum AlignData to C# as a sealed Java.Lang.Enum wrapper with two constants,
 * Left and Right, plus the enum's getValue, valueOf and values members. Every member goes through
 * the shared static _members table. Constants are read from Java static fields, and methods are
 * invoked over JNI by an id string made of the Java name and its JNI signature. Instances are
 * never created in C#; they only arrive as wrappers around references handed back by Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='AlignData']"
    [global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/service/helper/pacs/format/AlignData", DoNotGenerateAcw=true)]
    public sealed unsafe class AlignData : global::Java.Lang.Enum
    {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='AlignData']/field[@name='LEFT']"
        [Register ("LEFT")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData Left {
            get {
                // The field id is the Java constant name, a dot, then the JNI type descriptor of
                // the enum; both parts must match the Java class exactly, or the field lookup
                // fails at run time.
                const string __id = "LEFT.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/AlignData;";
                // GetObjectValue yields a new local reference on each call, and TransferLocalRef
                // hands it to the wrapper, so no separate DeleteLocalRef is needed. Nothing is
                // cached, so every read crosses JNI.
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='AlignData']/field[@name='RIGHT']"
        [Register ("RIGHT")]
        public static global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData Right {
            get {
                // Same read-and-wrap pattern as Left. ValueOf("RIGHT") returns this constant too,
                // because the Java name is upper case while the C# property is Right.
                const string __id = "RIGHT.Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/AlignData;";
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Raw JNI class handle for the Java AlignData class, resolved through _members and owned
        /// by it. It is internal so other binding code in this assembly can use it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Hands the base Java.Lang.Object the member table it uses for JNI lookups on this
            // type.
            get { return _members; }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // Returns the same class handle as class_ref; the base class reads it to know which
            // Java class this binding level stands for.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Pairs with ThresholdClass by naming the managed type bound to that Java class.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference, with transfer saying whether the wrapper takes over
        /// that reference. It is the only constructor and it is internal, so C# code cannot make
        /// new constants.
        /// </summary>
        internal AlignData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='AlignData']/method[@name='getValue' and count(parameter)=0]"
        public unsafe sbyte Value {
            [Register ("getValue", "()B", "")]
            get {
                // The JNI descriptor ()B means no arguments and a Java byte result.
                const string __id = "getValue.()B";
                // Invoked nonvirtually on this instance. A Java byte is signed, so the result lies
                // in -128..127: a Java value of (byte)0xFF arrives here as -1, and callers who
                // want 255 must mask it with 0xFF.
                var __rm = _members.InstanceMethods.InvokeNonvirtualSByteMethod (__id, this, null);
                return __rm;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='AlignData']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/AlignData;", "")]
        public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData ValueOf (string value)
        {
            // Looks up a constant by its case-sensitive Java name. "LEFT" succeeds, while "Left"
            // makes Java's valueOf throw, and that surfaces as a managed Java exception; Java's
            // valueOf also rejects a null name.
            const string __id = "valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/AlignData;";
            // Creates a JNI local reference to a Java copy of the string; the finally block
            // releases it whatever valueOf does.
            var native_value = JNIEnv.NewString (value);
            try {
                // A one-slot argument array on the stack is enough for the single String
                // parameter.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // The returned reference is transferred into the wrapper, so native_value is the
                // only reference this method must delete itself.
                return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.format']/class[@name='AlignData']/method[@name='values' and count(parameter)=0]"
        [Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/AlignData;", "")]
        public static unsafe global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData[] Values ()
        {
            // Java's values() returns the constants in Java declaration order, which need not
            // follow the order of the properties in this class.
            const string __id = "values.()[Lcom/cyrodor/swdk/auth/v2/service/helper/pacs/format/AlignData;";
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
            // GetArray copies the Java array into a new managed array of wrappers and takes
            // ownership of the array's local reference; changing the managed array does not change
            // the Java one.
            return (global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Format.AlignData));
        }

        /// <summary>
        /// The single per-type table, keyed by the JNI class name and the managed type. It is
        /// static readonly, so it is built once and shared by every member above.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/service/helper/pacs/format/AlignData", typeof (AlignData));
    }
}
