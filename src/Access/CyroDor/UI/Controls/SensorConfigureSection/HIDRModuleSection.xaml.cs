/*
 * Shows and edits the output settings of a reader's HID module. Binding IReader fills the pickers
 * and toggles from the reader, and later picker and toggle changes are written back onto the
 * reader or its OneConfigData. Setting IReader raises a property change that runs initSectionData,
 * which stops early and hides the section unless the reader has the module. Output choices are
 * reported outward through OnModuleOutputChanged and OnSecondMediaModuleOutputChanged. The OSDP
 * auto-sense toggle reaches the configuration only when ProcessData is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CardOutput = Cyrodor.ZalleRix.CardSimLib.Proto.Configuration.CardOutput;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public partial class HIDRModuleSection : ContentView
    {
        /// <summary>
        /// Two-way bindable reader whose change, through OnPropertyChanged, rebuilds the pickers in
        /// this section. The name string must stay equal to nameof(IReader) for that switch case to
        /// match.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create("IReader", typeof(Models.Reader), typeof(HIDRModuleSection), null, BindingMode.TwoWay);
        /// <summary>
        /// Receives a one-element list holding the selected module output code when the output
        /// picker selection or the OSDP auto-sense toggle changes.
        /// </summary>
        public Action<IList<int>> OnModuleOutputChanged { get; set; }
        /// <summary>
        /// Receives 0 for none or 1 for host when the second-media picker selection changes,
        /// including the first selection made by initSectionData.
        /// </summary>
        public Action<int> OnSecondMediaModuleOutputChanged { get; set; }
        public Models.Reader IReader
        {
            get => (Models.Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }


        private bool isShowSection;
        public bool IsShowSection
        {
            get => isShowSection;
            set
            {
                isShowSection = value;
                OnPropertyChanged();
            }
        }


        private bool isShowOSDPSense;
        public bool IsShowOSDPSense
        {
            get => isShowOSDPSense;
            set
            {
                isShowOSDPSense = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Starts true, so the toggle reads on until a reader's configuration supplies its own
        /// value.
        /// </summary>
        private bool isEnableOSDPAutoSense = true;
        public bool IsEnableOSDPAutoSense
        {
            get => isEnableOSDPAutoSense;
            set
            {
                isEnableOSDPAutoSense = value;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> outputModuleValues;
        public IList<PickerValue> OutputModuleValues
        {
            get => outputModuleValues;
            set
            {
                outputModuleValues = value;
                OnPropertyChanged();
            }
        }


        private bool _isWiegandOutput;
        public bool IsWiegandOutput
        {
            get => _isWiegandOutput;
            set
            {
                _isWiegandOutput = value;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> wiegandOutputValues;
        public IList<PickerValue> WiegandOutputValues
        {
            get => wiegandOutputValues;
            set
            {
                wiegandOutputValues = value;
                OnPropertyChanged();
            }
        }

        private PickerValue wiegandOutputSelected;
        public PickerValue WiegandOutputSelected
        {
            get => wiegandOutputSelected;
            set
            {
                // Ignores null and reselection of the current item, so the reader is written only
                // when the choice differs.
                if (value == null || value == wiegandOutputSelected)
                    return;
                wiegandOutputSelected = value;
                // Copies the choice into the reader immediately. The value is one of the
                // Models.WiegandOutput codes built in initSectionData.
                IReader.WiegandOutput = (Models.WiegandOutput)wiegandOutputSelected.Value;
                OnPropertyChanged();
            }
        }

        private bool _isF2FOutput;
        public bool IsF2FOutput
        {
            get => _isF2FOutput;
            set
            {
                _isF2FOutput = value;
                OnPropertyChanged();
            }
        }

        private PickerValue outputModuleSelected;
        public PickerValue OutputModuleSelected
        {
            get => outputModuleSelected;
            set
            {
                if (value == null || value == outputModuleSelected)
                    return;
                outputModuleSelected = value;
                // Writes the new output code to the reader before notifying, so listeners that
                // read the reader see the new code.
                IReader.HidRModuleOutput = (int)outputModuleSelected.Value;
                OnModuleOutputChanged?.Invoke(new List<int> { IReader.HidRModuleOutput });
                OnPropertyChanged();
            }
        }


        private bool _isCasiOutputOn;
        public bool IsCasiOutputOn
        {
            get => _isCasiOutputOn;
            set
            {
                _isCasiOutputOn = value;
                OnPropertyChanged();
            }
        }

        private bool isApplePaySuppression;
        public bool IsApplePaySuppression
        {
            get => isApplePaySuppression;
            set
            {
                isApplePaySuppression = value;
                // Guarded because the setter may run with no reader or no configuration loaded, in
                // which case the flag is kept only locally.
                if (IReader?.OneConfigData != null)
                {
                    IReader.OneConfigData.avoidTriggerAppleWallet = value;
                }
                OnPropertyChanged();
            }
        }

        private bool isShowSecondMediaOutput;
        public bool IsShowSecondMediaOutput
        {
            get => isShowSecondMediaOutput;
            set
            {
                isShowSecondMediaOutput = value;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> secondMediaOutputValues;
        public IList<PickerValue> SecondMediaOutputValues
        {
            get => secondMediaOutputValues;
            set
            {
                secondMediaOutputValues = value;
                OnPropertyChanged();
            }
        }

        private PickerValue secondMediaOutputSelected;
        public PickerValue SecondMediaOutputSelected
        {
            get => secondMediaOutputSelected;
            set
            {
                if (value == null || value == secondMediaOutputSelected)
                    return;
                secondMediaOutputSelected = value;
                // Passes the raw picker code outward. Unlike the other pickers, this one does not
                // write to the reader here.
                OnSecondMediaModuleOutputChanged?.Invoke((int)value.Value);
                OnPropertyChanged();
            }
        }
        public HIDRModuleSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles property-change notifications, both bindable ones and those raised by this
        /// class's setters, and updates dependent state before the base class publishes the change.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            switch (propertyName)
            {
                case nameof(IReader):
                    initSectionData();
                    break;
                case nameof(OutputModuleSelected):
                    if (OutputModuleSelected == null) break;
                    // Derives the visibility flags from the selected output code. For example,
                    // choosing Wiegand26 sets IsWiegandOutput and clears IsF2FOutput. It shows the
                    // OSDP auto-sense toggle only for G3 or G4 modules.
                    IsF2FOutput = OutputModuleSelected.Value == (int)CardOutput.F2fCardOutput;
                    IsWiegandOutput = OutputModuleSelected.Value == (int)CardOutput.Wiegand26CardOutput;
                    IsShowOSDPSense = OutputModuleSelected.Value == (int)CardOutput.Wiegand26CardOutput
                        && IReader.IsHidRModuleG3OrG4();
                    OnModuleOutputChanged?.Invoke(new List<int> { (int)OutputModuleSelected.Value });
                    break;
                case nameof(IsCasiOutputOn):
                    if (IReader == null) break;
                    // Mirrors the CASI toggle onto the reader; skipped while no reader is bound.
                    IReader.IsCasiOutput = IsCasiOutputOn;
                    break;
                case nameof(IsEnableOSDPAutoSense):
                    if (OutputModuleSelected == null) break;
                    // Re-reports the current output so listeners can react to the auto-sense
                    // toggle. The toggle value itself is not passed; only ProcessData stores it.
                    OnModuleOutputChanged?.Invoke(new List<int> { (int)OutputModuleSelected.Value });
                    break;
            }
            base.OnPropertyChanged(propertyName);
        }

        private void initSectionData()
        {
            // A null reader counts as no module, which hides the section and leaves the other
            // properties as they were.
            IsShowSection = IReader?.IsHidRModule() ?? false;
            if (!IsShowSection) return;
            if (IReader?.OneConfigData != null)
            {
                IsApplePaySuppression = IReader.OneConfigData.avoidTriggerAppleWallet;
            }
            IsShowSecondMediaOutput = IReader.IsSupportSecondMedia() && IReader.EnableWifiConfig;
            SecondMediaOutputValues = new List<PickerValue>
            {
                new PickerValue(0, TranslationData.NONE),
                new PickerValue(1, TranslationData.SENSOR_SECOND_MEDIA_CONFIG_HOST),
            };
            // Defaults to None. Host is chosen only when the configuration's second sensor output
            // is Host; a missing configuration also yields None.
            var secondMediaOutputSelected = SecondMediaOutputValues[0];
            if (IReader?.OneConfigData?.secondSensorOutput == Configuration.CardOutput.Host)
            {
                secondMediaOutputSelected = SecondMediaOutputValues[1];
            }
            SecondMediaOutputSelected = secondMediaOutputSelected;

            var values = new List<PickerValue> {
                new PickerValue((long)CardOutput.Wiegand26CardOutput, TranslationData.SENSOR_MODULE_OUTPUT_WIEGAND),
                new PickerValue((long)CardOutput.Osdp, TranslationData.SENSOR_MODULE_OUTPUT_OSDP),
            };
            // Door strike V4 readers get Access Control as the third option. Other readers get F2F
            // and RFID instead, giving four choices.
            if (IReader.isDoorStrikeV4())
            {
                values.Add(new PickerValue((long)CardOutput.AccessControlReader, TranslationData.SENSOR_MODULE_OUTPUT_ACCESS_CONTROL));
            }
            else
            {
                values.Add(new PickerValue((long)CardOutput.F2fCardOutput, TranslationData.SENSOR_MODULE_OUTPUT_F2F));
                values.Add(new PickerValue((long)CardOutput.Rfid, TranslationData.SENSOR_MODULE_OUTPUT_RFID));
            }

            OutputModuleValues = values;
            // Falls back to the first entry, Wiegand26, when the reader's stored code is not
            // offered. Because the setter writes the code back, this also replaces the reader's
            // stored output with Wiegand26.
            var outputModuleSelected = OutputModuleValues.FirstOrDefault(s => s.Value == IReader.HidRModuleOutput)
                ?? OutputModuleValues.First();
            // Set before the auto-sense toggle, so the toggle's change handler finds a selection
            // to report.
            OutputModuleSelected = outputModuleSelected;
            if (IReader.OneConfigData != null)
            {
                IsEnableOSDPAutoSense = IReader.OneConfigData.autoSenseOsdp;
            }

            IsCasiOutputOn = IReader.IsCasiOutput;
            var hidrOutputValues = new List<PickerValue>
            {
                new PickerValue((int)Models.WiegandOutput.SeosOsdpLines,TranslationData.SENSOR_WIEGAND_OUTPUT_OSDP_LINES ),
                new PickerValue((int)Models.WiegandOutput.SeosWiegandLines,TranslationData.SENSOR_WIEGAND_OUTPUT_READER_WIEGAND_LINES ),
            };
            // Modules that are not G3 or G4 get a third choice, Default, inserted between the
            // OSDP-lines and reader-Wiegand-lines entries.
            if (!IReader.IsHidRModuleG3OrG4())
            {
                hidrOutputValues.Insert(1, new PickerValue((int)Models.WiegandOutput.Default, TranslationData.SENSOR_WIEGAND_OUTPUT_DEFAULT_LINES));
            }
            WiegandOutputValues = hidrOutputValues;
            // An unmatched reader value falls back to OSDP lines, which the setter then writes to
            // the reader.
            var wiegandOutputSelected = WiegandOutputValues.FirstOrDefault(s => s.Value == (int)IReader.WiegandOutput)
                                       ?? WiegandOutputValues.First();
            WiegandOutputSelected = wiegandOutputSelected;
        }

        /// <summary>
        /// Commits the auto-sense toggle to the configuration. The user's value is kept only while
        /// the toggle is shown (Wiegand26 output on a G3 or G4 module); otherwise auto-sense is
        /// forced off. The method contains no await, so the returned task is already complete.
        /// </summary>
        public async Task ProcessData()
        {
            if (IsShowOSDPSense && IReader?.OneConfigData != null)
            {
                IReader.OneConfigData.autoSenseOsdp = IsEnableOSDPAutoSense;
            }
            else if (IReader?.OneConfigData != null) IReader.OneConfigData.autoSenseOsdp = false;
        }
    }
}
