/*
 * Wraps a Java object of the registered NrfWifiSensorInfo class, a second SensorInfo variant that
 * exposes a boot firmware version and an int sensor output, and overrides the serial number getter
 * and parse. All calls go through the static _members table by "name.signature" ids on this
 * object's JNI handle. The two constructors either create a new Java object or adopt an existing
 * reference, and either path binds the handle before the properties can use it.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfWifiSensorInfo']"
	[Register ("com/cyrodor/swdk/auth/v2/entities/ble/adapter/NrfWifiSensorInfo", DoNotGenerateAcw=true)]
	public sealed partial class NrfWifiSensorInfo : global::Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter.SensorInfo {
		/// <summary>
		/// Handle of the Java class, not of an instance, taken from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base peer code this binding's Java class and managed type, both read from
		/// _members so they match the registered class path.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java reference; transfer decides whether this wrapper owns it or only
		/// borrows it.
		/// </summary>
		internal NrfWifiSensorInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfWifiSensorInfo']/constructor[@name='NrfWifiSensorInfo' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe NrfWifiSensorInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java instance is already bound, so the existing one is not
			// replaced.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// SetHandle must bind the new local reference and take ownership before
				// FinishCreateInstance, which receives this and needs a valid handle.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Method ids are cached here by strings such as "getBootVersion.()L…;", and the class path
		/// must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/ble/adapter/NrfWifiSensorInfo", typeof (NrfWifiSensorInfo));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfWifiSensorInfo']/method[@name='getBootVersion' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.FirmwareVersion BootVersion {
			[Register ("getBootVersion", "()Lcom/cyrodor/swdk/auth/v2/entities/adapter/FirmwareVersion;", "")]
			get {
				const string __id = "getBootVersion.()Lcom/cyrodor/swdk/auth/v2/entities/adapter/FirmwareVersion;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned local reference is wrapped as a FirmwareVersion and owned by that
				// wrapper; a null Java result yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.FirmwareVersion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setBootVersion", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/FirmwareVersion;)V", "")]
			set {
				const string __id = "setBootVersion.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/FirmwareVersion;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null value is passed as a null Java reference; otherwise the
					// FirmwareVersion wrapper's own handle goes to the setter.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Holds the argument wrapper alive until the Java setter returns, so its Java
					// reference is not released mid-call.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfWifiSensorInfo']/method[@name='getSDeviceSerialNumber' and count(parameter)=0]"
		public unsafe override string SDeviceSerialNumber {
			[Register ("getSDeviceSerialNumber", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSDeviceSerialNumber.()Ljava/lang/String;";
					// Abstract dispatch lets the Java runtime pick the getter for the object's
					// actual class, unlike the nonvirtual calls used elsewhere in this class.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Copies the Java string into a managed string and releases the local reference,
				// as TransferLocalRef requires.
				return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfWifiSensorInfo']/method[@name='getSensorOutput' and count(parameter)=0]"
		public unsafe int SensorOutput {
			[Register ("getSensorOutput", "()I", "")]
			get {
				const string __id = "getSensorOutput.()I";
					// A Java int returned as is; no conversion or range check happens on this
					// side.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setSensorOutput", "(I)V", "")]
			set {
				const string __id = "setSensorOutput.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				// The value goes through a one-slot stack array that is valid only for this call,
				// as a Java int matching "(I)V".
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='NrfWifiSensorInfo']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("parse", "(Ljava/util/Map;)V", "")]
		public unsafe override void Parse (global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Tlv>? tlvmaps)
		{
			const string __id = "parse.(Ljava/util/Map;)V";
			// Converts the dictionary into a Java map held as a local reference, which must be
			// freed in the finally block below.
			IntPtr native_tlvmaps = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.Tlv>.ToLocalJniHandle (tlvmaps);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tlvmaps);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Frees the map's local reference after every call, success or exception, so
				// repeated parses do not exhaust the JNI local reference table; the dictionary
				// stays reachable until here.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tlvmaps);
				GC.KeepAlive (tlvmaps);
			}
		}
	}
}
