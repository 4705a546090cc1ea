using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.ViewModels;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    // The fields and commands of the page (used by
    // RemoveApplePassCredentialsPage.xaml.cs and its view).
    public partial class RemoveApplePassCredentialsPage
    {
        // The limit used when the organisation sets none: no count reaches it.
        private const int UNLIMITED = int.MaxValue;

        private int maxPhoneAllow;
        private int maxWatchAllow;
        private bool isFinishedRemove;
        private ICommand doLoadMoreCommand;

        // The credential whose Apple passes are listed, its user and organisation.
        private BuildingAccess buildingAccess;
        private User user;
        private Company company;

        // The page's view model, its binding context.
        private ApplePassCredentialsViewModel viewModels;

        public ICommand RevokeApplePassCommand { get; private set; }

        public ICommand SubmitCommand { get; private set; }
    }
}
