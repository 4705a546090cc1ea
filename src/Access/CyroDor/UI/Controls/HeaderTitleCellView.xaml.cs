/*
 * A content view with no code of its own; its content comes only from InitializeComponent.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class HeaderTitleCellView : ContentView
    {
        public HeaderTitleCellView()
        {
            InitializeComponent();
        }
    }
}
