/*
 * Wraps a Java enum of error values in a sealed C# class with one static property per constant,
 * plus ValueOf and Values, which call the Java static methods. All JNI access goes through the
 * single _members table, keyed by the Java class name. Each property, and each method result,
 * turns a fresh JNI local reference into a managed wrapper that owns and releases it. Nothing is
 * cached in managed fields, so each read goes to Java. Because the constants are properties rather
 * than compile-time values, callers compare them at run time instead of switching on them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']"
	[global::Android.Runtime.Register ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError", DoNotGenerateAcw=true)]
	public sealed partial class DfuError : global::Java.Lang.Enum
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='BytesLost']"
		[Register ("BytesLost")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError BytesLost {
			// There is no backing field; every get re-reads the Java static field, so code that
			// tests the same constant many times should read it once into a local.
			get {
				// The first field lookup makes JNI initialise the Java class if that has not
				// happened yet, and that initialiser creates the Java constants, so no managed
				// setup is needed before reading any of these properties.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("BytesLost.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='DeviceDisconnected']"
		[Register ("DeviceDisconnected")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError DeviceDisconnected {
			get {
				// The key joins the field name to the descriptor of this same enum class. If
				// either part differs from the Java declaration, the lookup fails when the
				// property is read, not when the code compiles.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("DeviceDisconnected.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='DeviceNotSupported']"
		[Register ("DeviceNotSupported")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError DeviceNotSupported {
			get {
				// Handing the local reference to the wrapper with TransferLocalRef keeps live JNI
				// local references from piling up when many constants are read within one native
				// call.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("DeviceNotSupported.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='EnablingControlPointFailed']"
		[Register ("EnablingControlPointFailed")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError EnablingControlPointFailed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("EnablingControlPointFailed.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ExtendedInitPacketRequired']"
		[Register ("ExtendedInitPacketRequired")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ExtendedInitPacketRequired {
			get {
				// The generic argument to GetObject fixes the managed type of the wrapper; it must
				// stay this class so that the result can be passed wherever a DfuError is
				// expected.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ExtendedInitPacketRequired.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='FailedToConnect']"
		[Register ("FailedToConnect")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError FailedToConnect {
			get {
				// The Register name and the lookup string both carry the Java field name; when
				// editing one, keep the other identical, or the property will point at a different
				// or missing field.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("FailedToConnect.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='FileInvalid']"
		[Register ("FileInvalid")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError FileInvalid {
			get {
				// These values are properties, not constants, so C# cannot use them as switch case
				// labels; compare them at run time, for example with Equals, or by the name or
				// ordinal inherited from Java.Lang.Enum.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("FileInvalid.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='FileNotSpecified']"
		[Register ("FileNotSpecified")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError FileNotSpecified {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("FileNotSpecified.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='InitPacketRequired']"
		[Register ("InitPacketRequired")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError InitPacketRequired {
			get {
				// The order of properties in this class does not set any ordinal; ordinals and the
				// order of Values() come from the Java declaration.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("InitPacketRequired.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='JumpToBootLoader']"
		[Register ("JumpToBootLoader")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError JumpToBootLoader {
			get {
				// Adding a property here does not add a constant. A new property needs a Java
				// field of exactly that name, and without one the failure appears only when the
				// property is first read.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("JumpToBootLoader.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ManualCancelled']"
		[Register ("ManualCancelled")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ManualCancelled {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ManualCancelled.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='None']"
		[Register ("None")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError None {
			get {
				// None is an ordinary constant fetched from Java like the others, not a null
				// reference, so a check for "no error" must compare against this value rather than
				// against null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("None.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ReadingVersionFailed']"
		[Register ("ReadingVersionFailed")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ReadingVersionFailed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ReadingVersionFailed.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ReceivingNotificatinoFailed']"
		[Register ("ReceivingNotificatinoFailed")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ReceivingNotificatinoFailed {
			get {
				// The lookup string must repeat the Java field name exactly as Java declares it,
				// including its spelling; changing the string without changing the Java side makes
				// the lookup fail.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ReceivingNotificatinoFailed.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='RemoteCrcError']"
		[Register ("RemoteCrcError")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError RemoteCrcError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("RemoteCrcError.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='RemoteDataExceedsLimit']"
		[Register ("RemoteDataExceedsLimit")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError RemoteDataExceedsLimit {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("RemoteDataExceedsLimit.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='RemoteInvalidState']"
		[Register ("RemoteInvalidState")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError RemoteInvalidState {
			get {
				// Removing a property here hides the constant only from direct access; Values()
				// and ValueOf still return it, because they ask Java for the full set.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("RemoteInvalidState.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='RemoteNotSupported']"
		[Register ("RemoteNotSupported")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError RemoteNotSupported {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("RemoteNotSupported.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='RemoteOperationFailed']"
		[Register ("RemoteOperationFailed")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError RemoteOperationFailed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("RemoteOperationFailed.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='RemoteSuccess']"
		[Register ("RemoteSuccess")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError RemoteSuccess {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("RemoteSuccess.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ServiceDiscoveryFailed']"
		[Register ("ServiceDiscoveryFailed")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ServiceDiscoveryFailed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ServiceDiscoveryFailed.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='Timeout']"
		[Register ("Timeout")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError Timeout {
			get {
				// Each getter stands alone: none depends on another having been read first, and
				// reading one has no effect on the others.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("Timeout.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='UnsupportedResponse']"
		[Register ("UnsupportedResponse")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError UnsupportedResponse {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("UnsupportedResponse.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='WritingCharacteristicFailed']"
		[Register ("WritingCharacteristicFailed")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError WritingCharacteristicFailed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("WritingCharacteristicFailed.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ZipFileNotFound']"
		[Register ("ZipFileNotFound")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ZipFileNotFound {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ZipFileNotFound.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ZipInvalidManifest']"
		[Register ("ZipInvalidManifest")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ZipInvalidManifest {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ZipInvalidManifest.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ZipNoManifest']"
		[Register ("ZipNoManifest")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ZipNoManifest {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ZipNoManifest.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/field[@name='ZipTypeNotFound']"
		[Register ("ZipTypeNotFound")]
		public static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ZipTypeNotFound {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (_members.StaticFields.GetObjectValue ("ZipTypeNotFound.Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;", "")]
		public unsafe static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError ValueOf (string? value)
		{
			// The C# string is copied into a new Java string local reference, which stays owned by
			// this method until the finally block.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				// One stack slot holds the single argument. It lives only until the method
				// returns, which is enough because the JNI call finishes before then.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Java's valueOf matches the exact, case-sensitive constant name; for any other
				// text, Java throws IllegalArgumentException, which reaches C# as a Java.Lang
				// exception instead of a returned value.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;", __args);
				// valueOf either returns a constant or throws, so on this path the wrapper is
				// built from a real constant reference, and TransferLocalRef lets the wrapper free
				// it.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The finally block runs on both success and exception, so the argument string is
				// never left as an unreleased local reference.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.adapter.enums']/class[@name='DfuError']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;", "")]
		public unsafe static global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Enums.DfuError[] Values ()
		{
			// values() returns a fresh Java array in declaration order. GetArray converts each
			// element to a DfuError wrapper in a new managed array and releases the Java array, so
			// the result can be changed freely.
			return (DfuError[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (DfuError));
		}

		internal static IntPtr class_ref {
			get {
				// Returns the raw JNI class handle for other code in this assembly. The handle
				// belongs to _members, so callers must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Created once during type initialisation and shared by every property and method here.
		/// The class name must name the Java enum class exactly, since every field and method
		/// lookup resolves against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/adapter/enums/DfuError", typeof (DfuError));
		
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Instances report the same table that the static members use, so the class has a
			// single lookup table for static and instance calls alike.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns this class's own Java class. Because the class is sealed, an instance never
			// has a more derived managed type than the one this threshold describes.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Matches ThresholdClass on the managed side; both come from _members, so they cannot
			// drift apart.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor is internal and takes an existing JNI reference plus its ownership
		/// mode. New error values therefore cannot be made in C#; instances only wrap references
		/// Java hands back.
		/// </summary>
		internal DfuError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
