/*
 * Code-behind for a XAML-compiled popup page that extends ConfirmPopupPage without adding
 * behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Pages.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmPopupWalletPage : CyroDor.UI.Pages.Popups.ConfirmPopupPage
    {
        public ConfirmPopupWalletPage()
        {
            // Builds the XAML-defined layout; named elements are unusable before this call.
            InitializeComponent();
        }
    }
}
