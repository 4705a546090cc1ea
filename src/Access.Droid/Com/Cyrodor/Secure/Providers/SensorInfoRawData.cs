/*
 * Wraps a Java object of class com/cyrodor/secure/providers/SensorInfoRawData that is built from
 * one Java string and exposes that string and an integer count. The constructor and Copy both turn
 * the managed string into a JNI local string reference, pass it through the shared _members table,
 * and delete it in a finally block once Java returns. Each read calls the Java getters again, and
 * string results are converted back into managed strings. The count comes from the Java side; no
 * managed code computes it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Secure.Providers
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='SensorInfoRawData']"
	[global::Android.Runtime.Register ("com/cyrodor/secure/providers/SensorInfoRawData", DoNotGenerateAcw=true)]
	public sealed class SensorInfoRawData : global::Java.Lang.Object {
		/// <summary>
		/// Static JNI class handle from _members, identical for every instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "Unavailable in all supported targets.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; Copy's result reaches managed code through this
		/// signature via GetObject.
		/// </summary>
		internal SensorInfoRawData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once from the JNI class name; the string must name the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/secure/providers/SensorInfoRawData", typeof (SensorInfoRawData));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='SensorInfoRawData']/constructor[@name='SensorInfoRawData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe SensorInfoRawData (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, so no second object is
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Creates a Java string local reference for the argument; it has to stay valid through
			// both create calls and is released only in the finally below.
			IntPtr native_p0 = JNIEnv.NewString ((String)(p0));
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
				// The wrapper takes over the new object's local reference before
				// FinishCreateInstance runs the Java constructor with the string.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs even if the Java constructor throws, so the argument string's local
				// reference is not left in the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Each read calls getSensorInfo; GetString converts the Java string and, through
		/// TransferLocalRef, releases its local reference. The result is declared nullable.
		/// </summary>
		public unsafe string? SensorInfo {
			[global::Android.Runtime.Register ("getSensorInfo", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSensorInfo.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// getSensorTotal returns a Java int (I), 32 bits like a C# int; this code does not derive
		/// it from SensorInfo.
		/// </summary>
		public unsafe int SensorTotal {
			[global::Android.Runtime.Register ("getSensorTotal", "()I", "")]
			get {
				const string __id = "getSensorTotal.()I";

				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='SensorInfoRawData']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string? Component1 ()
		{
			// Component1 is the one component method here, and it returns a string converted the
			// same way as SensorInfo.
			const string __id = "component1.()Ljava/lang/String;";

			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.secure.providers']/class[@name='SensorInfoRawData']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;)Lcom/cyrodor/secure/providers/SensorInfoRawData;", "")]
		public unsafe global::Com.Cyrodor.Secure.Providers.SensorInfoRawData? Copy (string p0)
		{
			// Takes only the new string; unlike the other Copy methods, the result is declared
			// nullable and returned without a ! operator.
			const string __id = "copy.(Ljava/lang/String;)Lcom/cyrodor/secure/providers/SensorInfoRawData;";

			IntPtr native_p0 = JNIEnv.NewString ((String)(p0));
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Secure.Providers.SensorInfoRawData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string after the Java call, whether that call returned or
				// threw; by then the returned object has already been wrapped.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
