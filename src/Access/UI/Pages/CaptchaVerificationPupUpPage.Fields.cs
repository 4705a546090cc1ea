using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Controls;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CaptchaVerificationPupUpPage
    {
        /// <summary>
        /// The popup's state (used by CaptchaVerificationPupUpPage.xaml.cs): the entry it shows, the captcha it
        /// was opened with, the user (e-mail or phone) it is for, and the wrong-code count against its limit.
        /// </summary>
        private CaptchaEntry CaptchaEntry;
        private Captcha captcha;
        private string phoneNumber;
        private int failureCounter;
        private int MAX_RETRY;
    }
}
