/*
 * Gives out shared, lazily created bootloader and card-reader instances, and rations new BLE
 * connections through one counter. GetPelririoDeviceComm raises the counter and
 * FreePelririoDeviceComm lowers it, so each successful get should be paired with one free to
 * reopen a slot.
 */
namespace AccessControl
{
    public static class PelririoDeviceCommProvider
    {
        public static BootloaderService Manager
        {
            get
            {
                return managerInstance.Value;
            }
        }

        public static global::App.Readers.RfidCard Session
        {
            get
            {
                return sessionInstance.Value;
            }
        }

        private static BootloaderService CreateManager()
        {
            return new BootloaderService();
        }

        private static global::App.Readers.RfidCard CreateSession()
        {
            return new global::App.Readers.RfidCard();
        }

        static int commCount = 0;
        /// <summary>
        /// PublicationOnly lets several threads run CreateManager at once on first access, but only
        /// the first finished result is stored, and every later read of Manager returns it.
        /// </summary>
        private static readonly global::System.Lazy<BootloaderService> managerInstance = new global::System.Lazy<BootloaderService>(new global::System.Func<BootloaderService>(CreateManager), global::System.Threading.LazyThreadSafetyMode.PublicationOnly);
        private static readonly global::System.Lazy<global::App.Readers.RfidCard> sessionInstance = new global::System.Lazy<global::App.Readers.RfidCard>(new global::System.Func<global::App.Readers.RfidCard>(CreateSession), global::System.Threading.LazyThreadSafetyMode.PublicationOnly);

        public static global::App.Readers.ICharacteristicSession GetPelririoDeviceComm()
        {
            // With no frees in between, the first six calls each return a new connection and the
            // seventh returns null, which callers must check.
            if (commCount < 6)
            {
                commCount++;
                return new global::BlePelririo.PelririoBleConnection();
            }
            return null;
        }

        /// <summary>
        /// Free the pelririo device communication.
        /// </summary>
        public static void FreePelririoDeviceComm()
        {
            // Lowers the shared counter that gates GetPelririoDeviceComm, with no floor at zero.
            commCount--;
        }
    }
}
