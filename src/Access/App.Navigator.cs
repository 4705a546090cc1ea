using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App's navigator as DorroZo ServerUtils calls it (App.Nav): sign-out, a page over
    /// everything, closing the popups.
    /// </summary>
    public partial class App
    {
        private static readonly AppNav iNav = new AppNav();

        public static AppNav Nav => iNav;
    }

    public class AppNav
    {
        /// <summary>
        /// Signs the active user's account out (App.SignOutAccount).
        /// </summary>
        public Task LogOut()
        {
            var user = global::Platform.ManagerRegistry.Users.GetActiveUser(false);
            if (user == null) return Task.CompletedTask;

            return App.Instance.SignOutAccount(user.AccountID);
        }

        /// <summary>
        /// Shows the page modally; fromTop: from the modal page on top (the App's page otherwise).
        /// </summary>
        public Task PushModalAsync(Page page, bool animated, bool fromTop)
        {
            var navigation = App.Instance.MainPage.Navigation;
            if (fromTop && navigation.ModalStack.Count > 0)
            {
                navigation = navigation.ModalStack.Last().Navigation;
            }
            return navigation.PushModalAsync(page, animated);
        }

        public Task ClosePopupsAsync(bool animated)
        {
            return PopupHelper.ClosePopupsAsync(PopupNavigation.Instance, animated);
        }
    }
}
