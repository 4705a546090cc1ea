using AccessUtilities;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The BLE scanner as the sensor configuration sections reach it
    /// (ScannerManager.GetInstance().GetScanner()): the session's scanning service.
    /// </summary>
    public class ScannerManager
    {
        private static readonly ScannerManager instance = new ScannerManager();

        public static ScannerManager GetInstance()
        {
            return instance;
        }

        public BleScanningService GetScanner()
        {
            return SessionState.GetInstance().GetPelririoEngine();
        }
    }
}
