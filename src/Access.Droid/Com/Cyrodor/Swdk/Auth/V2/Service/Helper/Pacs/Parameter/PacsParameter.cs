/*
 * Wraps the Java PacsParameter class so C# code can build one from three 64-bit values: facility,
 * cardSerial and extend. The public constructor creates the Java object over JNI and binds this
 * wrapper to it, while the internal constructor wraps a reference that already exists. All JNI
 * work goes through the static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Parameter
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.parameter']/class[@name='PacsParameter']"
    [global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/service/helper/pacs/parameter/PacsParameter", DoNotGenerateAcw=true)]
    public sealed unsafe class PacsParameter : global::Java.Lang.Object
    {
        /// <summary>
        /// JNI class handle for the Java PacsParameter class, owned by _members.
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
            // The member table the base class uses for JNI lookups on this type.
            get { return _members; }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // The same handle as class_ref, reported to the base class as the Java class bound
            // here.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // The managed type paired with ThresholdClass.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java PacsParameter that already exists, with transfer saying who owns the
        /// reference.
        /// </summary>
        internal PacsParameter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.service.helper.pacs.parameter']/class[@name='PacsParameter']/constructor[@name='PacsParameter']"
        [global::Android.Runtime.Register (".ctor", "(JJJ)V", "")]
        public PacsParameter (long facility, long cardSerial, long extend) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Base construction with IntPtr.Zero normally leaves the handle empty. If a Java
            // object is already attached, creating another would leave one of them unbound, so the
            // constructor stops here.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            // The descriptor (JJJ)V means three Java longs in and no result. Each C# long maps to
            // a Java long unchanged, so the full 64-bit range passes through; for example, -1
            // arrives as -1.
            const string __id = "(JJJ)V";
            // The slots follow the parameter order in the descriptor. Swapping two long values
            // still compiles but passes them to the wrong Java parameters.
            var __argumentSet = stackalloc global::Java.Interop.JniArgumentValue [3];
            __argumentSet[0] = new JniArgumentValue (facility);
            __argumentSet[1] = new JniArgumentValue (cardSerial);
            __argumentSet[2] = new JniArgumentValue (extend);
            // StartCreateInstance and FinishCreateInstance together allocate and construct the
            // Java object. The local reference from the first call is stored with SetHandle before
            // the second call, which receives this and so needs the handle already set.
            var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __argumentSet);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, __argumentSet);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Conforming to de facto standard that Xamarin.Android users expect.")]
        private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/service/helper/pacs/parameter/PacsParameter", typeof (PacsParameter));
    }
}
