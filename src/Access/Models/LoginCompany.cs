using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The answer of a sign-in to a company's server (used by WalletAuthVerificationPage): the
    /// roles the signed-in user holds there.
    /// </summary>
    public class LoginCompany
    {
        public LoginCompany(List<UserRole> roles)
        {
            Roles = roles;
        }

        public List<UserRole> Roles { get; }
    }
}
