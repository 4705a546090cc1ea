/*
 * Obtains a wallet credential for this page: login shows a SAML sign-in page modally on the main
 * thread and returns its token only when the returned user name matches the requested one, while
 * passwordAuth registers a wallet with a PIN on a background task. Both return null when nothing
 * is obtained. The remaining helpers forward to the two-argument nextToPassword overload or pop
 * the navigation stack.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.UI.Services;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using StringExtension = Cyteno.Core.Extensions.StringExtension;
using static com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CredentialPage : ContentPageAsync<User>
    {
        public async Task<string> login(String userName)
        {
            String result = null;
            // Navigation has to run on the main thread, so result is set inside the lambda and
            // read only after the lambda completes.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                var url = await WalletService.GetInstance().getOAuthSSOReDirectURL(userName);
                LoginPage loginPage = new WalletLoginSamlPage(userName, url);
                await Navigation.PushModalAsync(loginPage);
                var user = await loginPage.Result;
                // If the page yields null, the modal is not popped here.
                if(null != user)
                {
                    await Navigation.PopModalAsync();
                    if(!StringExtension.IsNullOrEmpty(user.UserName) && !StringExtension.IsNullOrEmpty(user.Token))
                    {
                        // This is a case-insensitive prefix match, so requesting "ann" accepts
                        // "Ann.Lee". A mismatch shows an error toast and leaves result null.
                        if(!user.UserName.StartsWith(userName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            await Toast.Error(118, ERROR, ERROR_USERNAME_NOT_MATCH);
                        }else
                        {
                            result = user.Token;
                        }
                    }
                }
            });
            return result;
        }

        public async Task<Account> passwordAuth(String userName, String pin)
        {
            Account result = null;
            await Task.Run(async () =>
            {
                result = await WalletService.GetInstance().RigisterWallet(userName, pin, 240);
            });
            return result;

        }


        protected async Task nextToPassword(object sender)
        {
            await nextToPassword(sender, null);
        }

        protected async Task back()
        {
            await Navigation.PopAsync();
        }
    }
}
