using System;
using System.Linq;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The App's pages: every page is shown modally over a blank root held by a
    /// CustomNavigationPage, which Login looks for.
    /// </summary>
    public partial class App
    {
        partial void createRootPage()
        {
            MainPage = new CustomNavigationPage(new Xamarin.Forms.ContentPage());
        }

        protected override Draritia.Core.UI.Themes.Theme doInitializeTheme()
        {
            return new com.cyrodor.Access.UI.Themes.Theme();
        }

        /// <summary>
        /// Shows the splash video once per stored configuration, then the home page when a user is
        /// active, else the sign-in page (after the user guide, on the first run).
        /// </summary>
        async partial void showFirstPages()
        {
            try
            {
                if (!Configuration.Get().SplashScreenHasShowed)
                {
                    await SplashScreen.StartSplashScreen(MainPage.Navigation);
                    Configuration.Get().SplashScreenHasShowed = true;
                }

                if (_hasPairedUser)
                {
                    await openHome();
                }
                else
                {
                    await openPairing(false, true);
                }
            }
            catch (Exception e)
            {
                Cyteno.Core.Services.Log.Error(TAG, e.ToString());
            }
        }

        /// <summary>
        /// The home page (a flyout): the one holding the navigation page that appeared last, else
        /// the one in the modal stack; null before home was shown.
        /// </summary>
        public FlyoutPage GetMainPage()
        {
            var routed = PageRouter.GetInstance().CurrentNavigation?.Parent as FlyoutPage;
            return routed ?? MainPage.Navigation.ModalStack.OfType<FlyoutPage>().LastOrDefault();
        }

        async partial void showPasscodeValidation()
        {
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new UI.Pages.Passcode.PasscodePage(UI.Pages.Passcode.PasscodeTarget.Validate));
        }
    }
}
