using System.Threading.Tasks;
using com.cyrodor.Access.UI.Pages;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.ViewModels
{
    public partial class WalletPageViewModel
    {
        /// <summary>
        /// Opens the self-enrolment of a credential at a reader (the wallet's right menu with no
        /// card open): the enrolment page reports its end through SelfEnrollComplete, and the
        /// cards are loaded again then.
        /// </summary>
        public async Task SelfEnroll(INavigation navigation)
        {
            SelfEnrollComplete = () => Task.Run(async () => { await LoadData(false); }).Forget();
            await navigation.PushAsync(new AddCredential());
        }
    }
}
