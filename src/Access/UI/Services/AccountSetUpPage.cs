using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The account set-up page (UIService.ExceptionHandled leaves a disabled-biometrics error to
    /// it while it is shown): a plain page that knows whether it is on screen.
    /// </summary>
    public class AccountSetUpPage : Xamarin.Forms.ContentPage
    {
        private bool iIsActive;

        public bool IsPageActive()
        {
            return iIsActive;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            iIsActive = true;
        }

        protected override void OnDisappearing()
        {
            iIsActive = false;
            base.OnDisappearing();
        }
    }
}
