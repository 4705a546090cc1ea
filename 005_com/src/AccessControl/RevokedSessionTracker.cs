namespace AccessControl
{
    using System.Collections.Concurrent;
    using com.cyrodor.wallet.authV2.Services;
    using com.cyrodor.wallet.authV2.Services.Contracts;
    using Platform;
    using global::AccessUtilities;

    /// <summary>
    /// Drops core UUIDs from a shared set; the key is derived from a combined core-UUID-and-session
    /// string.
    /// </summary>
    public class RevokedSessionTracker
    {
        public void tryRemoveByCoreUuid(string coreUuidWithSessionId)
        {
            // The lookup key is only the UUID part that getUuid extracts, so different sessions of
            // one core map to the same entry.
            var coreUuid = AuthEngineRegistry.get<IAuthV2Util>().getUuid(coreUuidWithSessionId);
            lock (syncRoot)
            {
                // Removing a key that is absent is a no-op, so repeated calls are harmless.
                coreUuids.TryRemove(coreUuid, out var byt);
            }
        }

        private readonly ConcurrentDictionary<string, byte> coreUuids = new ConcurrentDictionary<string, byte>();

        private static readonly object syncRoot = new object();

        private const int TimeoutMilliseconds = 30000;
    }
}
