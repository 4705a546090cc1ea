namespace b
{
    /// <summary>
    /// A firmware version in a reader's hardware information: major, minor and build number.
    /// </summary>
    public class m
    {
        private readonly int iMajor;
        private readonly int iMinor;
        private readonly int iBuild;

        public m(int major, int minor, int build)
        {
            iMajor = major;
            iMinor = minor;
            iBuild = build;
        }

        public int A() => iMajor;

        public int a() => iMinor;

        public int B() => iBuild;
    }
}
