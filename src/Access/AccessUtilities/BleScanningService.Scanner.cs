using System.Threading.Tasks;

namespace AccessUtilities
{
    public partial class BleScanningService
    {
        /// <summary>
        /// Starts the scan (ExtenderSensorSection's refresh, through ScannerManager).
        /// </summary>
        public Task StartScanner(bool isRestarting)
        {
            return StartScanning(true, isRestarting);
        }

        /// <summary>
        /// Stops the scan.
        /// </summary>
        public Task StopScanner(bool isRestarting)
        {
            return StartScanning(false, isRestarting);
        }
    }
}
