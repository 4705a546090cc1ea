using AccessUtilities;
using com.cyrodor.Access.BL.Managers;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The app's shared services as the view models reach them (Di.I): the exception listener,
    /// the session's BLE scanner and the data sync.
    /// </summary>
    public class Di
    {
        public static Di I { get; } = new Di();

        public IExceptionListener GetListener()
        {
            return global::App.Access.ListenerRegistry.GetListener();
        }

        public BleScanningService GetScanManager()
        {
            return SessionState.GetInstance().GetPelririoEngine();
        }

        public WalletManager GetSyncManager()
        {
            return WalletManager.GetInstance();
        }
    }
}
