using com.cyrodor.Access.TranslatorUtils.Resources;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// Asks whether the sign-up is to be merged into the account that already has the user
    /// name; its result is the merge's state when the user agrees, null when not.
    /// </summary>
    public class MergeAccountPage : ContentPageAsync<ResponseMergeAccountData>
    {
        public MergeAccountPage() : base(null)
        {
        }

        public static MergeAccountPage CreateInstance(string userName, string state)
        {
            var page = new MergeAccountPage();
            var okButton = new Button { Text = TranslationData.OK };
            okButton.Clicked += (sender, e) => page.SetResult(new ResponseMergeAccountData { UserName = userName, State = state });
            var cancelButton = new Button { Text = TranslationData.CANCEL };
            cancelButton.Clicked += (sender, e) => page.SetResult(null);
            page.Content = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 18,
                Children =
                {
                    new Label { Text = userName, HorizontalTextAlignment = TextAlignment.Center },
                    okButton,
                    cancelButton
                }
            };
            return page;
        }

        protected override bool OnBackButtonPressed()
        {
            SetResult(null);
            return base.OnBackButtonPressed();
        }
    }
}
