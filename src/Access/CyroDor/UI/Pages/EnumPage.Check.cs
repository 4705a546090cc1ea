// The enumeration picker's check box handler (EnumPage.xaml uses it): a ticked or unticked row goes
// to CheckedCommand, which the page sets up in its constructor.
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    public partial class EnumPage
    {
        private void onItemCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            CheckedCommand?.Execute(((BindableObject)sender).BindingContext);
        }
    }
}
