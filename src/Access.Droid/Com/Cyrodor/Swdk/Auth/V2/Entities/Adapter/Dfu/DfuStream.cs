/*
 * Wraps a Java class that already exists so managed code can create and hold instances of it. The
 * only behaviour it adds is building a new Java object through the class's no-argument
 * constructor. Every JNI lookup goes through the shared _members table, and the Java.Lang.Object
 * base class manages the handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Dfu {

	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/dfu/DfuStream", DoNotGenerateAcw=true)]
	public sealed class DfuStream : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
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

		internal DfuStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Ties this wrapper to the Java class by its JNI name. class_ref, ThresholdClass and the
		/// constructor all resolve through this table, so the name must match the Java class
		/// exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/dfu/DfuStream", typeof (DfuStream));

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DfuStream () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this wrapper, so the
			// constructor returns instead of creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			var __rm = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle is set between Start and Finish so that the Java constructor call
			// completed in FinishCreateInstance works on this wrapper. TransferLocalRef lets the
			// wrapper take over the local reference and release it.
			SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
