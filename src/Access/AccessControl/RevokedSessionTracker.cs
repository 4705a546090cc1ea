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

        /// <summary>
        /// What one access to a reader core found: IsActive when another access to the same core
        /// was already running, IsLocked when this access was refused for that reason (exclusive
        /// access), and the action's result in Value (default when it did not run).
        /// </summary>
        public class AccessState<T>
        {
            public bool IsActive { get; set; }
            public bool IsLocked { get; set; }
            public T Value { get; set; }
        }

        /// <summary>
        /// Runs action as an access to the reader core the id names (the same key tryRemoveByCoreUuid
        /// drops). With exclusive set, an access while another one to that core runs is refused
        /// (IsLocked) without running; otherwise it runs and reports IsActive. The core is marked
        /// busy only by the access that found it free, until that access ends.
        /// </summary>
        public async System.Threading.Tasks.Task<AccessState<T>> access<T>(string coreUuidWithSessionId, System.Func<System.Threading.Tasks.Task<T>> action, bool exclusive = false)
        {
            var coreUuid = AuthEngineRegistry.get<IAuthV2Util>().getUuid(coreUuidWithSessionId) ?? string.Empty;
            var state = new AccessState<T>();
            bool owner;
            lock (syncRoot)
            {
                owner = coreUuids.TryAdd(coreUuid, 0);
            }

            state.IsActive = !owner;
            if (state.IsActive && exclusive)
            {
                state.IsLocked = true;
                return state;
            }

            try
            {
                state.Value = await action();
            }
            finally
            {
                if (owner)
                {
                    tryRemoveByCoreUuid(coreUuidWithSessionId);
                }
            }

            return state;
        }
    }
}
