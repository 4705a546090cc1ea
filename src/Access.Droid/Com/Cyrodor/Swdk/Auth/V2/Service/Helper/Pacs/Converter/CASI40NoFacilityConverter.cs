/*
 * Wraps a Java subclass of the converter above, sealed so that no further managed type derives
 * from it. It keeps its own member table, so lookups resolve against the subclass's Java name
 * rather than the base's. Its constructors chain to the base's handle constructor, so Java objects
 * are created or adopted here and not in the base.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Service.Helper.Pacs.Converter
{
	[Register ("com/cyrodor/swdk/auth/v2/service/helper/pacs/converter/CASI40NoFacilityConverter", DoNotGenerateAcw = true)]
	public sealed class CASI40NoFacilityConverter : CASI40Converter
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/service/helper/pacs/converter/CASI40NoFacilityConverter", typeof (CASI40NoFacilityConverter));

		/// <summary>
		/// The new modifier hides the base's class_ref so that this name resolves to the subclass's
		/// Java class.
		/// </summary>
		internal static new IntPtr class_ref {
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

		internal CASI40NoFacilityConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe CASI40NoFacilityConverter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "()V";

			if (Handle != IntPtr.Zero)
				return;

			var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), null);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (signature, this, null);
		}
	}
}
