/*
 * A XAML-compiled content view that exposes one bindable ApplePassCredentialsViewModel property
 * for a parent to bind a credential to.
 */
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplePassCredentialCell : ContentView
    {
        public ApplePassCredentialCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default is null and the default binding mode is TwoWay, so a value set on the cell
        /// is written back to the bound source.
        /// </summary>
        public static readonly BindableProperty ApplePassCredentialProperty = BindableProperty.Create(nameof(ApplePassCredential), typeof(ApplePassCredentialsViewModel), typeof(ApplePassCredentialCell), null, BindingMode.TwoWay);
        public ApplePassCredentialsViewModel ApplePassCredential
        {
            get => (ApplePassCredentialsViewModel)GetValue(ApplePassCredentialProperty);
            set => SetValue(ApplePassCredentialProperty, value);
        }
    }
}
