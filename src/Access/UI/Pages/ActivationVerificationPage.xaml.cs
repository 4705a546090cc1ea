/*
 * Xamarin.Forms page for entering an activation code, built from XAML and handing its entry
 * control to the base page. Two static factories feed one shared builder with different flag
 * combinations. The constructor wires back and close commands that both call SetResult with null,
 * then sets the header images.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using Xamarin.Essentials;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.CyroDor;
using System.Windows.Input;

namespace com.cyrodor.Access.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivationVerificationPage : ActivationVerificationBasePage
    {
        /// <summary>
        /// Bindable so XAML can bind to it; defaults to null and flows one way.
        /// </summary>
        public static readonly BindableProperty BackCommandProperty =
            BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(ActivationVerificationPage), null, BindingMode.OneWay);

        public static readonly BindableProperty ActionBeforeCloseCommandProperty =
            BindableProperty.Create(nameof(ActionBeforeCloseCommand), typeof(ICommand), typeof(ActivationVerificationPage), null, BindingMode.OneWay);

        public ICommand BackCommand
        {
            get => (ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public ICommand ActionBeforeCloseCommand
        {
            get => (ICommand)GetValue(ActionBeforeCloseCommandProperty);
            set => SetValue(ActionBeforeCloseCommandProperty, value);
        }

        /// <summary>
        /// Always passes false and true for the last two flags, so callers cannot change them here.
        /// </summary>
        public static ActivationVerificationPage CreateActivateDevicePage(Models.Account acc, bool fromLink)
        {
            return createActivationVerificationPage(acc, fromLink, false, true);
        }

        /// <summary>
        /// Passes true and forwards showResendOtp, which is false unless the caller says otherwise.
        /// </summary>
        public static ActivationVerificationPage CreateActivateAccountPage(Models.Account acc, bool fromLink, bool showResendOtp = false)
        {
            return createActivationVerificationPage(acc, fromLink, true, showResendOtp);
        }
        protected override Controls.ActivationEntry GetActivationEntry()
        {
            return activationEntry;
        }
        public ActivationVerificationPage()
        {
            InitializeComponent();

            // With exactly one modal page open, only SetResult runs and nothing is popped.
            BackCommand = new Command(async (model) =>
            {
                SetResult(null);

                if (this.Navigation.ModalStack.Count > 1)
                    await this.Navigation.PopModalAsync();
            });

            // Only calls SetResult; closing is left to whoever invokes this command.
            ActionBeforeCloseCommand = new Command((model) =>
            {
                SetResult(null);
            });

            // Runs after InitializeComponent, which creates RootLayout from the XAML.
            RootLayout.NavigationLogo = "Cyrodor_Logo_White.png";
            RootLayout.HeaderLeftImage = "back.png";
            RootLayout.HeaderRightImage = "action_close_white.png";
        }
    }
}
