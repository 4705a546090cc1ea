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
    }
}
