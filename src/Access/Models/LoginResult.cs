using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// What the company verification page (WalletAuthVerificationPage) ends with: the signed-in
    /// user, the roles the user holds in the company, the company and, after an e-mail sign-in,
    /// the company sign-in's answer. The page's result is a user: the result stands there as its
    /// user in that company.
    /// </summary>
    public class LoginResult
    {
        public LoginResult(User user, List<UserRole> roles, Company company)
        {
            User = user;
            Roles = roles;
            Company = company;
        }

        public User User { get; }

        public List<UserRole> Roles { get; }

        public Company Company { get; }

        public LoginCompany LoginCompany { get; set; }

        /// <summary>
        /// The user, with the company it was verified for and, when the result holds any, the
        /// roles it has there (each role's flags joined, as User keeps them); null without a user.
        /// </summary>
        public static implicit operator User(LoginResult result)
        {
            User user = result?.User;
            if (user == null)
            {
                return null;
            }
            if (result.Company != null)
            {
                user.Company = result.Company;
                user.CompanyID = result.Company.ID;
            }
            if (result.Roles != null && result.Roles.Count > 0)
            {
                UserRole role = UserRole.None;
                foreach (UserRole item in result.Roles)
                {
                    role |= item;
                }
                user.Role = role;
            }
            return user;
        }
    }
}
