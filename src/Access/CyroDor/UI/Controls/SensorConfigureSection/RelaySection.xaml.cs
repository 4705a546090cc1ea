/*
 * Edits the keypad format and PIN storage settings of a bound relay reader. Binding a reader
 * builds the PIN storage options (no expiry or a number of days) and the keypad formats, then
 * selects the reader's current values. Only keypad formats 0 and 1 are applied; any other choice
 * shows an error toast and leaves the reader unchanged, and either way the PIN storage controls
 * are shown or hidden to match the reader's format. ValidData requires a day count when
 * days-to-store is chosen. ProcessData clears the day count and emergency keypad access when no
 * keypad format is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static com.cyrodor.Access.Models.ModelsExtension.ReaderExtensions;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RelaySection : ContentView
    {

        /// <summary>
        /// Setting a reader raises OnPropertyChanged with the name IReader, which runs initSection.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(RelaySection), null, BindingMode.OneWay);

        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        private bool isShowSection = false;
        public bool IsShowSection
        {
            get => isShowSection;
            set
            {
                isShowSection = value;
                OnPropertyChanged();
            }
        }

        private bool isShowMaxDayStore = false;
        public bool IsShowMaxDayStore
        {
            get => isShowMaxDayStore;
            set
            {
                isShowMaxDayStore = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors IReader.PinMaxDaysStore; the setter writes every change through to the reader.
        /// </summary>
        private int pinMaxDayStore = 0;
        public int PinMaxDayStore
        {
            get => pinMaxDayStore;
            set
            {
                if (value == pinMaxDayStore)
                    return;
                pinMaxDayStore = value;
                IReader.PinMaxDaysStore = pinMaxDayStore;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> keypadFormatValues;
        public IList<PickerValue> KeypadFormatValues
        {
            get => keypadFormatValues;
            set
            {
                keypadFormatValues = value;
                OnPropertyChanged();
            }
        }

        private PickerValue iKeypadFormatSelected;
        public PickerValue KeypadFormatSelected
        {
            get => iKeypadFormatSelected;
            set
            {
                // setKeypadFormat is not awaited. For values 0 and 1 it reaches no await, so the
                // field and the reader are updated before notification. For other values the
                // selection field is left unchanged, and the notification makes the picker read
                // the old selection back.
                if (value != null && value != iKeypadFormatSelected)
                {
                    _ = setKeypadFormat(value);
                    OnPropertyChanged();
                }
            }
        }

        private bool isShowPinStoreOption;
        public bool IsShowPinStoreOption
        {
            get => isShowPinStoreOption;
            set
            {
                isShowPinStoreOption = value;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> pinMaxDayStoreOptionValues;
        public IList<PickerValue> PinMaxDayStoreOptionValues
        {
            get => pinMaxDayStoreOptionValues;
            set
            {
                pinMaxDayStoreOptionValues = value;
                OnPropertyChanged();
            }
        }

        private PickerValue iPinMaxDayStoreOptionSelected;
        public PickerValue PinMaxDayStoreOptionSelected
        {
            get => iPinMaxDayStoreOptionSelected;
            set
            {
                // The selection field is updated inside setMaxPinDayOption, not here.
                if (value == null || value == iPinMaxDayStoreOptionSelected)
                    return;

                setMaxPinDayOption(value);
                OnPropertyChanged();
            }
        }

        public RelaySection()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == nameof(IReader))
            {
                initSection();
            }

            base.OnPropertyChanged(propertyName);
        }

        public async System.Threading.Tasks.Task<bool> ValidData()
        {
            // wait for the user to enter max days to store if the store option is chosen
            if (PinMaxDayStoreOptionSelected.Value != 0 && IReader.PinMaxDaysStore == 0)
            {
                await com.cyrodor.Access.UI.Utils.Toast.Warning(TranslationData.WARNING, TranslationData.SENSOR_ENTER_MAX_DAYS_STORE_WARNING);
                return false;
            }
            return true;
        }

        public void ProcessData()
        {
            // if no keypad format, set pin days store to 0
            if (IReader.KeypadFormatType == 0)
            {
                IReader.PinMaxDaysStore = 0;
                // Emergency keypad access follows the keypad format: off for 0, on for any other
                // value.
                IReader.AllowEmergencyKeypadAccess = false;
            }
            else
            {
                IReader.AllowEmergencyKeypadAccess = true;
            }
        }

        private void initSection()
        {
            if (IReader == null)
            {
                return;
            }

            // The section is shown only when the reader is a relay.
            IsShowSection = IReader.IsRelay();
            PinMaxDayStore = IReader.PinMaxDaysStore;

            PinMaxDayStoreOptionValues = new List<PickerValue>
            {
                new PickerValue(0, TranslationData.PIN_SETUP_NO_EXPIRED),
                new PickerValue(1, TranslationData.PIN_SETUP_DAYS_TO_STORE)
            };
            // Any nonzero stored day count maps to option 1; a stored 30 selects days-to-store and
            // shows the day field.
            int iCurrentPinStoreOption = IReader.PinMaxDaysStore == 0 ? 0 : 1;
            PinMaxDayStoreOptionSelected = PinMaxDayStoreOptionValues.FirstOrDefault(op => op.Value == iCurrentPinStoreOption);

            KeypadFormatValues = new List<PickerValue>
                    {
                        new PickerValue(0, TranslationData.SENSOR_KEYPAD_FORMAT_NONE),
                        new PickerValue(1, TranslationData.SENSOR_KEYPAD_FORMAT_WAVELYNX),
                        new PickerValue(2, TranslationData.SENSOR_KEYPAD_FORMAT_DORADO),
                        new PickerValue(3, TranslationData.SENSOR_KEYPAD_FORMAT_STANDARD)
                    };
            // Goes through setKeypadFormat, so a stored format of 2 or 3 shows the unsupported
            // toast during binding and is not selected.
            KeypadFormatSelected = KeypadFormatValues.FirstOrDefault(k => k.Value == IReader.KeypadFormatType);
        }

        private async System.Threading.Tasks.Task setKeypadFormat(PickerValue value)
        {
            // Formats 2 and 3 are listed in the picker but rejected here.
            if (value.Value == 1 || value.Value == 0)
            {
                iKeypadFormatSelected = value;
                IReader.KeypadFormatType = (int)iKeypadFormatSelected.Value;
            }
            else
            {
                await com.cyrodor.Access.UI.Utils.Toast.Error(220, TranslationData.ERROR, TranslationData.SENSOR_KEYPAD_OPTION_NOT_SUPPORT, true, true);
            }

            // Also runs after a rejection, using the reader's unchanged format.
            showHidePinStoreOptions();
        }

        private void setMaxPinDayOption(PickerValue value)
        {
            // Option 0 clears the day count on both the reader and the mirrored property; option 1
            // keeps any existing count.
            if (value.Value == 0)
            {
                IReader.PinMaxDaysStore = 0;
                PinMaxDayStore = 0;
            }

            iPinMaxDayStoreOptionSelected = value;
            // The day-count field is shown only for option 1.
            IsShowMaxDayStore = iPinMaxDayStoreOptionSelected.Value == 1;
        }

        private void showHidePinStoreOptions()
        {
            if (IReader.KeypadFormatType == 0)
            {
                // With no keypad format, storage is forced to no expiry, which clears the day
                // count, and the options are hidden.
                PinMaxDayStoreOptionSelected = PinMaxDayStoreOptionValues[0];
                IsShowPinStoreOption = false;
            }
            else
            {
                // The list index matches the option value; a stored 14 days selects index 1.
                int iCurrentPinStoreOption = (IReader.PinMaxDaysStore == 0) ? 0 : 1;
                PinMaxDayStoreOptionSelected = PinMaxDayStoreOptionValues[iCurrentPinStoreOption];
                IsShowPinStoreOption = true;
            }
            // Set again here because the setter skips setMaxPinDayOption when the same entry is
            // already selected.
            IsShowMaxDayStore = iPinMaxDayStoreOptionSelected.Value == 1;
        }
    }
}
