/*
 * Lets .NET code hold and pass instances of a Java certificate-data class. Every JNI lookup goes
 * through the shared _members table, which is built from the Java class name and this managed
 * type. The handle-taking constructor wraps a Java object that already exists instead of creating
 * one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.converted.certificate']/class[@name='CertificateDataV2']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2", DoNotGenerateAcw=true)]
	public sealed partial class CertificateDataV2 : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance. The transfer value says whether this wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		internal CertificateDataV2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/converted/certificate/CertificateDataV2", typeof (CertificateDataV2));
	}
}
