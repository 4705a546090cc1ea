using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The two-factor page of the sign-in (used by UIService.showTwoFaPage): the activation
    /// page's code entry; a complete code signs in again through the caller's login with that
    /// code, and the user it gives is the page's OTPResult.
    /// </summary>
    public class LoginStockpilePage : ActivationVerificationPage
    {
        private readonly Func<string, bool, Task<User>> iActionLogin;

        public User OTPResult { get; private set; }

        public LoginStockpilePage(Account account, IList<Company> companies, string password, Func<string, bool, Task<User>> action_login, int type = 0)
        {
            iActionLogin = action_login;
            InitPage(account, false, false);
            GetActivationEntry().Completed = async (isDone, index) =>
            {
                if (isDone)
                {
                    await verifyCode();
                }
            };
            ActivationCommand = new Command(async (obj) => await verifyCode());
        }

        private async Task verifyCode()
        {
            try
            {
                var user = await iActionLogin(GetActivationEntry().GetCode(), true);
                OTPResult = user;
                if (user != null)
                {
                    SetResult(user);
                }
            }
            catch (Exception e)
            {
                await ExceptionHandled(e);
            }
        }
    }
}
