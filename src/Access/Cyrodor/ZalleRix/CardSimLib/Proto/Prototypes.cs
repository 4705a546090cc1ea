/*
 * Defines protobuf-net message classes for reader, sensor, SAM, BLE, temperature and
 * key-check-value data. Each optional scalar sits in a nullable or reference backing field; the
 * getter returns that value or a default, ShouldSerialize<Property> reports whether it was set,
 * and Reset<Property> clears it, so only assigned fields are encoded. Nested messages are plain
 * properties where null means absent, and repeated fields are get-only lists that decoding appends
 * to. Every class implements IExtensible so fields with unknown tags survive a decode and
 * re-encode round trip.
 */
using App.Ble;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
	/// <summary>
	/// Three opaque byte fields under tags 1 to 3. A null array is left out of the encoded message,
	/// while an empty array is non-null and is written as a zero-length field.
	/// </summary>
	[ProtoContract()]
	public class HidSioDetail : IExtensible
	{
		/// <summary>
		/// Holds fields whose tag numbers this class does not declare, collected while decoding so
		/// that re-encoding writes them back. It stays null until protobuf-net requests it with
		/// createIfMissing set to true.
		/// </summary>
		private IExtension __pbn__extensionData;
		/// <summary>
		/// Name only sets the field name used in generated schemas. The binary encoding identifies
		/// this field by tag 1, so renaming the C# property does not change the wire format.
		/// </summary>
		[ProtoMember(1, Name = @"version")]
		public byte[] Version
		{
			get => __pbn__Version;
			set => __pbn__Version = value;
		}
		/// <summary>
		/// protobuf-net calls ShouldSerialize&lt;Property&gt; before writing and
		/// Reset&lt;Property&gt; to clear a value. Checking the backing field for null is what
		/// makes "never set" different from "set".
		/// </summary>
		public bool ShouldSerializeVersion() => __pbn__Version != null;
		public void ResetVersion() => __pbn__Version = null;

		private byte[] __pbn__Version;

		[ProtoMember(2)]
		public byte[] firmwareId
		{
			get => __pbn__firmwareId;
			set => __pbn__firmwareId = value;
		}
		public bool ShouldSerializefirmwareId() => __pbn__firmwareId != null;
		public void ResetfirmwareId() => __pbn__firmwareId = null;

		private byte[] __pbn__firmwareId;

		[ProtoMember(3)]
		public byte[] serialNumber
		{
			get => __pbn__serialNumber;
			set => __pbn__serialNumber = value;
		}
		public bool ShouldSerializeserialNumber() => __pbn__serialNumber != null;
		public void ResetserialNumber() => __pbn__serialNumber = null;
		private byte[] __pbn__serialNumber;

		/// <summary>
		/// Explicit interface implementation, so the extension store is reachable only through
		/// IExtensible. Extensible.GetExtensionObject creates the store in place through the ref
		/// parameter when asked, and otherwise returns the current value.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	/// <summary>
	/// Groups two single chip readings, a list of further chip readings and one power reading.
	/// These message-typed members need no ShouldSerialize/Reset pair because a null reference
	/// already marks them absent.
	/// </summary>
	[ProtoContract()]
	public class SensorTemperature : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1, Name = @"master")]
		public ChipTemperature Master { get; set; }

		[ProtoMember(2, Name = @"wifi")]
		public ChipTemperature Wifi { get; set; }

		/// <summary>
		/// protobuf-net writes fields in tag order, so declaring tag 4 above tag 3 changes nothing
		/// on the wire.
		/// </summary>
		[ProtoMember(4)]
		public SensorPower sensorPower { get; set; }

		/// <summary>
		/// Repeated field, created up front so decoding can append each incoming entry in arrival
		/// order. An empty list writes nothing, and decoding into an existing instance adds to
		/// whatever the list already holds.
		/// </summary>
		[ProtoMember(3, Name = @"peripheral")]
		public List<ChipTemperature> Peripherals { get; } = new List<ChipTemperature>();
		[ProtoContract()]
		public class ChipTemperature : IExtensible
		{
			private IExtension __pbn__extensionData;
			[ProtoMember(1)]
			public uint peripheralId
			{
				// An unset id reads as 0, the same as an explicit 0; only
				// ShouldSerializeperipheralId tells the two apart. Assigning 0 marks the field
				// present, so tag 1 with value 0 is then written.
				get => __pbn__peripheralId.GetValueOrDefault();
				set => __pbn__peripheralId = value;
			}
			public bool ShouldSerializeperipheralId() => __pbn__peripheralId != null;
			public void ResetperipheralId() => __pbn__peripheralId = null;

			private uint? __pbn__peripheralId;

			/// <summary>
			/// Doubles are encoded as fixed 8-byte values, so a temperature costs the same on the
			/// wire whatever its size. An unset one still reads as 0.0.
			/// </summary>
			[ProtoMember(2, Name = @"temperature")]
			public double Temperature
			{
				get => __pbn__Temperature.GetValueOrDefault();
				set => __pbn__Temperature = value;
			}
			public bool ShouldSerializeTemperature() => __pbn__Temperature != null;
			public void ResetTemperature() => __pbn__Temperature = null;
			private double? __pbn__Temperature;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// Four unsigned voltages, each encoded as a varint. An unset voltage reads as 0, so check
		/// its ShouldSerialize method before treating a 0 as a real reading.
		/// </summary>
		[ProtoContract()]
		public class SensorPower : IExtensible
		{
			private IExtension __pbn__extensionData;
			[ProtoMember(1)]
			public uint maxVoltage
			{
				get => __pbn__maxVoltage.GetValueOrDefault();
				set => __pbn__maxVoltage = value;
			}
			public bool ShouldSerializemaxVoltage() => __pbn__maxVoltage != null;
			public void ResetmaxVoltage() => __pbn__maxVoltage = null;

			private uint? __pbn__maxVoltage;

			[ProtoMember(2)]
			public uint minVoltage
			{
				get => __pbn__minVoltage.GetValueOrDefault();
				set => __pbn__minVoltage = value;
			}
			public bool ShouldSerializeminVoltage() => __pbn__minVoltage != null;
			public void ResetminVoltage() => __pbn__minVoltage = null;
			private uint? __pbn__minVoltage;

			[ProtoMember(3)]
			public uint averageVoltage
			{
				get => __pbn__averageVoltage.GetValueOrDefault();
				set => __pbn__averageVoltage = value;
			}
			public bool ShouldSerializeaverageVoltage() => __pbn__averageVoltage != null;
			public void ResetaverageVoltage() => __pbn__averageVoltage = null;
			private uint? __pbn__averageVoltage;

			[ProtoMember(4)]
			public uint currentVoltage
			{
				get => __pbn__currentVoltage.GetValueOrDefault();
				set => __pbn__currentVoltage = value;
			}
			public bool ShouldSerializecurrentVoltage() => __pbn__currentVoltage != null;
			public void ResetcurrentVoltage() => __pbn__currentVoltage = null;
			private uint? __pbn__currentVoltage;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	/// <summary>
	/// Reader settings spread over tags 1 to 12. Each scalar keeps its own presence flag through a
	/// nullable backing field, so a partial configuration encodes only the fields that were
	/// assigned.
	/// </summary>
	[ProtoContract()]
	public class ReaderConfig : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1)]
		public uint activationRange
		{
			get => __pbn__activationRange.GetValueOrDefault();
			set => __pbn__activationRange = value;
		}
		public bool ShouldSerializeactivationRange() => __pbn__activationRange != null;
		public void ResetactivationRange() => __pbn__activationRange = null;

		private uint? __pbn__activationRange;

		[ProtoMember(2, Name = @"antipassback")]
		public byte[] Antipassback
		{
			get => __pbn__Antipassback;
			set => __pbn__Antipassback = value;
		}
		public bool ShouldSerializeAntipassback() => __pbn__Antipassback != null;
		public void ResetAntipassback() => __pbn__Antipassback = null;

		private byte[] __pbn__Antipassback;

		[ProtoMember(3)]
		public byte[] configDateTime
		{
			get => __pbn__configDateTime;
			set => __pbn__configDateTime = value;
		}
		public bool ShouldSerializeconfigDateTime() => __pbn__configDateTime != null;
		public void ResetconfigDateTime() => __pbn__configDateTime = null;

		private byte[] __pbn__configDateTime;

		[ProtoMember(4)]
		public byte[] doorName
		{
			get => __pbn__doorName;
			set => __pbn__doorName = value;
		}
		public bool ShouldSerializedoorName() => __pbn__doorName != null;
		public void ResetdoorName() => __pbn__doorName = null;

		private byte[] __pbn__doorName;

		/// <summary>
		/// ZigZag maps signed values to unsigned ones before varint encoding: -1 becomes 1, 1
		/// becomes 2 and -2 becomes 3, so a small negative value takes one byte instead of ten. The
		/// decoding side must use the same format, or the values come out changed.
		/// </summary>
		[ProtoMember(5, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int rssiSamplesForJitter
		{
			get => __pbn__rssiSamplesForJitter.GetValueOrDefault();
			set => __pbn__rssiSamplesForJitter = value;
		}
		public bool ShouldSerializerssiSamplesForJitter() => __pbn__rssiSamplesForJitter != null;
		public void ResetrssiSamplesForJitter() => __pbn__rssiSamplesForJitter = null;

		private int? __pbn__rssiSamplesForJitter;

		[ProtoMember(6)]
		public uint jitterFilterRange
		{
			get => __pbn__jitterFilterRange.GetValueOrDefault();
			set => __pbn__jitterFilterRange = value;
		}
		public bool ShouldSerializejitterFilterRange() => __pbn__jitterFilterRange != null;
		public void ResetjitterFilterRange() => __pbn__jitterFilterRange = null;
		private uint? __pbn__jitterFilterRange;

		/// <summary>
		/// Also ZigZag-encoded, so a negative address survives a round trip with the same compact
		/// encoding as a positive one.
		/// </summary>
		[ProtoMember(7, Name = @"osdp_address", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int OsdpAddress
		{
			get => __pbn__OsdpAddress.GetValueOrDefault();
			set => __pbn__OsdpAddress = value;
		}
		public bool ShouldSerializeOsdpAddress() => __pbn__OsdpAddress != null;
		public void ResetOsdpAddress() => __pbn__OsdpAddress = null;
		private int? __pbn__OsdpAddress;

		/// <summary>
		/// The schema name keeps the underscore that the C# property drops. Only tag 8 is encoded,
		/// so the name difference has no effect on the bytes.
		/// </summary>
		[ProtoMember(8, Name = @"osdp_scbkConfigured")]
		public bool osdpscbkConfigured
		{
			get => __pbn__osdpscbkConfigured.GetValueOrDefault();
			set => __pbn__osdpscbkConfigured = value;
		}
		public bool ShouldSerializeosdpscbkConfigured() => __pbn__osdpscbkConfigured != null;
		public void ResetosdpscbkConfigured() => __pbn__osdpscbkConfigured = null;

		private bool? __pbn__osdpscbkConfigured;

		[ProtoMember(9, Name = @"osdp_secureChannelOptional")]
		public bool osdpsecureChannelOptional
		{
			get => __pbn__osdpsecureChannelOptional.GetValueOrDefault();
			set => __pbn__osdpsecureChannelOptional = value;
		}
		public bool ShouldSerializeosdpsecureChannelOptional() => __pbn__osdpsecureChannelOptional != null;
		public void ResetosdpsecureChannelOptional() => __pbn__osdpsecureChannelOptional = null;

		private bool? __pbn__osdpsecureChannelOptional;

		[ProtoMember(10, Name = @"osdp_led")]
		public byte[] OsdpLed
		{
			get => __pbn__OsdpLed;
			set => __pbn__OsdpLed = value;
		}
		public bool ShouldSerializeOsdpLed() => __pbn__OsdpLed != null;
		public void ResetOsdpLed() => __pbn__OsdpLed = null;

		private byte[] __pbn__OsdpLed;

		/// <summary>
		/// Through the ?? fallback, an unset state reads as RelayState.StateUnknown, which matches
		/// the DefaultValue attribute. Because ShouldSerializerelayState checks the backing field
		/// rather than comparing against that default, an explicitly assigned StateUnknown is still
		/// written.
		/// </summary>
		[ProtoMember(11)]
		[global::System.ComponentModel.DefaultValue(RelayState.StateUnknown)]
		public RelayState relayState
		{
			get => __pbn__relayState ?? RelayState.StateUnknown;
			set => __pbn__relayState = value;
		}
		public bool ShouldSerializerelayState() => __pbn__relayState != null;
		public void ResetrelayState() => __pbn__relayState = null;
		private RelayState? __pbn__relayState;

		/// <summary>
		/// Nested message; null leaves tag 12 out. A non-null but empty instance is still written,
		/// as a zero-length field.
		/// </summary>
		[ProtoMember(12, Name = @"configuration")]
		public Configuration Configuration { get; set; }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	/// <summary>
	/// Two byte fields plus one nested version message. Each is absent while null.
	/// </summary>
	[ProtoContract()]
	public class HIDReaderInfo : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1)]
		public byte[] dataModel
		{
			get => __pbn__dataModel;
			set => __pbn__dataModel = value;
		}
		public bool ShouldSerializedataModel() => __pbn__dataModel != null;
		public void ResetdataModel() => __pbn__dataModel = null;

		private byte[] __pbn__dataModel;

		[ProtoMember(2)]
		public byte[] mediaOutput
		{
			get => __pbn__mediaOutput;
			set => __pbn__mediaOutput = value;
		}
		public bool ShouldSerializemediaOutput() => __pbn__mediaOutput != null;
		public void ResetmediaOutput() => __pbn__mediaOutput = null;

		private byte[] __pbn__mediaOutput;

		[ProtoMember(3)]
		public HidReaderVersion hidReaderVersion { get; set; }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	/// <summary>
	/// A SamInfo whose keyCheckValue is null encodes to zero bytes. It is still sent as a present,
	/// empty field when it sits non-null inside SensorInfo.
	/// </summary>
	[ProtoContract()]
	public class SamInfo : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1)]
		public SamKeyCheckValue keyCheckValue { get; set; }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoContract()]
	public class BleInfo : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1)]
		public byte[] advAddress
		{
			get => __pbn__advAddress;
			set => __pbn__advAddress = value;
		}
		public bool ShouldSerializeadvAddress() => __pbn__advAddress != null;
		public void ResetadvAddress() => __pbn__advAddress = null;

		private byte[] __pbn__advAddress;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	/// <summary>
	/// Each part is an independent optional sub-message under tags 1 to 6, so a sender can fill
	/// only the parts it has. Decoding leaves the parts that were not sent as null, so callers must
	/// null-check each one before use.
	/// </summary>
	[ProtoContract()]
	public class SensorInfo : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1)]
		public ReaderConfig readerConfig { get; set; }

		[ProtoMember(2)]
		public SensorVersion sensorVersion { get; set; }

		[ProtoMember(3)]
		public HIDReaderInfo hidReaderInfo { get; set; }

		[ProtoMember(4)]
		public SamInfo samInfo { get; set; }

		[ProtoMember(5)]
		public AntennaStatus rfidInfo { get; set; }

		[ProtoMember(6)]
		public BleInfo bleInfo { get; set; }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	/// <summary>
	/// Pairs a ZigZag-encoded signed key id with its check value bytes. The key-set and application
	/// messages below are built from it.
	/// </summary>
	[ProtoContract()]
	public class SamKeyKcv : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int samKeyId
		{
			get => __pbn__samKeyId.GetValueOrDefault();
			set => __pbn__samKeyId = value;
		}
		public bool ShouldSerializesamKeyId() => __pbn__samKeyId != null;
		public void ResetsamKeyId() => __pbn__samKeyId = null;

		private int? __pbn__samKeyId;

		[ProtoMember(2, Name = @"kcv")]
		public byte[] Kcv
		{
			get => __pbn__Kcv;
			set => __pbn__Kcv = value;
		}
		public bool ShouldSerializeKcv() => __pbn__Kcv != null;
		public void ResetKcv() => __pbn__Kcv = null;

		private byte[] __pbn__Kcv;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoContract()]
	public class DesfireAppKcv : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1)]
		public byte[] gmakKcv
		{
			get => __pbn__gmakKcv;
			set => __pbn__gmakKcv = value;
		}
		public bool ShouldSerializegmakKcv() => __pbn__gmakKcv != null;
		public void ResetgmakKcv() => __pbn__gmakKcv = null;

		private byte[] __pbn__gmakKcv;

		/// <summary>
		/// Encoded as a plain int64 varint rather than ZigZag, so a negative id takes ten bytes on
		/// the wire. An unset id reads as 0.
		/// </summary>
		[ProtoMember(3)]
		public long credentialSystemId
		{
			get => __pbn__credentialSystemId.GetValueOrDefault();
			set => __pbn__credentialSystemId = value;
		}
		public bool ShouldSerializecredentialSystemId() => __pbn__credentialSystemId != null;
		public void ResetcredentialSystemId() => __pbn__credentialSystemId = null;

		private long? __pbn__credentialSystemId;

		/// <summary>
		/// Repeated under tag 2 while the scalar fields use tags 1 and 3; tag numbers, not
		/// declaration order, decide the layout.
		/// </summary>
		[ProtoMember(2, Name = @"keySetKcv")]
		public List<DesfireKeySetKcv> keySetKcvs { get; } = new List<DesfireKeySetKcv>();
		/// <summary>
		/// Also used by FidoAppKcv, so changing its tags or field types changes the encoding of
		/// both application messages.
		/// </summary>
		[ProtoContract()]
		public class DesfireKeySetKcv : IExtensible
		{
			private IExtension __pbn__extensionData;
			[ProtoMember(1)]
			public SamKeyKcv verificationKeyKcv { get; set; }

			/// <summary>
			/// Either key may be null independently. A key set with both keys null still encodes as
			/// a present, empty entry in the list.
			/// </summary>
			[ProtoMember(2)]
			public SamKeyKcv authKeyKcv { get; set; }

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoContract()]
	public class FidoAppKcv : IExtensible
	{
		private IExtension __pbn__extensionData;
		[ProtoMember(1)]
		public byte[] gmakKcv
		{
			get => __pbn__gmakKcv;
			set => __pbn__gmakKcv = value;
		}
		public bool ShouldSerializegmakKcv() => __pbn__gmakKcv != null;
		public void ResetgmakKcv() => __pbn__gmakKcv = null;

		private byte[] __pbn__gmakKcv;

		/// <summary>
		/// A single key check value each for attestation and encryption, alongside the shared list
		/// of key sets under tag 2.
		/// </summary>
		[ProtoMember(3)]
		public SamKeyKcv attestationKeyKcv { get; set; }

		[ProtoMember(4)]
		public SamKeyKcv encryptionKeyKcv { get; set; }

		[ProtoMember(5)]
		public long credentialSystemId
		{
			get => __pbn__credentialSystemId.GetValueOrDefault();
			set => __pbn__credentialSystemId = value;
		}
		public bool ShouldSerializecredentialSystemId() => __pbn__credentialSystemId != null;
		public void ResetcredentialSystemId() => __pbn__credentialSystemId = null;

		private long? __pbn__credentialSystemId;

		/// <summary>
		/// Reuses DesfireAppKcv.DesfireKeySetKcv for tag 2, so both application messages decode key
		/// sets into the same type and share one layout.
		/// </summary>
		[ProtoMember(2, Name = @"keySetKcv")]
		public List<DesfireAppKcv.DesfireKeySetKcv> keySetKcvs { get; } = new List<DesfireAppKcv.DesfireKeySetKcv>();

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}
}
