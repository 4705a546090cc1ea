using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Services;
using Xamarin.Essentials;

namespace com.cyrodor.Access.UI.Pages
{
    // The change-password page UIService.ExceptionHandled opens: the forgot-password page for the
    // signed-in user, modal on the main page; the renew mode (after a full logout) asks for a new
    // password as for an expired one.
    public partial class ActivationVerificationPage
    {
        public static async Task<User> CreateChangePasswordPage(ChangePasswordMode mode)
        {
            var user = global::Platform.ManagerRegistry.Users.GetAll(f => f.Account != null).FirstOrDefault();
            var emailPhone = !string.IsNullOrEmpty(user?.Email) ? user.Email : user?.Phone;
            var passwordChangeType = mode == ChangePasswordMode.FORGOT_PASSWORD_RENEW ? PasswordChangeType.Expired : PasswordChangeType.Normal;
            var forgetPage = new ForgetPasswordPage(emailPhone, null, null, passwordChangeType);
            await MainThread.InvokeOnMainThreadAsync(() => Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(forgetPage));
            return await forgetPage.Result;
        }
    }
}
