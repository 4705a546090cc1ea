using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The page where the user types the one-time code the server sent for a sign-up; its
    /// result is the code with the request it answers (null when the user went back).
    /// </summary>
    public class OTPPage : ContentPageAsync<ProcessResult<OTPResult>>
    {
        private readonly ActivationEntry iCodeEntry = new ActivationEntry();
        private string iToken;
        private string iId;
        private string iTokenType;

        public OTPPage() : base(null)
        {
        }

        public static OTPPage CreateGenerateOTP(string targetName, string token, string serverUrl, string subId, string id, string tokenType, bool withBackBtn, string countryName, string destination)
        {
            var page = new OTPPage();
            page.iToken = token;
            page.iId = id;
            page.iTokenType = tokenType;
            page.Title = targetName;
            NavigationPage.SetHasBackButton(page, withBackBtn);
            page.build(destination ?? targetName);
            return page;
        }

        private void build(string destination)
        {
            iCodeEntry.Visible = true;
            iCodeEntry.Completed = (isDone, index) =>
            {
                if (isDone)
                {
                    submit();
                }
            };
            var okButton = new Button { Text = TranslationData.OK };
            okButton.Clicked += (sender, e) => submit();
            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 18,
                Children =
                {
                    new Label { Text = TranslationData.INTRODUCE_THE_DIGIT_CODE_THAT_WE_HAVE_SENT_TO + " " + destination, HorizontalTextAlignment = TextAlignment.Center },
                    iCodeEntry,
                    okButton
                }
            };
        }

        private void submit()
        {
            var code = iCodeEntry.GetCode();
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            SetResult(new ProcessResult<OTPResult>(new OTPResult { Code = code, TokenId = iToken, UniqueId = iId, VerificationProcessType = iTokenType }));
        }

        protected override bool OnBackButtonPressed()
        {
            SetResult(null);
            return base.OnBackButtonPressed();
        }
    }
}
