/*
 * Shows a page whose PageUrl is raised as a property change for the XAML to bind to. The page
 * binds to itself, and when it is placed in a custom navigation page it turns that page's
 * navigation bar into a back-button style.
 */
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages;
using Draritia.Core.UI.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyPolicyViewerPage : Xamarin.Forms.ContentPage, INavigationBar
    {
        public string PageUrl
        {
            get { return _pageUrl; }
            set
            {
                _pageUrl = value;
                OnPropertyChanged(nameof(this.PageUrl));
            }
        }

        string _pageUrl;

        /// <summary>
        /// The page is marked as not the details root, its bar menu icon is cleared, and the back
        /// button is shown.
        /// </summary>
        public void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            customNavigationPage.IsDetailsRootPage = false;
            Draritia.Core.UI.Pages.NavigationPage.SetBarMenuIcon(customNavigationPage, null);
            Xamarin.Forms.NavigationPage.SetHasBackButton(customNavigationPage, true);
        }

        public PrivacyPolicyViewerPage()
        {
            InitializeComponent();
            // Because the page binds to itself, the PageUrl change notifications reach the page's
            // own XAML bindings.
            BindingContext = this;
        }
    }
}
