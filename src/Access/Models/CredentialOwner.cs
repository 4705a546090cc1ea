namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Whose credential a card is: the user, the user's invitation status and keys.
    /// </summary>
    public class CredentialOwner
    {
        public long UserID { get; }

        public string InvitationStatus { get; }

        public string ZeroKitId { get; }

        public string EncryptionKey { get; }

        public CredentialOwner(long userId, string invitationStatus, string zeroKitId, string encryptionKey)
        {
            UserID = userId;
            InvitationStatus = invitationStatus;
            ZeroKitId = zeroKitId;
            EncryptionKey = encryptionKey;
        }
    }
}
