/*
 * A list cell whose layout comes entirely from its XAML, loaded by InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls {
    public partial class CountryCodeCellView : ViewCell {
        public CountryCodeCellView() {
            this.InitializeComponent();
        }
    }
}
