using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// Whether a credential's access pass can be exported to the phone now (used by
    /// WalletCardItemDetailViewModel, which shows HCE and auto authentication only for an
    /// available pass).
    /// </summary>
    public enum AccessPassExportStatus
    {
        Available,
        Expired,
        Unavailable
    }

    /// <summary>
    /// A card applet that writes the card number, with the contact to call when it fails.
    /// </summary>
    public class WriteAndSNApplet
    {
        public string ContactWhenFailedToAccess { get; set; }
    }

    /// <summary>
    /// The credential's access pass as the wallet card detail reads it.
    /// </summary>
    public class AccessPassCommander
    {
        private readonly BuildingAccess iCredential;

        public AccessPassCommander(BuildingAccess credential)
        {
            iCredential = credential;
        }

        /// <summary>
        /// The write-and-serial-number applet of a credential whose building system writes it to
        /// a DESFire card (HasDesfireHce), its failure contact being the system's secondary
        /// contact; null for other credentials.
        /// </summary>
        public WriteAndSNApplet hasWriteAndSN()
        {
            var bs = iCredential?.BuildingServer;
            if (bs == null || !bs.HasDesfireHce) return null;

            return new WriteAndSNApplet { ContactWhenFailedToAccess = bs.SecondaryContact?.Phone ?? bs.Phone };
        }
    }

    public static class AccessPassExtension
    {
        /// <summary>
        /// An expired credential's pass is not exported; one without card system cannot be.
        /// </summary>
        public static AccessPassExportStatus CanExportAccessPass(this BuildingAccess credential)
        {
            if (credential.CardSystem == null) return AccessPassExportStatus.Unavailable;
            return credential.IsExpired() ? AccessPassExportStatus.Expired : AccessPassExportStatus.Available;
        }

        /// <summary>
        /// The credential belongs to no stored user (anonymous) or to a guest of its organisation.
        /// </summary>
        public static bool IsAnonymousOrGuest(this BuildingAccess credential)
        {
            var user = global::Platform.ManagerRegistry.Users.Get(credential.UserID);
            return user == null || user.UserStatus == UserStatusApi.Guest;
        }
    }
}
