/*
 * Wraps a Java enum of state values in a sealed C# class, exposing each Java constant as a static
 * property backed by a live JNI field read. ValueOf and Values forward to the Java static methods.
 * All lookups resolve through the one _members table. Every reference that Java returns is wrapped
 * with TransferLocalRef, so the wrapper owns it and frees it, and callers never delete handles
 * themselves.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState", DoNotGenerateAcw=true)]
	public sealed partial class DfuState : global::Java.Lang.Enum
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='Aborted']"
		[Register ("Aborted")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState Aborted {
			// Nothing is cached: each get performs a JNI static-field read and builds a wrapper,
			// so polling a state in a loop costs one JNI round trip per read.
			get {
				// The string names the Java field, then gives its type descriptor; both must match
				// the Java declaration exactly, or this read fails at run time.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("Aborted.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='AbortedOnDisconnect']"
		[Register ("AbortedOnDisconnect")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState AbortedOnDisconnect {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("AbortedOnDisconnect.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='CheckingHardWare']"
		[Register ("CheckingHardWare")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState CheckingHardWare {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("CheckingHardWare.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='Completed']"
		[Register ("Completed")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState Completed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("Completed.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='Connecting']"
		[Register ("Connecting")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState Connecting {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("Connecting.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='Disconnecting']"
		[Register ("Disconnecting")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState Disconnecting {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("Disconnecting.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='EnablingDfuMode']"
		[Register ("EnablingDfuMode")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState EnablingDfuMode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("EnablingDfuMode.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='Failed']"
		[Register ("Failed")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState Failed {
			get {
				// Like every state here, Failed is a property rather than a C# constant, so it
				// cannot serve as a switch case label; compare it at run time instead.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("Failed.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='HardwareUncompatible']"
		[Register ("HardwareUncompatible")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState HardwareUncompatible {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("HardwareUncompatible.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='None']"
		[Register ("None")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState None {
			get {
				// None is a real Java constant returned like the others, never a null reference,
				// so code that checks for "no state" must compare against it rather than against
				// null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("None.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='Starting']"
		[Register ("Starting")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState Starting {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("Starting.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='Uploading']"
		[Register ("Uploading")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState Uploading {
			get {
				// The property order in this file does not decide ordinals; those, and the order
				// of Values(), follow the Java declaration.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("Uploading.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/field[@name='Validating']"
		[Register ("Validating")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState Validating {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (_members.StaticFields.GetObjectValue ("Validating.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;", "")]
		public unsafe static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState ValueOf (string? value)
		{
			// The name is turned into a Java string local reference, which this method owns and
			// frees in the finally block.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				// One stack-allocated slot carries the single argument; it needs to live only for
				// the synchronous call below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Java's valueOf accepts only the exact, case-sensitive constant name, such as
				// "Uploading"; any other text makes Java throw IllegalArgumentException, which
				// reaches C# as an exception instead of a result.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freed on success and on exception alike, so a failed lookup never leaks the
				// argument string.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuState']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;", "")]
		public unsafe static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuState[] Values ()
		{
			// Each call gets a new Java array in declaration order, copies it into a new managed
			// DfuState array, and releases the Java array; the managed copy is independent of
			// Java.
			return (DfuState[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (DfuState));
		}

		internal static IntPtr class_ref {
			get {
				// The raw class handle is shared with other code in this assembly and owned by
				// _members; callers must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Initialised once with the Java class name. Every property and method in this class
		/// resolves its field or method through it, so a wrong name breaks all of them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuState", typeof (DfuState));
		
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the same table the static members use, keeping one lookup table per class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Points at this class's own Java class; with the class sealed, no instance has a more
			// derived managed type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Comes from the same _members as ThresholdClass, so the Java and managed thresholds
			// always describe the same class.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal only, so C# cannot create states; each instance wraps a reference that Java
		/// returned, with the given ownership mode.
		/// </summary>
		internal DfuState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
