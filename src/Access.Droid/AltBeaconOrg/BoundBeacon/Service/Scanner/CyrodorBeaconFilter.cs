/*
 * Managed wrapper that forwards each call through JNI to the Java class registered under the same
 * name, using the cached peer members in _members to look up and invoke its constructor and static
 * methods. The constructor creates a matching Java instance, ScanFilters returns the Java list as
 * Android ScanFilter objects, and SetBeaconFilter hands a byte array to Java and copies any
 * changes back into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Bluetooth.LE;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Service.Scanner
{
    /// <summary>
    /// This class filters Cyrodor beacons
    /// </summary>
    [Register("org/altbeacon/beacon/service/scanner/CyrodorBeaconFilter", DoNotGenerateAcw = true)]
    public class CyrodorBeaconFilter : Java.Lang.Object
    {
        /// <summary>
        /// Shared by every member; the JNI signature strings passed to it must match the Java
        /// methods exactly, or the lookup fails at run time.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("org/altbeacon/beacon/service/scanner/CyrodorBeaconFilter", typeof(CyrodorBeaconFilter));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when wrapping a Java object that already exists; transfer decides whether this
        /// wrapper takes over the given reference.
        /// </summary>
        protected CyrodorBeaconFilter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Constructor for Cyrodor beacon filter
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe CyrodorBeaconFilter()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java peer is already attached, so creating a second Java instance is skipped.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle is set before FinishCreateInstance so that call runs the "()V"
            // constructor against this object's Java reference.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Get the ScanFilter list for Cyrodor beacons
        /// </summary>
        [Register("scanFilters", "()Ljava/util/List;", "")]
        public static unsafe IList<ScanFilter> ScanFilters()
        {
            JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("scanFilters.()Ljava/util/List;", null);
            // TransferLocalRef gives the local reference to the returned list, which then owns its
            // release.
            return JavaList<ScanFilter>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Set a new beacon filter
        /// </summary>
        /// <param name="filter">Filter bytes</param>
        [Register("setBeaconFilter", "([B)V", "")]
        public static unsafe void SetBeaconFilter(byte[] filter)
        {
            IntPtr nativeFilter = JNIEnv.NewArray(filter);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeFilter);
                _members.StaticMethods.InvokeVoidMethod("setBeaconFilter.([B)V", args);
            }
            finally
            {
                // With a non-null array, whatever Java wrote into the copy is copied back into the
                // caller's array before the local reference is freed.
                if (filter != null)
                {
                    JNIEnv.CopyArray(nativeFilter, filter);
                    JNIEnv.DeleteLocalRef(nativeFilter);
                }
                // Keeps the managed array reachable until the copy back has finished.
                GC.KeepAlive(filter);
            }
        }
    }
}
