using Access.Sdk;

namespace AccessControl
{
    /// <summary>
    /// Lazily created singleton; creation is not locked, so two threads calling instance() at once
    /// could each build one.
    /// </summary>
    public class AccessService : CancellableSessionBase, ICardFormatService, ISessionService
    {
        private static AccessService singleton;

        public static ICardFormatService instance() => singleton ?? (singleton = new AccessService());
    }
}
