using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Platform;

namespace com.cyrodor.wallet.core.Models
{
    // What the card detail pages read from a card (used by WalletCardItemDetailViewModel,
    // CardDetailViewModel and WalletCardDetailPage): the card's user and organisation from the
    // stores, the user's status on it, the auto-authentication switch and the external wallet
    // check.
    public partial class WalletCardData
    {
        /// <summary>
        /// The stored user the credential belongs to.
        /// </summary>
        public User User => Credential == null ? null : ManagerRegistry.Users.Get(Credential.UserID);

        /// <summary>
        /// The stored organisation of the card's user.
        /// </summary>
        public Company Company
        {
            get
            {
                var user = User;
                return user == null ? null : (user.Company ?? ManagerRegistry.Companies.Get(user.CompanyID));
            }
        }

        /// <summary>
        /// The user's status in the organisation (UserStatus: Normal, Guest...), from its status
        /// code; None when the user or code is unknown.
        /// </summary>
        public int CurrentRole
        {
            get
            {
                switch (User?.UserStatus)
                {
                    case UserStatusApi.Normal: return (int)UserStatus.Normal;
                    case UserStatusApi.Guest: return (int)UserStatus.Guest;
                    case UserStatusApi.Suspend: return (int)UserStatus.Suspend;
                    default: return (int)UserStatus.None;
                }
            }
        }

        /// <summary>
        /// Sets the auto-authentication switch of the card (mirrored into the credential).
        /// </summary>
        public void UpdateAuthenticate(bool value)
        {
            AutoAuthenticate = value;
        }

        /// <summary>
        /// The external wallet is enabled when the card's setting allows adding it and the server
        /// allows VAS or Apple Access export.
        /// </summary>
        public bool isEnableExternalWallet()
        {
            var setting = ManagerRegistry.WalletCredentialSettings.Get(ID);
            return setting != null && setting.IsEnableAddToAppleWallet
                && (Credential.IsEnableExportVas() || Credential.IsEnableExportAppleAccess());
        }

        /// <summary>
        /// The card's pass profile: the wallet channel its passes go through.
        /// </summary>
        public CredentialProfile CredentialProfile => Credential == null ? null : new CredentialProfile(Credential);
    }

    /// <summary>
    /// The channel of a credential's wallet passes (WalletCardDetailPage's pass removal): Apple
    /// Access where the card system supports it, else Apple VAS.
    /// </summary>
    public class CredentialProfile
    {
        public CredentialProfile(BuildingAccess credential)
        {
            TransportChannel = credential.CardSystem != null && credential.CardSystem.IsSupportAppleAccess()
                ? TransportChannel.APPLE_ACCESS
                : TransportChannel.APPLE_VAS;
        }

        public TransportChannel TransportChannel { get; }
    }
}
