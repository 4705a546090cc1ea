namespace AccessUtilities
{
    public partial class SessionState
    {
        private BleScanningService pelririoEngine;

        /// <summary>
        /// The BLE engine of the session, created on first use.
        /// </summary>
        public BleScanningService GetPelririoEngine()
        {
            return pelririoEngine ?? (pelririoEngine = new BleScanningService());
        }
    }
}
