/*
 * Wraps a Java enum with three constants in a sealed C# class. Each constant is a static property
 * that reads the Java static field through the shared _members table, and ValueOf and Values
 * forward to the Java static methods. Each returned JNI local reference is owned and released by
 * its managed wrapper, and nothing is cached, so every access is a JNI call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuStreamType']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType", DoNotGenerateAcw=true)]
	public sealed partial class DfuStreamType : global::Java.Lang.Enum
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuStreamType']/field[@name='StfStream']"
		[Register ("StfStream")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType StfStream {
			get {
				// Each read re-fetches the Java field and wraps the result; the key must match the
				// Java field name and the enum's type descriptor exactly.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType> (_members.StaticFields.GetObjectValue ("StfStream.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuStreamType']/field[@name='Unknown']"
		[Register ("Unknown")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType Unknown {
			get {
				// Unknown is an ordinary Java constant, not a null reference, so comparisons must
				// be made against this value.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType> (_members.StaticFields.GetObjectValue ("Unknown.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuStreamType']/field[@name='ZipStream']"
		[Register ("ZipStream")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType ZipStream {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType> (_members.StaticFields.GetObjectValue ("ZipStream.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuStreamType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType;", "")]
		public unsafe static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType ValueOf (string? value)
		{
			// The argument becomes a Java string local reference that this method owns until the
			// finally block frees it, even when valueOf throws.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Java's valueOf takes only the exact, case-sensitive name, such as "ZipStream";
				// anything else makes Java throw IllegalArgumentException, which surfaces in C#.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuStreamType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType;", "")]
		public unsafe static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuStreamType[] Values ()
		{
			// Returns a new managed array, copied from Java's values() in declaration order, after
			// the Java array has been released.
			return (DfuStreamType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (DfuStreamType));
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Created once; its Java class name must be exact, because every lookup here resolves
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuStreamType", typeof (DfuStreamType));
		
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal only: instances wrap references returned by Java, so C# code cannot add stream
		/// types.
		/// </summary>
		internal DfuStreamType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
