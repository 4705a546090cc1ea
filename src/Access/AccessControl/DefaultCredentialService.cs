/*
 * Supplies card systems by ID through one shared instance, reading them from the platform's card
 * system registry rather than from the wallet client.
 */
using Access.Sdk;
using com.cyrodor.Access.Heper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using Newtonsoft.Json;
using Cyteno.Core.Services;

namespace AccessControl
{
    public class DefaultCredentialService : CancellableSessionBase, ICardSystemService, ISessionService
    {
        private static DefaultCredentialService current;

        public static ICardSystemService instance()
        {
            if (current == null) current = new DefaultCredentialService();
            return current;
        }

        public DefaultCredentialService()
        {
        }

        public CardSystem get(long id)
        {
            // Nothing is cached here; each call asks the registry for the given id.
            return global::Platform.ManagerRegistry.CardSystems.Get(id);
        }
    }
}
