/*
 * Shows a modal confirmation page after an account is activated and reports when the user leaves
 * it. The static entry point builds the page with a cleaned account name, pushes it modally and
 * awaits a TaskCompletionSource. Both the tutorial button and SkipCommand go through onSkip, which
 * pops the modal and completes that source with false.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivationAccountSuccessPage : Xamarin.Forms.ContentPage
    {
        private string _accountName;
        public ActivationAccountSuccessPage()
        {
            InitializeComponent();
            // The page is its own binding source, so the XAML binds directly to AccountName,
            // SkipCommand and ContinueButtonLabel.
            BindingContext = this;
        }

        
        private void OnTutorialClick(object sender, System.EventArgs e)
        {
            TaskHelper.RunAndForget(async () => await onSkip());
        }

        private async System.Threading.Tasks.Task onSkip()
        {
            await Navigation.PopModalAsync();
            // The result is set only after the pop finishes, so the caller resumes once the page
            // is gone.
            pageResult.SetResult(false); 
        }

        private readonly TaskCompletionSource<bool> pageResult = new TaskCompletionSource<bool>();

        public ICommand SkipCommand => new Command(async () =>
        {
            await onSkip();
        });
        

        public string ContinueButtonLabel => TranslatorUtils.Resources.TranslationData.NEXT_BUTTON;

        public string AccountName
        {
            get => _accountName;
            set
            {
                // The name is passed through ToCapital before bindings are notified.
                _accountName = value.ToCapital();
                OnPropertyChanged(nameof(AccountName));
            }
        }

        public static async Task<bool> ShowActivationAccountSuccessPage(INavigation navigation,string activatedAccountName)
        {
            var page = new ActivationAccountSuccessPage() {
                AccountName = activatedAccountName?.Replace(":g+:" , "").Replace(":ssosaml:","").Replace(":oa:","") ?? ""
            };
            await TaskHelper.RunAndForget(async () => await navigation.PushModalAsync(page, true));
            // This waits for onSkip rather than for the push, and the only value ever set is
            // false.
            return await page.pageResult.Task;
        }
    }
}
