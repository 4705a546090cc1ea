namespace b
{
    /// <summary>
    /// A firmware version in a reader's hardware information: major, minor and build number.
    /// </summary>
    public class FirmwareVersion
    {
        private readonly int iMajor;
        private readonly int iMinor;
        private readonly int iBuild;

        public FirmwareVersion(int major, int minor, int build)
        {
            iMajor = major;
            iMinor = minor;
            iBuild = build;
        }

        public int getMajor() => iMajor;

        public int getMinor() => iMinor;

        public int getBuild() => iBuild;
    }
}
