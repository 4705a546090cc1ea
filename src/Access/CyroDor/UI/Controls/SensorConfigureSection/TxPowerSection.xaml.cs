/*
 * Offers a calibrate button for a bound reader. When the reader property changes, the override
 * keeps a shallow copy of the reader for configuration. It then enables the button only when a
 * reader is present and it is not a new reader. The calibrate command awaits the TX power
 * calculation and then releases the button's clicked state.
 */
using System.Runtime.CompilerServices;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CoreUtils;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.TranslatorUtils;
using System;
using System.Windows.Input;
using Force.DeepCloner;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public partial class TxPowerSection : ContentView
    {
        private const string TAG = "[com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigurationSection.TxPowerSection]";

        /// <summary>
        /// Binds two-way by default, so a value set here flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create("IReader", typeof(Reader), typeof(TxPowerSection), null, BindingMode.TwoWay);

        private LoadingPopupPage iProgressDialog;
        private Reader iReaderForConfig;

        public System.Action<string> OnTxPowerCalculated { get; set; }

        public Reader IReader
        {
            get => (Reader)this.GetValue(IReaderProperty);

            set => this.SetValue(IReaderProperty, value);
        }

        public TxPowerSection()
        {
            this.InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(IReader))
            {
                // Keeps a separate top-level copy of the reader; a null reader leaves the copy
                // null.
                this.iReaderForConfig = IReader?.ShallowClone();
                this.refreshData();
            }

            base.OnPropertyChanged(propertyName);
        }

        private void refreshData()
        {
            this.btnCalibrate.IsEnabled =  IReader != null && !IReader.IsNewReader();
            // Mirrors IsEnabled into the button's visual state so that its look matches whether it
            // can be pressed.
            this.btnCalibrate.ButtonStateType = this.btnCalibrate.IsEnabled == true ? ButtonState.ButtonStateEnum.eEnable : ButtonState.ButtonStateEnum.eDisable;
        }
        private void onConfigStateHandle(PelririoConfigContext context)
        {
            this.iProgressDialog.handlePelririoConfigation(context);
        }

        public ICommand CalTxPowerCommand
        {
            // Each read of this property builds a new Command instance.
            get => new Command(async (object sender) => {
                ButtonState button = sender as ButtonState;
                try
                {
                    await this.calcTxPower(false);
                }
                finally
                {
                    // Runs in finally so the button leaves its clicked state even when the
                    // calculation throws. The null check skips senders that are not a ButtonState.
                    button?.EndClicked();
                }
            });
        }
    }
}
