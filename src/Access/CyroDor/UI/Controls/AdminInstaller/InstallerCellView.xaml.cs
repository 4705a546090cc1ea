/*
 * Code-behind for a cell view that keeps a typed reference to its binding context whenever that
 * context is an InstallerCellViewModel.
 */
using com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.AdminInstaller
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstallerCellView : ContentView
    {
        InstallerCellViewModel viewModel;
        public InstallerCellView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other binding context, null included, leaves the previously stored view model in
            // place.
            if (BindingContext is InstallerCellViewModel)
            {
                this.viewModel = (InstallerCellViewModel)BindingContext;

            }
        }
    }
}
