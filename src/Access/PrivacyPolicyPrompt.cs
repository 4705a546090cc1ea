using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Asks the user to accept the privacy policy of an account before sign-in goes on; the
    /// prompt itself is A.PrivacyPolicyHandler (PrivacyPolicyPage shown modally; a decline signs the account out, an
    /// acceptance is saved on its users).
    /// </summary>
    public class PrivacyPolicyPrompt
    {
        private readonly global::A.PrivacyPolicyHandler iPrompt = new global::A.PrivacyPolicyHandler();

        /// <summary>
        /// True when the policy was accepted.
        /// </summary>
        public Task<bool> Confirm(Account account, CancellationToken cancellationToken)
        {
            return iPrompt.Confirm(account, cancellationToken);
        }
    }
}
