/*
 * Lets managed code create and use a Java BleResponseContextV2 object that holds a response
 * string, a uuid string and an overDesfire flag, each exposed as a property calling the matching
 * Java getter or setter through JNI. From managed code it can only be created empty, so values are
 * then set one property at a time; the internal constructor wraps an existing Java object instead.
 * No state is kept on the managed side beyond the shared _members table.
 */
using System;
using System.ComponentModel;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='BleResponseContextV2']"
	[Register ("com/cyrodor/swdk/authv2kit/wrapper/entities/BleResponseContextV2", DoNotGenerateAcw=true)]
	public sealed class BleResponseContextV2 : global::Java.Lang.Object {

		/// <summary>
		/// JNI handle of the bound Java class, taken from _members so it agrees with
		/// ThresholdClass.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java object, such as one received from Java code, without running a
		/// Java constructor.
		/// </summary>
		internal BleResponseContextV2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The only public constructor takes no values, so Response, Uuid and OverDesfire hold
		/// whatever the Java class starts with until set.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe BleResponseContextV2 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already bound to this peer, so creating another Java object is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java instance, binds it to this peer taking over the local
				// reference, then completes the constructor; the order and the "()V" signature
				// must stay as they are.
				JniObjectReference __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Shared per-class table naming the Java class and caching method IDs by "name.descriptor"
		/// key.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/authv2kit/wrapper/entities/BleResponseContextV2", typeof (BleResponseContextV2));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='BleResponseContextV2']/method[@name='isOverDesfire' and count(parameter)=0]"
		public unsafe bool OverDesfire {
			// The Java getter is isOverDesfire, so its key and registration use that name while
			// the setter uses setOverDesfire.
			[Register ("isOverDesfire", "()Z", "")]
			get {
				const string __id = "isOverDesfire.()Z";

				try {
					// Java boolean maps straight to C# bool, with no reference to free.
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
			[Register ("setOverDesfire", "(Z)V", "")]
			set {
				const string __id = "setOverDesfire.(Z)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='BleResponseContextV2']/method[@name='getResponse' and count(parameter)=0]"
		public unsafe string Response {
			[Register ("getResponse", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getResponse.()Ljava/lang/String;";

				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString takes over the returned local reference and gives a managed copy,
					// or null when Java returned null.
					return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setResponse", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setResponse.(Ljava/lang/String;)V";
				// A new Java string is made for each set and its local reference is freed after
				// the call, whether the setter succeeds or throws.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.authv2kit.wrapper.entities']/class[@name='BleResponseContextV2']/method[@name='getUuid' and count(parameter)=0]"
		public unsafe string Uuid {
			[Register ("getUuid", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getUuid.()Ljava/lang/String;";

				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Same string handling as Response: the returned local reference is consumed
					// and a managed copy returned.
					return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setUuid", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setUuid.(Ljava/lang/String;)V";
				// As with Response, the temporary Java string is deleted once setUuid returns.
				IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

	}
}
