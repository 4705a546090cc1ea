using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class AgreementPopupPage
    {
        /// <summary>
        /// The views Initialize builds (used by Initialize and LicenseAgreementPage, which derives
        /// from this page).
        /// </summary>
        protected Label iTitle;
        protected WebView iWebView;
        protected Button iCancelBtn;
        protected View iDeclineBtn;
        protected View iAgreeBtn;
    }
}
