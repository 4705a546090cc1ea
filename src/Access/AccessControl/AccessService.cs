/*
 * Lazily creates one card-format service and runs each card-format lookup under a session token,
 * so the given session ID can cancel it. Session 0 gets a default, uncancellable token.
 */
using Access.Sdk;

namespace AccessControl
{
    public class AccessService : CancellableSessionBase, ICardFormatService, ISessionService
    {
        private static AccessService singleton;

        public static ICardFormatService instance() => singleton ?? (singleton = new AccessService());

        public System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<long, com.cyrodor.Access.Models.CardFormat>> getCardFormats(com.cyrodor.Access.Models.User user, bool useLocal = false, ulong sessionID = 0)
            => RunInSession(ct => global::Platform.ManagerRegistry.CardTypes.GetCardFormats(user, useLocal, ct), sessionID);
    }
}
