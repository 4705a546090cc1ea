using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class PrivacyPolicyPage
    {
        /// <summary>
        /// The rest of the page (used by PrivacyPolicyPage.xaml.cs): the account whose policy is shown,
        /// the version the shown policy carries, the iOS scaling header (the same viewport tag
        /// LicenseAgreementPage puts before its HTML) and the acceptance call.
        /// </summary>
        private Models.Account iAccount;
        private string iPrivacyVersion;
        private const string SCALE_HEAADER_STRING = "<meta name=\"viewport\" content=\"initial-scale=1.0\" />";

        /// <summary>
        /// Sends the acceptance for iAccount; true when the server confirms it.
        /// </summary>
        private Task<bool> AcceptPolicy()
        {
            return AccountManager.GetInstance().AcceptPrivacy(iAccount);
        }
    }
}
