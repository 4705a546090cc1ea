namespace Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor
{
    /// <summary>
    /// Version of a firmware image: major, minor and build number.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class FirmwareVersion : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private uint? __pbn__Major;
        [global::ProtoBuf.ProtoMember(1, Name = @"major")]
        public uint Major
        {
            get { return __pbn__Major ?? default(uint); }
            set { __pbn__Major = value; }
        }
        public bool ShouldSerializeMajor() => __pbn__Major != null;
        public void ResetMajor() => __pbn__Major = null;

        private uint? __pbn__Minor;
        [global::ProtoBuf.ProtoMember(2, Name = @"minor")]
        public uint Minor
        {
            get { return __pbn__Minor ?? default(uint); }
            set { __pbn__Minor = value; }
        }
        public bool ShouldSerializeMinor() => __pbn__Minor != null;
        public void ResetMinor() => __pbn__Minor = null;

        private uint? __pbn__buildNumber;
        [global::ProtoBuf.ProtoMember(3)]
        public uint buildNumber
        {
            get { return __pbn__buildNumber ?? default(uint); }
            set { __pbn__buildNumber = value; }
        }
        public bool ShouldSerializebuildNumber() => __pbn__buildNumber != null;
        public void ResetbuildNumber() => __pbn__buildNumber = null;
    }

    /// <summary>
    /// One chip's firmware in a sensor update file: its version, chip, peripheral id and the image (bin) and init packet (dat).
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class FirmwarePackage : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1)]
        public FirmwareVersion firmwareVersion { get; set; }

        private global::Cyrodor.ZalleRix.CardSimLib.ChipType? __pbn__chipType;
        [global::ProtoBuf.ProtoMember(2)]
        public global::Cyrodor.ZalleRix.CardSimLib.ChipType chipType
        {
            get { return __pbn__chipType ?? global::Cyrodor.ZalleRix.CardSimLib.ChipType.UNDEFINED; }
            set { __pbn__chipType = value; }
        }
        public bool ShouldSerializechipType() => __pbn__chipType != null;
        public void ResetchipType() => __pbn__chipType = null;

        private uint? __pbn__peripheralId;
        [global::ProtoBuf.ProtoMember(3)]
        public uint peripheralId
        {
            get { return __pbn__peripheralId ?? default(uint); }
            set { __pbn__peripheralId = value; }
        }
        public bool ShouldSerializeperipheralId() => __pbn__peripheralId != null;
        public void ResetperipheralId() => __pbn__peripheralId = null;

        private byte[] __pbn__binFile;
        [global::ProtoBuf.ProtoMember(4)]
        public byte[] binFile
        {
            get { return __pbn__binFile; }
            set { __pbn__binFile = value; }
        }
        public bool ShouldSerializebinFile() => __pbn__binFile != null;
        public void ResetbinFile() => __pbn__binFile = null;

        private byte[] __pbn__datFile;
        [global::ProtoBuf.ProtoMember(5)]
        public byte[] datFile
        {
            get { return __pbn__datFile; }
            set { __pbn__datFile = value; }
        }
        public bool ShouldSerializedatFile() => __pbn__datFile != null;
        public void ResetdatFile() => __pbn__datFile = null;
    }

    /// <summary>
    /// Signature of a sensor data package.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PackageInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private byte[] __pbn__Signature;
        [global::ProtoBuf.ProtoMember(1, Name = @"signature")]
        public byte[] Signature
        {
            get { return __pbn__Signature; }
            set { __pbn__Signature = value; }
        }
        public bool ShouldSerializeSignature() => __pbn__Signature != null;
        public void ResetSignature() => __pbn__Signature = null;
    }

    /// <summary>
    /// One block of sensor data in an update file, with its signature information.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SensorDataPackage : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private byte[] __pbn__Data;
        [global::ProtoBuf.ProtoMember(1, Name = @"data")]
        public byte[] Data
        {
            get { return __pbn__Data; }
            set { __pbn__Data = value; }
        }
        public bool ShouldSerializeData() => __pbn__Data != null;
        public void ResetData() => __pbn__Data = null;

        [global::ProtoBuf.ProtoMember(2)]
        public PackageInfo packageInfo { get; set; }
    }

    /// <summary>
    /// The sensor data packages of an update file.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SensorData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1)]
        public global::System.Collections.Generic.List<SensorDataPackage> sensorDataPackages { get; } = new global::System.Collections.Generic.List<SensorDataPackage>();
    }

    /// <summary>
    /// A sensor update file (.stf): the version and device type it is for, and the master, Wi-Fi and peripheral firmware packages and sensor data it carries.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class FirmwareFile : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1)]
        public FirmwareVersion firmwareVersion { get; set; }

        private uint? __pbn__deviceType;
        [global::ProtoBuf.ProtoMember(2)]
        public uint deviceType
        {
            get { return __pbn__deviceType ?? default(uint); }
            set { __pbn__deviceType = value; }
        }
        public bool ShouldSerializedeviceType() => __pbn__deviceType != null;
        public void ResetdeviceType() => __pbn__deviceType = null;

        [global::ProtoBuf.ProtoMember(3)]
        public FirmwarePackage masterPackage { get; set; }

        [global::ProtoBuf.ProtoMember(4)]
        public FirmwarePackage wifiPackage { get; set; }

        [global::ProtoBuf.ProtoMember(5)]
        public global::System.Collections.Generic.List<FirmwarePackage> peripheralPackages { get; } = new global::System.Collections.Generic.List<FirmwarePackage>();

        [global::ProtoBuf.ProtoMember(6)]
        public SensorData sensorData { get; set; }
    }
}
