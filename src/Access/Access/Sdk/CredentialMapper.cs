using System.IO;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Models;
using Cyteno.Core.Extensions;
using LicenseStatus = com.cyrodor.Access.Models.LicenseStatus;

namespace Access.Sdk
{
    /// <summary>
    /// Maps a server credential from the wallet library into the local BuildingAccess model used by
    /// the access screens and services.
    /// </summary>
    internal static class CredentialMapper
    {
        /// <summary>
        /// Returns null for a null credential; otherwise builds a new record each call and never
        /// changes the input.
        /// </summary>
        public static BuildingAccess fromCredential(com.cyrodor.wallet.sdk.lib.Models.Credential credential)
        {
            if (credential == null)
            {
                return null;
            }
        
            // IdentitySystemId feeds both BuildingAccess.BuildingSystemID and
            // CardSystem.BuildingSystemID, so both always hold the same value.
            var ba = new BuildingAccess
            {
                ID = credential.Id.ToLong(),
                Name = credential.UserIdentifier ?? credential.Username,
                BuildingSystemID = credential.IdentitySystemId.ToLong(),
                CardSystem = new CardSystem
                {
                    ID = credential.CredentialSystemId.ToLong(),
                    BuildingSystemID = credential.IdentitySystemId.ToLong(),
                    BuildingSystem = new BuildingSystem
                    {
                        PrimaryContact = new Contact
                        {
                            Email = credential.ContactEmail
                        },
                        Domain = credential.IdentitySystemName,
                        Company = new Company
                        {
                            Name = credential.OrganizationName
                        },
                    }
                },
                LastUsed = credential.LastUseDate,
                CardNumber = credential.CredentialIdentifier.ToLong(),
                Expiry = credential.ExpireDate,
                EffectDate = credential.EffectiveDate,
                IsSupportVasVisualTemplate = credential.IsSupportPassDesign,
                LicenseAgreementStatus = EnumParser.find<LicenseStatus>((int)credential.LicenseStatus, default(LicenseStatus)),
                Custom = new BuildingAccessCustom
                {
                    EnabledChangeStatus = credential.AutoAuthenticateChangeable,
                    AutoStatus = EnumParser.find<AutoAuthenticateStatus>(credential.AutoAuthenticate),
                },
                CardURL = Path.GetFileName(credential.FrontImagePath),
            };
            return ba;
        }
    }
}
