using Cyrodor.ZalleRix.CardSimLib;

namespace a
{
    /// <summary>
    /// Hardware information of a reader (Reader.HardwareInfo): its chip type, the version of its
    /// main firmware and, for a reader with a Wi-Fi module, that module (a b.n).
    /// </summary>
    public class o
    {
        private readonly ChipType iChipType;
        private readonly b.m iFirmware;
        private readonly object iModule;

        public o(ChipType chipType, b.m firmware, object module)
        {
            iChipType = chipType;
            iFirmware = firmware;
            iModule = module;
        }

        public ChipType a() => iChipType;

        public b.m A() => iFirmware;

        public object H() => iModule;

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
