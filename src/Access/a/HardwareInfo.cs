using Cyrodor.ZalleRix.CardSimLib;

namespace a
{
    /// <summary>
    /// Hardware information of a reader (Reader.HardwareInfo): its chip type, the version of its
    /// main firmware and, for a reader with a Wi-Fi module, that module (a b.WifiModule).
    /// </summary>
    public class HardwareInfo
    {
        private readonly ChipType iChipType;
        private readonly b.FirmwareVersion iFirmware;
        private readonly object iModule;

        public HardwareInfo(ChipType chipType, b.FirmwareVersion firmware, object module)
        {
            iChipType = chipType;
            iFirmware = firmware;
            iModule = module;
        }

        public ChipType getChipType() => iChipType;

        public b.FirmwareVersion getFirmwareVersion() => iFirmware;

        public object getModule() => iModule;

        /// <summary>
        /// The operation values the reader reports with its hardware information; -1 (and 0 for
        /// the range) while the reader did not report them (ReaderInformationsPage's operation
        /// section).
        /// </summary>
        public int Range { get; set; }
        public int ReopenDoorTime { get; set; } = -1;
        public int BatteryLevel { get; set; } = -1;
        public bool PushToOpen { get; set; }
        public DeviceData Device { get; set; }

        public int getRange() => Range;

        public int getReopenDoorTime() => ReopenDoorTime;

        public int getBatteryLevel() => BatteryLevel;

        public bool getPushTooPen() => PushToOpen;

        public DeviceData getDeviceInfo() => Device;

        /// <summary>
        /// The device data in the hardware information: the reader's serial number.
        /// </summary>
        public class DeviceData
        {
            public string SerialNumber { get; set; }

            public string GetSDeviceSerialNumber() => SerialNumber;
        }
    }
}
