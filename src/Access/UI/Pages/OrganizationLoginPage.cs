using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The sign-in to the chosen organisations (CredentialPage.SignIn, processOrganizations): the
    /// organisations, the one-time code they need and whether it is a registration. The sign-in
    /// is tried again while RetryLogin is set and no user came back.
    /// </summary>
    public class OrganizationLoginPage : LoginPage
    {
        // The organisations this sign-in is for.
        public IList<Company> Subject { get; }
        public string Otp { get; }
        public bool IsRegister { get; }
        public bool RetryLogin { get; set; }

        public OrganizationLoginPage(IList<Company> companies, bool enableServerUrl, string otp, bool isRegister = false) : base(string.Empty, null, enableServerUrl)
        {
            Subject = companies;
            Otp = otp;
            IsRegister = isRegister;
        }
    }
}
