using System.Collections.Generic;
using Platform;

namespace AccessUtilities
{
    public partial class BleScanningService
    {
        /// <summary>
        /// The peripherals the scanner holds now (GetDevices), as the enrolment page reads them.
        /// </summary>
        public IList<BluetoothPeripheralEntry> scannedPeripherals => GetDevices();
    }
}
