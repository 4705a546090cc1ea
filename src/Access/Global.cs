using AccessUtilities;
using com.cyrodor.Access.BL.Managers;
using Platform;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The app-wide services the reader service pages call by role: the reader log
    /// (ReaderManager.logDebugOneCommandData) and the reader features (BleDesFireSync.canAuthV2).
    /// </summary>
    public static class Global
    {
        public static ReaderManager Logger()
        {
            return ManagerRegistry.Readers;
        }

        public static BleDesFireSync Features()
        {
            return ManagerRegistry.BleDesFire;
        }
    }
}
