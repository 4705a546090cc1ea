using System.Threading.Tasks;

namespace AccessUtilities
{
    public partial class BleScanningService
    {
        /// <summary>
        /// Drops what the scanner has cached and runs the scan again (isStart) or stops it.
        /// </summary>
        public async Task RestartScanner(bool isStart)
        {
            ClearCache();
            await StartScanning(isStart, true);
        }
    }
}
