using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class AgreementPage
    {
        /// <summary>
        /// The views Initialize builds (used by Initialize and the pages that derive from this one,
        /// PrivacyPolicyPage and LicenseAgreementPage).
        /// </summary>
        protected Label iTitle;
        protected Label iHighlightNote;
        protected WebView iWebView;
        protected Button iCancelBtn;
        protected View iDeclineBtn;
        protected View iAgreeBtn;
    }
}
