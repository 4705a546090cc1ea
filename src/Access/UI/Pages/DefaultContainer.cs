using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// A page shown modally in its own navigation bar under the given title (missing from the
    /// first commit; written from its caller, CredentialPage.onClickHelp).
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
