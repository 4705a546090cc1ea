namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The single sign-on answer for one organisation: the response the organisation's
    /// sign-in is made with and the organisation's id (missing from the first commit; written
    /// from its caller, CredentialPage.getSamlAccount).
    /// </summary>
    public class SSOResponse
    {
        public string response { get; set; }
        public long orgId { get; set; }
    }
}
