namespace b
{
    /// <summary>
    /// The Wi-Fi module in a reader's hardware information, with the version of its firmware.
    /// </summary>
    public class n
    {
        private readonly m iFirmware;

        public n(m firmware)
        {
            iFirmware = firmware;
        }

        public m A() => iFirmware;
    }
}
