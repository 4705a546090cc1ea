/*
 * Wraps a Java object of the registered PelririoInfo class, a plain Java.Lang.Object rather than a
 * SensorInfo, that holds device settings and state read and written through paired getters and
 * setters. Every property calls the matching Java method through the static _members table, looked
 * up by a "name.signature" id and invoked nonvirtually on this object's JNI handle. Primitive
 * values cross as JNI short, int, long or float. Object values such as chip types, firmware
 * versions, boxed booleans and a SensorInfo cross as references, wrapped on the way out and passed
 * by handle on the way in.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']"
	[Register ("com/cyrodor/swdk/auth/v2/entities/ble/adapter/PelririoInfo", DoNotGenerateAcw=true)]
	public sealed partial class PelririoInfo : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java class rather than of an instance, read from _members.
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
		/// ThresholdClass and ThresholdType give the base peer code this binding's Java class and
		/// managed type, both from _members so they match the registered class path.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java reference, owning it or only borrowing it as transfer says.
		/// </summary>
		internal PelririoInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/constructor[@name='PelririoInfo' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PelririoInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already present means a Java instance is bound, so no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// SetHandle has to bind the local reference from StartCreateInstance and take
				// ownership before FinishCreateInstance, which is passed this and needs a valid
				// handle.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Caches JNI method ids for this class by "name.signature" strings; a mismatch between the
		/// class path and the Java class makes every lookup fail.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyrodor/swdk/auth/v2/entities/ble/adapter/PelririoInfo", typeof (PelririoInfo));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getActivationRange' and count(parameter)=0]"
		public unsafe ushort ActivationRange {
			[Register ("getActivationRange-Mh2AYeg", "()S", "")]
			get {
				// The id, including the suffix after the hyphen, must match the Java method name
				// exactly, and the getter's and setter's suffixes differ, so each must be kept as
				// written.
				const string __id = "getActivationRange-Mh2AYeg.()S";
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt16Method (__id, this, null);
				// The Java getter returns a signed short, and the cast reinterprets its bits as
				// unsigned: a Java -1 comes back as 65535, while 32767 stays 32767.
				return (ushort) __rm;
			}
			[Register ("setActivationRange-xj2QHRw", "(S)V", "")]
			set {
				const string __id = "setActivationRange-xj2QHRw.(S)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getAntiPassback' and count(parameter)=0]"
		public unsafe float AntiPassback {
			[Register ("getAntiPassback", "()F", "")]
			get {
				const string __id = "getAntiPassback.()F";
					// "()F" returns a 32-bit Java float, handed back unchanged with no rounding or
					// range check here.
					var __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, null);
				return __rm;
			}
			[Register ("setAntiPassback", "(F)V", "")]
			set {
				const string __id = "setAntiPassback.(F)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The float is passed through a one-slot stack array that lives only for this
				// call, matching "(F)V".
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getBatteryLevel' and count(parameter)=0]"
		public unsafe int BatteryLevel {
			[Register ("getBatteryLevel", "()I", "")]
			get {
				const string __id = "getBatteryLevel.()I";
					// BatteryLevel is a plain Java int; the value is returned as is and any range
					// applies only on the Java side.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setBatteryLevel", "(I)V", "")]
			set {
				const string __id = "setBatteryLevel.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getChipType' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Protobuf.Firmware.Descriptor.ChipType ChipType {
			[Register ("getChipType", "()Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/ChipType;", "")]
			get {
				const string __id = "getChipType.()Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/ChipType;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject wraps the returned local reference as a ChipType and owns it; a null
				// Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Protobuf.Firmware.Descriptor.ChipType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setChipType", "(Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/ChipType;)V", "")]
			set {
				const string __id = "setChipType.(Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/ChipType;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// Null becomes a null Java reference; otherwise the ChipType's handle is
					// passed after casting to Java.Lang.Object to reach its Handle.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the ChipType wrapper reachable until the setter returns, so its Java
					// reference cannot be released while the handle is in use.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getConfigurationTime' and count(parameter)=0]"
		public unsafe long ConfigurationTime {
			[Register ("getConfigurationTime", "()J", "")]
			get {
				const string __id = "getConfigurationTime.()J";
					// "()J" is a 64-bit Java long, returned without any conversion of units on
					// this side.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				return __rm;
			}
			[Register ("setConfigurationTime", "(J)V", "")]
			set {
				const string __id = "setConfigurationTime.(J)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The long goes to the Java setter as a JNI long, matching "(J)V".
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getFirmwareVersion' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.FirmwareVersion FirmwareVersion {
			[Register ("getFirmwareVersion", "()Lcom/cyrodor/swdk/auth/v2/entities/adapter/FirmwareVersion;", "")]
			get {
				const string __id = "getFirmwareVersion.()Lcom/cyrodor/swdk/auth/v2/entities/adapter/FirmwareVersion;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the Java FirmwareVersion reference and takes ownership; a null result
				// yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.FirmwareVersion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setFirmwareVersion", "(Lcom/cyrodor/swdk/auth/v2/entities/adapter/FirmwareVersion;)V", "")]
			set {
				const string __id = "setFirmwareVersion.(Lcom/cyrodor/swdk/auth/v2/entities/adapter/FirmwareVersion;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// FirmwareVersion exposes Handle directly, so no cast is needed; null still
					// maps to a null Java reference.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getLeashingEnable' and count(parameter)=0]"
		public unsafe global::Java.Lang.Boolean LeashingEnable {
			[Register ("getLeashingEnable", "()Ljava/lang/Boolean;", "")]
			get {
				const string __id = "getLeashingEnable.()Ljava/lang/Boolean;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The property is a boxed Java Boolean, so it has three states: true, false and
				// null, and a null Java result stays null here.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setLeashingEnable", "(Ljava/lang/Boolean;)V", "")]
			set {
				const string __id = "setLeashingEnable.(Ljava/lang/Boolean;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null value clears the Java field to null rather than false.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Holds the Boolean wrapper alive until the Java call finishes.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getMifareSectors' and count(parameter)=0]"
		public unsafe int MifareSectors {
			[Register ("getMifareSectors", "()I", "")]
			get {
				const string __id = "getMifareSectors.()I";
					// MifareSectors and PeripheralId both pass a Java int through unchanged in
					// each direction.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setMifareSectors", "(I)V", "")]
			set {
				const string __id = "setMifareSectors.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getPeripheralId' and count(parameter)=0]"
		public unsafe int PeripheralId {
			[Register ("getPeripheralId", "()I", "")]
			get {
				const string __id = "getPeripheralId.()I";
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setPeripheralId", "(I)V", "")]
			set {
				const string __id = "setPeripheralId.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getPushToOpen' and count(parameter)=0]"
		public unsafe global::Java.Lang.Boolean PushToOpen {
			[Register ("getPushToOpen", "()Ljava/lang/Boolean;", "")]
			get {
				const string __id = "getPushToOpen.()Ljava/lang/Boolean;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same boxed Boolean handling as LeashingEnable, so callers must treat null
				// separately from false.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setPushToOpen", "(Ljava/lang/Boolean;)V", "")]
			set {
				const string __id = "setPushToOpen.(Ljava/lang/Boolean;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getSensorInfo' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter.SensorInfo? SensorInfo {
			[Register ("getSensorInfo", "()Lcom/cyrodor/swdk/auth/v2/entities/ble/adapter/SensorInfo;", "")]
			get {
				const string __id = "getSensorInfo.()Lcom/cyrodor/swdk/auth/v2/entities/ble/adapter/SensorInfo;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The Java return type is the shared SensorInfo base, and a null Java result comes
				// back as null, as the nullable return type allows.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter.SensorInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSensorInfo", "(Lcom/cyrodor/swdk/auth/v2/entities/ble/adapter/SensorInfo;)V", "")]
			set {
				const string __id = "setSensorInfo.(Lcom/cyrodor/swdk/auth/v2/entities/ble/adapter/SensorInfo;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// The setter accepts any SensorInfo wrapper, such as an NrfSensorInfo or
					// NrfWifiSensorInfo instance, and passes its handle, or a null reference for
					// null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the SensorInfo wrapper reachable until the Java setter returns.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getStmChipType' and count(parameter)=0]"
		public unsafe global::Com.Cyrodor.Swdk.Auth.V2.Entities.Protobuf.Firmware.Descriptor.StmChipType StmChipType {
			[Register ("getStmChipType", "()Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/StmChipType;", "")]
			get {
				const string __id = "getStmChipType.()Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/StmChipType;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned StmChipType reference and owns it; null stays null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyrodor.Swdk.Auth.V2.Entities.Protobuf.Firmware.Descriptor.StmChipType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setStmChipType", "(Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/StmChipType;)V", "")]
			set {
				const string __id = "setStmChipType.(Lcom/cyrodor/swdk/auth/v2/entities/protobuf/firmware/descriptor/StmChipType;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Holds the StmChipType wrapper alive until the setter returns, so its handle
					// stays valid during the call.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getTapInOutDistance' and count(parameter)=0]"
		public unsafe int TapInOutDistance {
			[Register ("getTapInOutDistance", "()I", "")]
			get {
				const string __id = "getTapInOutDistance.()I";
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				// TapInOutDistance is a Java int passed through without scaling or checks on this
				// side.
				return __rm;
			}
			[Register ("setTapInOutDistance", "(I)V", "")]
			set {
				const string __id = "setTapInOutDistance.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyrodor.swdk.auth.v2.entities.ble.adapter']/class[@name='PelririoInfo']/method[@name='getTxPower' and count(parameter)=0]"
		public unsafe int TxPower {
			[Register ("getTxPower", "()I", "")]
			get {
				const string __id = "getTxPower.()I";
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				// TxPower is a Java int, returned as is; negative values pass through unchanged.
				return __rm;
			}
			[Register ("setTxPower", "(I)V", "")]
			set {
				const string __id = "setTxPower.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Like every setter here, this calls the Java setter nonvirtually with a one-slot
				// stack argument that is valid only during the call.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

	}
}
