using System;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    // Members of AuthenCreationPage that its view (WalletAuthCreationPage) fills and its own code reads.
    public partial class AuthenCreationPage
    {
        // The code the account is activated with (the activation link's PIN).
        protected string activationPin;

        // The views of the subclass: the Google, SAML and submit buttons, the two password entries.
        protected ButtonState googleLogin;
        protected ButtonState samlLogin;
        protected ButtonState submit;
        protected CyrodorEntry confirmPass;
        protected CyrodorEntry AuthenPasswordEntry;

        // The message the Google check leaves on the page; optional (null when the view has none).
        protected Label lblResultMessage;

        // A Google credential the page already holds: activation then needs no Google sign-in.
        protected GoogleCredential googleCredential;

        public AuthenCreationPage(ActivationCheckingResult activationCheckingResult, string activationPin) : base(activationCheckingResult?.Username ?? "")
        {
            initPage(activationCheckingResult, activationPin);
        }

        /// <summary>
        /// Takes the account to activate and the sign-in methods its server offers from the
        /// activation check.
        /// </summary>
        protected virtual void initPage(ActivationCheckingResult activationCheckingResult, string activationPin)
        {
            this.activationPin = activationPin;
            accountName = activationCheckingResult?.Username;
            var methods = activationCheckingResult?.AuthenticationMethods;
            IsSupportGoogle = methods != null && methods.Contains(ActivationCheckingResult.AUTHENTICATE_GOOGLE_PLUS);
            IsSupportSaml = methods != null && methods.Contains(ActivationCheckingResult.AUTHENTICATE_SAML);
            IsSupportPassword = methods == null || methods.Count == 0 || methods.Contains(ActivationCheckingResult.AUTHENTICATE_EMAIL);
            var samlServer = activationCheckingResult?.SamlServer;
            if (samlServer != null)
            {
                SamlServerName = samlServer.Name;
                SamlServerLogo = string.IsNullOrEmpty(samlServer.Logo) ? null : ImageSource.FromUri(new System.Uri(samlServer.Logo));
            }
        }
    
        /// <summary>
        /// Runs the account look-up in the runner (the busy indicator), signs the account in and
        /// gives the signed-in user as the page's result; needToPop closes the page afterwards.
        /// </summary>
        protected async Task DoAuthenLoginWithIdenTity(Func<Func<Task<Account>>, Task<Account>> runner, Func<Task<Account>> getAccount, bool needToPop)
        {
            var user = await doLogin(() => runner(getAccount));
            if (user == null)
            {
                return;
            }
            SetResult(user);
            if (needToPop)
            {
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Shows the page busy while the work runs.
        /// </summary>
        protected async Task<Account> RunCancellableBusy(Func<Task<Account>> work)
        {
            IsBusy = true;
            try
            {
                return await work();
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
