namespace b
{
    /// <summary>
    /// The Wi-Fi module in a reader's hardware information, with the version of its firmware.
    /// </summary>
    public class WifiModule
    {
        private readonly FirmwareVersion iFirmware;

        public WifiModule(FirmwareVersion firmware)
        {
            iFirmware = firmware;
        }

        public FirmwareVersion getFirmwareVersion() => iFirmware;
    }
}
