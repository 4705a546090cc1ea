using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Puts the wallet's credential cards of a user on the device: the one already fetched, and
    /// those of the other companies' credential settings.
    /// </summary>
    public interface ICardServices
    {
        void AddCards(BuildingAccess credential, IList<AccountCredentialSetting> credentialSettings, CredentialOwner owner);
    }
}
