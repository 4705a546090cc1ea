/*
 * Wraps a Java object of the registered NrfSensorInfo class so C# code can read and write its
 * values and call its parse method. Every member goes through the static _members table. That
 * table finds Java methods by a "name.signature" id and calls them through JNI on this object's
 * handle. The public constructor creates a new Java object, while the internal one adopts an
 * existing reference, so a handle exists before any property runs. Values cross as JNI primitives,
 * as local references wrapped into managed objects, or as a Java map built from a C# dictionary.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfSensorInfo']"
	[Register ("com/cyrodor/swdk/auth/v2/entities/ble/adapter/NrfSensorInfo", DoNotGenerateAcw=true)]
	public sealed partial class NrfSensorInfo : global::Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter.SensorInfo {
		/// <summary>
		/// JNI handle of the Java class itself, not of any instance, read from the shared _members
		/// table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the same _members table that every property below uses, so the base peer code
		/// looks up methods on this Java class and not on SensorInfo.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base peer code which Java class and managed
		/// type this binding stands for; both come from _members, so they always match the
		/// registered class path.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java reference; transfer says whether this wrapper takes ownership of
		/// it (TransferLocalRef) or only borrows it (DoNotTransfer).
		/// </summary>
		internal NrfSensorInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfSensorInfo']/constructor[@name='NrfSensorInfo' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe NrfSensorInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance is already bound to this wrapper, so
			// creating a second one here would leave that binding replaced.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance returns a local reference for the "()V" constructor. SetHandle
			// must bind it and take ownership before FinishCreateInstance runs, because that call
			// is passed this and needs a live handle.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Per-class cache of JNI method ids, keyed by strings such as "getKeypadFormat.()I"; the
		/// class path must match the Java class exactly or every lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/ble/adapter/NrfSensorInfo", typeof (NrfSensorInfo));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfSensorInfo']/method[@name='getKeypadFormat' and count(parameter)=0]"
		public unsafe int KeypadFormat {
			[Register ("getKeypadFormat", "()I", "")]
			get {
				// "()I" means no arguments and a Java int result, which comes back unchanged as a
				// C# int; nonvirtual invocation calls this class's own Java getter.
				const string __id = "getKeypadFormat.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setKeypadFormat", "(I)V", "")]
			set {
				const string __id = "setKeypadFormat.(I)V";
				// A one-slot argument array on the stack that is valid only for this call; the
				// value is passed as a Java int to match "(I)V".
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfSensorInfo']/method[@name='getPinMaxDaysStore' and count(parameter)=0]"
		public unsafe int PinMaxDaysStore {
			[Register ("getPinMaxDaysStore", "()I", "")]
			get {
				const string __id = "getPinMaxDaysStore.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setPinMaxDaysStore", "(I)V", "")]
			set {
				// Same pattern as KeypadFormat: the int is handed to the Java setter with no range
				// check on this side.
				const string __id = "setPinMaxDaysStore.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfSensorInfo']/method[@name='getSDeviceSerialNumber' and count(parameter)=0]"
		public unsafe override string SDeviceSerialNumber {
			[Register ("getSDeviceSerialNumber", "()Ljava/lang/String;", "")]
			get {
				// Unlike the other properties, this override uses abstract (virtual) dispatch, so
				// the Java runtime picks the getter for the object's actual class.
				const string __id = "getSDeviceSerialNumber.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed string, and because of
				// TransferLocalRef it also releases the returned local reference.
				return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfSensorInfo']/method[@name='getStmChipType' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Protobuf.Firmware.Descriptor.StmChipType StmChipType {
			[Register ("getStmChipType", "()Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/StmChipType;", "")]
			get {
				const string __id = "getStmChipType.()Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/StmChipType;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject wraps the returned local reference and takes ownership of it; a null
				// Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Protobuf.Firmware.Descriptor.StmChipType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setStmChipType", "(Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/StmChipType;)V", "")]
			set {
				const string __id = "setStmChipType.(Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/StmChipType;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null value becomes a null Java reference, so the Java setter receives
					// null; otherwise the wrapper's handle is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed wrapper reachable until the Java call returns, so
					// collection cannot release its Java reference while the raw handle is in use.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfSensorInfo']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("parse", "(Ljava/util/Map;)V", "")]
		public unsafe override void Parse (global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Tlv> tlvmaps)
		{
			const string __id = "parse.(Ljava/util/Map;)V";
			// Builds a Java map from the dictionary and holds it as a local reference, which the
			// finally block must release.
			IntPtr native_tlvmaps = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Tlv>.ToLocalJniHandle (tlvmaps);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tlvmaps);
				// Abstract dispatch here too, so the Java runtime chooses parse for the object's
				// actual class; the map carries Integer keys and Tlv values.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Deleting the local reference after every call keeps repeated parses from filling
				// the JNI local reference table; KeepAlive holds the dictionary reachable until
				// this point.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tlvmaps);
				GC.KeepAlive (tlvmaps);
			}
		}
	}
}
