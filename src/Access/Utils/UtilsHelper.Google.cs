using com.cyrodor.Access.UI.Pages;
using Xamarin.Forms;

namespace com.cyrodor.Access.Utils
{
    public static partial class UtilsHelper
    {
        /// <summary>
        /// The sign-in page's Google button, in the build's Google button style: it starts the
        /// Google sign-in, whose result goes to the callback the page assigned.
        /// </summary>
        public static View CreateGoogleSignInBtn(string text)
        {
            return CreateButton("login.google.button", text, (sender, e) => ServiceFactory.Module<ILoginWithGoogleService>().SignIn(),
                CyrodorServerConfig.Instance.CommonConstant.LoginGoogleButtonStyle);
        }
    }
}
