using System.Threading.Tasks;
using Access.Sdk;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The credential profile settings of a wallet card (used by the wallet card detail view
    /// model).
    /// </summary>
    public class ProfileManager
    {
        public static ProfileManager Default { get; } = new ProfileManager();

        /// <summary>
        /// Turns auto authentication of the credential on or off through the SDK's credential
        /// service; true when the server took it.
        /// </summary>
        public Task<bool> enableAutoAuthentication(long credentialId, bool enabled)
        {
            return ServiceLocator.get<IBuildingAccessService>().enableAutoAuthentication(credentialId, enabled);
        }

        /// <summary>
        /// Binds the view model to the stored settings of the credential, so it shows them and
        /// each change it makes is saved and sent (WalletCardItemDetailPagePartial does the work).
        /// </summary>
        public void OnExportStatusUpdate(long credentialId, object viewModel)
        {
            WalletCardItemDetailPagePartial.getInstance().OnPropertyNameChanged(credentialId, viewModel);
        }
    }
}
