using AccessUtilities;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The scanning side of the running UI (used by UIService.WriteStatisticLog): the
    /// mean leashing authentication time of a reader.
    /// </summary>
    public static class ScanningStoryboardViewModel
    {
        public static long GetAverageLeashingAuthTime(string bleGuid)
        {
            return SessionState.GetAverageLeashingAuthTime(bleGuid);
        }
    }
}
