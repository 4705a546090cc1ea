namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The security record of a company (Company.SecurityKey is its ID).
    /// </summary>
    public class CompanySecurity : BaseIdentity
    {
    }
}
