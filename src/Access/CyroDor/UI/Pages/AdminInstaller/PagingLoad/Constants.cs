namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.PagingLoad
{
    /// <summary>
    /// The hardware types the profile pages ask for (SensorProfileViewerPaging): -1 stands for the
    /// profiles of a single sensor (with a serial number), other values are the profile's
    /// DEVICE_TYPE.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The error code of a toast that shows no code (the toasts' own -1; WifiSection).
        /// </summary>
        public const int NoICON = -1;

        public static class HardwareType
        {
            /// <summary>
            /// The car configuration profiles. A guess: no value stands in the tree; it is kept
            /// apart from the chip types (ChipType, 0..54) that the other profiles carry.
            /// </summary>
            public const int CAR_CONFIGURATION = 1000;
        }
    }
}
