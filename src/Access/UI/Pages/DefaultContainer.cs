using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// A page shown modally in its own navigation bar under the given title (used by
    /// CredentialPage.onClickHelp).
    /// </summary>
    public class DefaultContainer : CustomNavigationPage
    {
        public DefaultContainer(Page page, string title) : base(page)
        {
            page.Title = title;
            Title = title;
        }
    }
}
