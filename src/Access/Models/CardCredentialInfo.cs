namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The company a user's card credentials belong to (users/{id}).
    /// </summary>
    public class CardCredentialInfo
    {
        public long CompanyId { get; set; }
    }
}
