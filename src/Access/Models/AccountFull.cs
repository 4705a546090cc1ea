using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// An account with everything the full sync needs (accounts/{id}).
    /// </summary>
    public class AccountFull
    {
        public DateTime LastLoggedIn { get; set; }

        public bool AllowPasswordLogin { get; set; }

        public AccountFullSettings Settings { get; set; } = new AccountFullSettings();

        public IList<AccountCredentialSetting> WalletCredentialSettings { get; set; } = new List<AccountCredentialSetting>();

        public IList<FederationSetting> FederationSettings { get; set; } = new List<FederationSetting>();

        public IList<BuildingAccess> BuildingAccesses { get; set; } = new List<BuildingAccess>();
    }

    public class AccountFullSettings
    {
        /// <summary>
        /// The organisation whose IdP identifies the account for MFA; null when none.
        /// </summary>
        public long? MfaIdentifierOrganization { get; set; }
    }

    /// <summary>
    /// The wallet credential setting of one company of the account.
    /// </summary>
    public class AccountCredentialSetting
    {
        public long CompanyId { get; set; }

        public long BuildingSystemKey { get; set; } = -1;
    }

    /// <summary>
    /// The IdP of one organisation of the account.
    /// </summary>
    public class FederationSetting
    {
        public long OrganizationId { get; set; }

        public string IdpId { get; set; }
    }
}
