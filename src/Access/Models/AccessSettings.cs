namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// One access behaviour (AccessType) an account has; one record per account and type.
    /// </summary>
    public class AccessSettings : BaseIdentity
    {
        private const long TYPES_PER_ACCOUNT = 1000L;

        public long AccountId { get; set; }

        public AccessType AccessType { get; set; }

        public AccessSettings()
        {
        }

        public AccessSettings(long accountId, AccessType accessType)
        {
            AccountId = accountId;
            AccessType = accessType;
            ID = accountId * TYPES_PER_ACCOUNT + (long)accessType;
        }
    }
}
