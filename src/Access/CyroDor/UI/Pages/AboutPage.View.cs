using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    /// <summary>
    /// The About page's fields and view (used by AboutPage.xaml.cs, which reads them): the app
    /// and SDK versions, the signed-in users with their licence and privacy links, and the
    /// support links.
    /// </summary>
    public partial class AboutPage
    {
        private AboutPageViewModel viewModel;
        private Xamarin.Forms.ListView userList;
        private Button versionBtn;

        private void InitializeComponent()
        {
            versionBtn = new Button();
            versionBtn.SetBinding(Button.TextProperty, nameof(AboutPageViewModel.Version));
            versionBtn.SetBinding(Button.CommandProperty, new Binding(nameof(OnVersion_Clicked), source: this));

            var sdkVersion = new Label();
            sdkVersion.SetBinding(Label.TextProperty, nameof(AboutPageViewModel.SdkVersion));

            userList = new Xamarin.Forms.ListView { IsPullToRefreshEnabled = true };
            userList.ItemTemplate = new DataTemplate(() =>
            {
                var name = new Label();
                name.SetBinding(Label.TextProperty, nameof(User.UserName));
                var company = new Label();
                company.SetBinding(Label.TextProperty, nameof(User.CompanyName));
                var license = new Button { Text = TranslationData.ABOUT_TITLE };
                license.SetBinding(Button.CommandParameterProperty, ".");
                license.Command = new Command(model => ShowLicensePage(model as User));
                var privacy = new Button { Text = TranslationData.PRIVACY_POLICY_TITLE };
                privacy.SetBinding(Button.CommandParameterProperty, ".");
                privacy.Command = new Command(async model => await ShowPrivacyPolicyPage(model as User));
                return new ViewCell { View = new StackLayout { Children = { name, company, license, privacy } } };
            });
            userList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(AboutPageViewModel.UserData));
            userList.Refreshing += Refresh_Clicked;

            var support = new Button { Text = TranslationData.ACCOUNT_SUPPORT_DESC, Command = ContactSupport_Clicked };

            Content = new StackLayout
            {
                Children = { versionBtn, sdkVersion, userList, support }
            };

            BindingContext = new AboutPageViewModel();
        }
    }
}
