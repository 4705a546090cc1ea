using System.Linq;
using com.cyrodor.Access.UI.Pages;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(com.cyrodor.Access.UI.Services.UIService))]

namespace com.cyrodor.Access.UI.Services
{
    public partial class UIService
    {
        /// <summary>
        /// Lists the users already signed in on this device; tapping one puts its e-mail (or
        /// phone) into the sign-in page. Null when no user is signed in, so the page asks for the
        /// server address.
        /// </summary>
        public View CreatePopupAccountListControl(CredentialPage page)
        {
            var users = global::Platform.ManagerRegistry.Users.GetAll(f => f.Account != null);
            if (users.Count == 0)
            {
                return null;
            }
            var accountList = new StackLayout();
            foreach (var user in users)
            {
                var emailPhone = !string.IsNullOrEmpty(user.Email) ? user.Email : user.Phone;
                var userLabel = new Label { Text = emailPhone };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => page.EmailPhone = emailPhone;
                userLabel.GestureRecognizers.Add(tap);
                accountList.Children.Add(userLabel);
            }
            return accountList;
        }
    }
}
