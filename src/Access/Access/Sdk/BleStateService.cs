/*
 * Lazily creates one shared instance and hands Bluetooth page-state changes straight to the
 * application manager's matching call.
 */
namespace Access.Sdk
{
    public class BleStateService : CancellableSessionBase, IBleService, ISessionService
    {
        private static BleStateService singleton;

        public static IBleService instance() => singleton ?? (singleton = new BleStateService());

        public System.Threading.Tasks.Task changeBleStateBelongPage(bool supportPage, bool scanningOnly) => global::AccessControl.AppManager.GetInstance().ChangeAppStateBelongPage(supportPage, scanningOnly);
    }
}
