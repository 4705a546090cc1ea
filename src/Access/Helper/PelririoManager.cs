using System.Threading.Tasks;
using AccessUtilities;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The readers' BLE side as the sensor configuration pages restart it after a refresh
    /// (used by BaseParamsPage): the scanner drops what it found and scans again
    /// (BleScanningService.RestartScanner).
    /// </summary>
    public class PelririoManager
    {
        private static readonly PelririoManager sInstance = new PelririoManager();

        public static PelririoManager GetInstance()
        {
            return sInstance;
        }

        public Task Restart()
        {
            return Di.I.GetScanManager().RestartScanner(true);
        }
    }
}
