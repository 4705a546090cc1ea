namespace App.Devices
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Exception thrown on initialization packet parsing errors.
    /// </summary>
    public class ParseException : Exception
    {
        /// <summary>
        /// Set only through the constructors, so every instance carries the code it was created
        /// with.
        /// </summary>
        private TransferStatus code;

        /// <summary>
        /// Internal code.
        /// </summary>
        public TransferStatus Code
        {
            get { return code; }
            protected set { this.code = value; }
        }

        /// <summary>
        /// Throw a new ParseException with no message.
        /// </summary>
        public ParseException(TransferStatus code)
        {
            this.setCode(code);
        }

        /// <summary>
        /// Throw a new ParseException with a message.
        /// </summary>
        public ParseException(TransferStatus code, string message) : base(message)
        {
            this.setCode(code);
        }

        /// <summary>
        /// Throw a new ParseException with a message and inner exception.
        /// </summary>
        public ParseException(TransferStatus code, string message, Exception innerException) : base(message, innerException)
        {
            this.setCode(code);
        }

        /// <summary>
        /// All three constructors route through here so the code is assigned the same way whatever
        /// message or inner exception is given.
        /// </summary>
        private void setCode(TransferStatus code)
        {
            this.Code = code;
        }
    }

    /// <summary>
    ///Data class for the nRF5 Device Firmware Update control packet.
    /// </summary>
    public class InitPacket
    {
        // Wildcard SoftDevice requirement value.
        public const uint SD_REQ_ANY = 0xffffffff;

        // DEVICE_TYPE and DEVICE_REVISION may not be set; if so they are
        // set to the following values.
        public const ushort DEVICE_TYPE_ANY = 0xffff;
        public const ushort DEVICE_REVISION_ANY = 0xffff;

        // Default SoftDevice requirement used by the wildcard constructor.
        public const ushort DFU_SD_REQ_ANY = 0xfffe;

        /// <summary>
        /// Device type.
        /// </summary>
        public ushort DeviceType { get; private set; }

        /// <summary>
        /// Device revision.
        /// </summary>
        public ushort DeviceRevision { get; private set; }

        /// <summary>
        /// Application version.
        /// 32-bit value containing values of the application.
        /// 8 bits: major
        /// 8 bits: minor
        /// 16 bits unused, zero.
        /// </summary>
        public uint ApplicationVersion { get; private set; }

        /// <summary>
        /// SoftDevice requirements. 
        /// Variable length list of 16bit values.
        /// </summary>
        public IList<ushort> SoftdeviceReq { get; private set; }

        /// <summary>
        /// Constructor with the typical wildcard filters
        /// </summary>
        public InitPacket()
        {
            // A one-item list holding only the wildcard SoftDevice requirement.
            var sd = new List<ushort>(1);
            sd.Add(DFU_SD_REQ_ANY);
            // The application version is all ones here, which is not one of the named wildcard
            // constants.
            Init(
                deviceType: DEVICE_TYPE_ANY,
                deviceRevision: DEVICE_REVISION_ANY,
                applicationVersion: 0xffffffff,
                softdeviceReq: sd);
        }

        /// <summary>
        /// Initialize a new InitPacket object with the given values.
        /// </summary>
        /// <param name="deviceType">Device Type (ushort)</param>
        /// <param name="deviceRevision">Device Revision (ushort)</param>
        /// <param name="applicationVersion">Application Version (uint)</param>
        /// <param name="softdeviceReq">SoftDevice requirements (ushort list)</param>
        public InitPacket(
            ushort deviceType,
            ushort deviceRevision,
            uint applicationVersion,
            IList<ushort> softdeviceReq)
        {
            Init(
                deviceType: deviceType,
                deviceRevision: deviceRevision,
                applicationVersion: applicationVersion,
                softdeviceReq: softdeviceReq);
        }

        /// <summary>
        /// Serializes the packet with the given firmware CRC16 appended.
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes(ushort firmwareCRC16)
        {
            // A null list throws here. The list is kept by reference, so later changes to it show
            // up in the next call.
            int dataLength = SoftdeviceReq.Count; // Softdevice array length variable value
            // The fixed 12 bytes are the 2+2+4+2 header bytes plus the 2-byte CRC, and each
            // requirement adds 2. For example, one requirement gives 14 bytes.
            byte[] packet = new byte[12 + (dataLength * 2)];

            int i = 0;

            // Bytes(1-2): Device Type
            packet[i++] = (byte)(DeviceType & 0xff);
            // Every multi-byte field is written low byte first (little-endian).
            packet[i++] = (byte)(DeviceType >> 8);

            // Bytes(3-4): Device Revision
            packet[i++] = (byte)(DeviceRevision & 0xff);
            packet[i++] = (byte)(DeviceRevision >> 8);

            // Bytes(5-8): Application Version
            packet[i++] = (byte)(ApplicationVersion & 0xff);
            packet[i++] = (byte)((ApplicationVersion >> 8) & 0xff);
            packet[i++] = (byte)((ApplicationVersion >> 16) & 0xff);
            packet[i++] = (byte)((ApplicationVersion >> 24) & 0xff);

            // Bytes(9-10): Softdevice Array count
            packet[i++] = (byte)((ushort)dataLength & 0xff);
            // Only the low 16 bits of Count reach the count field.
            packet[i++] = (byte)((ushort)dataLength >> 8);

            // Bytes(x): Softdevice Array items
            for (int j = 0; j < dataLength; ++j)
            {
                ushort val = SoftdeviceReq[j];
                packet[i++] = (byte)(val & 0xff);
                packet[i++] = (byte)(val >> 8);
            }

            // Last two bytes: firmware CRC
            packet[i++] = (byte)(firmwareCRC16 & 0xff);
            // The CRC must be the last two bytes. The index i now equals packet.Length.
            packet[i++] = (byte)(firmwareCRC16 >> 8);

            return packet;
        }

        #region Private methods

        private void Init(
            ushort deviceType,
            ushort deviceRevision,
            uint applicationVersion,
            IList<ushort> softdeviceReq)
        {
            this.DeviceType = deviceType;
            this.DeviceRevision = deviceRevision;
            this.ApplicationVersion = applicationVersion;
            // The list is stored as given, not copied, and a null list is accepted here.
            this.SoftdeviceReq = softdeviceReq;
        }

        #endregion
    }

}
