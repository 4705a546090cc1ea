namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// What a sign-in tells of the signed-in account (AccountDetail.accountInfo, used by
    /// AuthVerificationPage): the organisation it signed in to and its e-mail.
    /// </summary>
    public class AccountInfo
    {
        public AccountInfo(Company company, string email)
        {
            this.company = company;
            this.email = email;
        }

        public Company company { get; }

        public string email { get; }
    }
}
