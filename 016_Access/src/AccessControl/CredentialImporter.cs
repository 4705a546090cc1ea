using Access.Sdk;

namespace AccessControl
{
    /// <summary>
    /// Declares no members of its own; its behavior comes from the base class and the interfaces.
    /// </summary>
    public class CredentialImporter : CancellableSessionBase, ICredentialWallet, ISessionService
    {
    }
}
