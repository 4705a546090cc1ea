/*
 * Keeps a typed reference to the cell's binding context whenever that context is a
 * MenuCellViewModel.
 */
using com.cyrodor.Access.CyroDor.ViewModels.MenuPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.MenuPage
{
    public partial class MenuCellView : ContentView
    {
        private MenuCellViewModel viewModel;

        public MenuCellView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // If the new context is some other type, the reference from the previous
            // MenuCellViewModel stays in place.
            if (this.BindingContext is MenuCellViewModel)
                viewModel = (MenuCellViewModel)this.BindingContext;
        }
    }
}
