namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The single sign-on answer for one organisation: the response the organisation's
    /// sign-in is made with and the organisation's id (used by
    /// CredentialPage.getSamlAccount).
    /// </summary>
    public class SSOResponse
    {
        public string response { get; set; }
        public long orgId { get; set; }
    }
}
