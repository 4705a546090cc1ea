namespace com.cyrodor.Access
{
    public partial class App
    {
        /// <summary>
        /// When set, FirmwarePage reads the firmware of a found reader that holds none over DFU
        /// before it connects to it. Off unless a setting turns it on.
        /// </summary>
        public static bool EnableBLeFwCmb { get; set; }

        /// <summary>
        /// The BLE link of the reader session (PelririoDeviceCommProvider.Session).
        /// </summary>
        public static global::BlePelririo.PelririoBleConnection Connection
        {
            get { return global::AccessControl.PelririoDeviceCommProvider.Session.Connection as global::BlePelririo.PelririoBleConnection; }
        }
    }
}
