using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Holds beacon identifiers and encrypted command strings for one reader, mapped from server
    /// keys.
    /// </summary>
    public class SerialParser : Base
    {
        public string BeaconEnc { get; set; }
        public string BeaconMajor { get; set; }
        public string BeaconMinor { get; set; }
        public byte[] Command { get; set; }
        public string DoorName { get; set; }
        public string DoorNameEnc { get; set; }
        /// <summary>
        /// Setting ManufactureDataID also derives the major and minor. The value needs at least 16
        /// characters, or Substring throws; a null value throws as well.
        /// </summary>
        private string manufactureDataID;
        public string ManufactureDataID
        {
            get
            {
                return this.manufactureDataID;
            }
            set
            {
                this.manufactureDataID = value;
                // Characters 4 to 7 form the major and 12 to 15 the minor, e.g. "AAAA1234BBBB5678"
                // gives "1234" and "5678".
                this.BeaconMajor = this.manufactureDataID.Substring(4, 4);
                this.BeaconMinor = this.manufactureDataID.Substring(12, 4);
            }
        }

        public string ManufactureDataIDEnc { get; set; }
        public string ReadData { get; set; }
        public string RebootEnc { get; set; }
        public string ReadDoorNameEnc { get; set; }
        public string SabrKey { get; set; }
        public string SabrKeyEnc { get; set; }

        private const string DOOR_NAME = "DOOR_NAME";
        private const string DOOR_NAME_ENC = "DOOR_NAME_ENC";
        private const string MANUFACTURE_DATA_ID = "MANUFACTURE_DATA_ID";
        private const string MANUFACTURE_DATA_ID_ENC = "MANUFACTURE_DATA_ID_ENC";
        private const string BEACON_ENC = "BEACON_ENC";
        private const string BEACON_MAJOR = "BEACON_MAJOR";
        private const string BEACON_MINOR = "BEACON_MINOR";
        private const string READ_DATA = "READ_DATA";
        private const string READ_DOOR_NAME_ENC = "READ_DOOR_NAME_ENC";
        private const string REBOOT_ENC = "REBOOT_ENC";
        private const string S_A_B_R_KEY = "S_A_B_R_KEY";
        private const string S_A_B_R_KEY_ENC = "S_A_B_R_KEY_ENC";

        public SerialParser() : base()
        {
        }

        public SerialParser(string serial) : base()
        {
            this.ManufactureDataID = serial;
            // These repeat the derivation the property setter already performs.
            this.BeaconMajor = serial.Substring(4, 4);
            this.BeaconMinor = serial.Substring(12, 4);
        }

        public SerialParser(int major, int minor) : base()
        {
            // Each part is zero-padded to 8 digits, e.g. major 12 and minor 345 give
            // "0000001200000345". The major and minor are then set from the full values,
            // padded to 4 digits, e.g. "0012" and "0345", so values above 9999 keep every digit.
            this.ManufactureDataID = major.ToString().PadLeft(8, '0') + minor.ToString().PadLeft(8, '0');
            this.BeaconMajor = major.ToString().PadLeft(4, '0');
            this.BeaconMinor = minor.ToString().PadLeft(4, '0');
        }

        /// <summary>
        /// Major and minor as the text they are given in, without a manufacture data ID; "-1" and
        /// "-1" make an empty parser that generateManufacture fills.
        /// </summary>
        public SerialParser(string major, string minor) : base()
        {
            this.BeaconMajor = major;
            this.BeaconMinor = minor;
        }

        /// <summary>
        /// The AES key of the card system the manufacture data is made for.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The open-door command the manufacture data carries ("-1" for none).
        /// </summary>
        public string OpenDoorInfo { get; set; }

        /// <summary>
        /// The anti-passback timeout of the card system.
        /// </summary>
        public int AntiPassbackTimeout { get; set; }

        public void setKey(string key)
        {
            this.Key = key;
        }

        public void setOpenDoorInfo(string command)
        {
            this.OpenDoorInfo = command;
        }

        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[DOOR_NAME] = "DoorName";
            map[DOOR_NAME_ENC] = "DoorNameEnc";
            map[MANUFACTURE_DATA_ID] = "ManufactureDataID";
            map[MANUFACTURE_DATA_ID_ENC] = "ManufactureDataIDEnc";
            map[BEACON_ENC] = "BeaconEnc";
            map[REBOOT_ENC] = "RebootEnc";
            map[READ_DOOR_NAME_ENC] = "ReadDoorNameEnc";
            map[S_A_B_R_KEY] = "SabrKey";
            map[S_A_B_R_KEY_ENC] = "SabrKeyEnc";
            return map;
        }
    }
}
