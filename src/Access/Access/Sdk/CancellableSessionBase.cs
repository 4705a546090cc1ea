using System.Collections.Generic;
using System.Threading;

namespace Access.Sdk
{
    /// <summary>
    /// Each derived service keeps its own id counter and token map, so session ids from different
    /// services can coincide and are only meaningful to the service that issued them.
    /// </summary>
    public abstract class CancellableSessionBase : ISessionService
    {
        private ulong nextSessionID { get; set; }

        /// <summary>
        /// generate a new id for new async task
        /// we using session to storage the CancellationTokenSource pair
        /// </summary>
        /// <returns></returns>
        public ulong generateSessionID()
        {
            // will not limit huge amount entry, you can cancel if you want
            if (nextSessionID < 1 || nextSessionID >= ulong.MaxValue) { nextSessionID = 1; }
            // Ids start at 1 and wrap back to 1 before reaching ulong.MaxValue, so 0 is never
            // handed out and can serve as "no session" in the checks below.
            var sessionID = nextSessionID++;
            // After a wrap an old entry may still hold this id; dropping it without cancelling
            // makes the reused id start with no token source.
            this.removeSession(sessionID);
            return sessionID;
        }

        public bool cancelSession(ulong sessionID)
        {
            // Zero is the "no session" value, so it never matches a stored source.
            if (sessionID <= 0) return false;

            if (cancellationSources.ContainsKey(sessionID))
            {
                var cts = cancellationSources[sessionID];

                if (cts != null)
                {
                    cts.Cancel();
                    // The source is removed after cancelling, so a second cancel of the same id
                    // returns false.
                    cancellationSources.Remove(sessionID);

                    return true;
                }
            }

            return false;
        }

        private bool removeSession(ulong _sessionID)
        {
            if (_sessionID <= 0) return false;

            if (cancellationSources.ContainsKey(_sessionID))
            {
                cancellationSources.Remove(_sessionID);

                return true;
            }

            return false;
        }

        /// <summary>
        /// get exists CancellationToken by sessionID.
        /// if it not exists, will return default CancellationToken --- which cann't cancel
        /// </summary>
        /// <param name="sessionID"></param>
        /// <returns></returns>
        protected CancellationToken GetSessionToken(ulong sessionID)
        {
            if (sessionID < 1) return default;

            if (cancellationSources.ContainsKey(sessionID))
            {
                // An id that was never registered, or was already cancelled, yields a default
                // token that can never be cancelled.
                return cancellationSources[sessionID].Token;
            }
            return default;
        }

        private CancellationToken createTokenIfNotExists(ulong _sessionID)
        {
            if (_sessionID < 1) return default;

            if (cancellationSources.ContainsKey(_sessionID))
            {
                return cancellationSources[_sessionID].Token;
            }

            //add new one
            var cts = new CancellationTokenSource();
            // Not thread-safe: the map is a plain Dictionary, so concurrent callers generating or
            // cancelling sessions must not race on it.
            cancellationSources.Add(_sessionID, cts);

            return cts.Token;
        }

        /// <summary>
        /// Runs an operation under the session's token (a default one for session 0) and drops the
        /// session when it ends; failures are logged and cancellations turn into
        /// TaskCanceledException.
        /// </summary>
        protected async System.Threading.Tasks.Task<T> RunInSession<T>(System.Func<CancellationToken, System.Threading.Tasks.Task<T>> func, ulong sessionID)
        {
            var token = createTokenIfNotExists(sessionID);
            try
            {
                return await ErrorCodeMapper.asAsync(() => func(token));
            }
            finally
            {
                removeSession(sessionID);
            }
        }

        /// <summary>
        /// ulong: is session id,
        /// CancellationTokenSource is based on session to cancel
        /// </summary>
        private readonly IDictionary<ulong, CancellationTokenSource> cancellationSources = new Dictionary<ulong, CancellationTokenSource>();
    }
}
