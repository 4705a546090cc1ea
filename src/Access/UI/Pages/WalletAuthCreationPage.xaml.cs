/*
 * Builds the wallet variant of the authentication creation page from its XAML, handing the named
 * XAML controls to the base page's fields before the base setup runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.Models;
using static com.cyrodor.Access.Utils.UtilsHelper;
using com.cyrodor.Access.Utils;
using Plugin.Connectivity;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.CyroDor.Utils;
namespace com.cyrodor.Access.UI.Pages
{
    public partial class WalletAuthCreationPage : AuthenCreationPage
    {
        protected override void initPage(ActivationCheckingResult activationCheckingResult, string activationPin)
        {
            // The controls must be created and assigned to the base fields before base.initPage
            // runs, so that setup sees the XAML controls.
            InitializeComponent();
            googleLogin = btnGoogleLogin;
            samlLogin = btnSamlLogin;
            submit = btnSubmit;
            confirmPass = ConfirmPasswordEntry;
            AuthenPasswordEntry = PasswordEntry;

            base.initPage(activationCheckingResult, activationPin);
        }

        /// <summary>
        /// Arguments pass straight to the base constructor; the body adds nothing.
        /// </summary>
        public WalletAuthCreationPage(ActivationCheckingResult activationCheckingResult, string activationPin) : base(activationCheckingResult, activationPin)
        {

        }
    }
}
