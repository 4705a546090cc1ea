/*
 * Wraps a Java class so managed code can use it through a JNI handle to a Java object. A static
 * member table is keyed by the Java class name, and the type and class lookups below all read from
 * it. An instance either wraps an existing Java reference or, through the parameterless
 * constructor, creates a new Java object and takes ownership of it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Converter
{
	[Register ("com/cyrodor/swdk/auth/v2/service/helper/pacs/converter/CASI40Converter", DoNotGenerateAcw = true)]
	public class CASI40Converter : CustomFormatConverter
	{
		/// <summary>
		/// Shared by every instance, so the Java class is resolved through one table per managed
		/// type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/service/helper/pacs/converter/CASI40Converter", typeof (CASI40Converter));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CASI40Converter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe CASI40Converter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "()V";

			// A handle may already be set when a derived constructor runs first; returning here
			// stops a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), null);
			// The handle is set between the start and finish calls, so the finish step acts on
			// this wrapper's own object.
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (signature, this, null);
		}
	}
}
