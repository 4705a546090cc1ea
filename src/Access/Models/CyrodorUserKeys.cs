namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A user's keys in one company and the user's approval status there.
    /// </summary>
    public class CyrodorUserKeys
    {
        public string ApprovalStatus { get; set; }

        public string PublicKeys { get; set; }

        public string ZeroKitId { get; set; }
    }
}
