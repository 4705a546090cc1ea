/*
 * Edits the keypad part of the bound reader's configuration through text fields for the PIN and
 * backlight numbers and pickers for output format, backlight mode and operating mode. Assigning
 * IReader fills these from IReader.OneConfigData.keypadConfig and decides whether the section is
 * shown. Edits stay inside the control until ProcessData copies them into keypadConfig, creating
 * that object if needed and resetting any field that is empty or out of range. ProcessData shows
 * no errors itself, so ValidData, which reports the first bad field as an error toast and returns
 * false, is the way to give the user feedback beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Toast = com.cyrodor.Access.UI.Utils.Toast;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeypadSection : ContentView
    {
        /// <summary>
        /// Bindable so XAML can supply the reader; its change reaches the OnPropertyChanged
        /// override by name and runs initSection.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(KeypadSection), default(Reader));

        public Reader IReader
        {
            get { return (Reader)GetValue(IReaderProperty); }
            set { SetValue(IReaderProperty, value); }
        }

        /// <summary>
        /// Bound visibility flag; initSection sets it to whether the reader supports a keypad and
        /// its sensor version supports the new configuration data.
        /// </summary>
        public bool IsShowSection
        {
            get => isShowSection;
            set
            {
                isShowSection = value;
                OnPropertyChanged();
            }
        }

        private bool isShowSection;

        /// <summary>
        /// The numeric settings are held as strings so text entries can bind to them; initSection
        /// shows an unset config field as an empty string. The equality check suppresses
        /// notifications when the text has not changed.
        /// </summary>
        public string PinMaxDigit
        {
            get => pinMaxDigit;
            set
            {
                if (value == pinMaxDigit)
                    return;
                pinMaxDigit = value;
                OnPropertyChanged();
            }
        }

        private string pinMaxDigit;

        public string PinEntryTimeout
        {
            get => pinEntryTimeout;
            set
            {
                if (value == pinEntryTimeout)
                    return;
                pinEntryTimeout = value;
                OnPropertyChanged();
            }
        }

        private string pinEntryTimeout;

        public string PinRetentionTimeout
        {
            get => pinRetentionTimeout;
            set
            {
                if (value == pinRetentionTimeout)
                    return;
                pinRetentionTimeout = value;
                OnPropertyChanged();
            }
        }

        private string pinRetentionTimeout;

        public string PinAckBeepDuration
        {
            get => pinAckBeepDuration;
            set
            {
                if (value == pinAckBeepDuration)
                    return;
                pinAckBeepDuration = value;
                OnPropertyChanged();
            }
        }

        private string pinAckBeepDuration;

        public string BackLightDutyCycle
        {
            get => backLightDutyCycle;
            set
            {
                if (value == backLightDutyCycle)
                    return;
                backLightDutyCycle = value;
                OnPropertyChanged();
            }
        }

        private string backLightDutyCycle;

        public IList<PickerValue> KeypadOutputFormatValues
        {
            get => keypadOutputFormatValues;
            set
            {
                keypadOutputFormatValues = value;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> keypadOutputFormatValues;

        public PickerValue KeypadOutputFormatSelected
        {
            get => keypadOutputFormatSelected;
            set
            {
                // Ignores null and repeated values, so a picker clearing its selection cannot wipe
                // the choice; this is why initSection assigns the backing field directly when it
                // must clear it.
                if (value != null && value != keypadOutputFormatSelected)
                {
                    keypadOutputFormatSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        private PickerValue keypadOutputFormatSelected;

        public IList<PickerValue> KeypadBackLightModeValues
        {
            get => keypadBackLightModeValues;
            set
            {
                keypadBackLightModeValues = value;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> keypadBackLightModeValues;

        public PickerValue KeypadBackLightModeSelected
        {
            get => keypadBackLightModeSelected;
            set
            {
                if (value != null && value != keypadBackLightModeSelected)
                {
                    keypadBackLightModeSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        private PickerValue keypadBackLightModeSelected;

        public IList<PickerValue> KeypadOperatingModeValues
        {
            get => keypadOperatingModeValues;
            set
            {
                keypadOperatingModeValues = value;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> keypadOperatingModeValues;

        public PickerValue KeypadOperatingModeSelected
        {
            get => keypadOperatingModeSelected;
            set
            {
                if (value != null && value != keypadOperatingModeSelected)
                {
                    keypadOperatingModeSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        private PickerValue keypadOperatingModeSelected;

        public KeypadSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a change of IReader rebuilds the section; the notifications raised inside
        /// initSection carry other names and do not recurse.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == nameof(IReader))
            {
                initSection();
            }
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure. A field whose text
        /// converts to null passes every check, because isValidUbyte accepts null, and null neither
        /// equals 0 nor compares greater than 100.
        /// </summary>
        public async Task<bool> ValidData()
        {
            var maxDigit = convertFromString(PinMaxDigit);
            // When set, PIN max digit must be 1 to 255: "0" and "300" both fail here, while the
            // other timing fields accept 0.
            if (!isValidUbyte(maxDigit) || maxDigit == 0)
            {
                await com.cyrodor.Access.UI.Utils.Toast.Error(209, TranslationData.ERROR, TranslationData.SENSOR_KEYPAD_PIN_MAX_DIGIT_INVALID_WARNING);
                return false;
            }

            if (!isValidUbyte(convertFromString(PinEntryTimeout)))
            {
                await com.cyrodor.Access.UI.Utils.Toast.Error(209, TranslationData.ERROR, TranslationData.SENSOR_KEYPAD_ENTRY_TIMEOUT_INVALID_WARNING);
                return false;
            }

            if (!isValidUbyte(convertFromString(PinAckBeepDuration)))
            {
                await com.cyrodor.Access.UI.Utils.Toast.Error(209, TranslationData.ERROR, TranslationData.SENSOR_KEYPAD_PIN_ACK_BEEP_DURATION_INVALID_WARNING);
                return false;
            }

            if (!isValidUbyte(convertFromString(PinRetentionTimeout)))
            {
                await com.cyrodor.Access.UI.Utils.Toast.Error(209, TranslationData.ERROR, TranslationData.SENSOR_KEYPAD_RETENTION_TIMEOUT_INVALID_WARNING);
                return false;
            }

            var value = convertFromString(BackLightDutyCycle);
            // The duty cycle is limited to 0 to 100 instead of the byte range, so "150" fails here
            // although it would fit in a byte.
            if (value != null && (value > 100 || value < 0))
            {
                await com.cyrodor.Access.UI.Utils.Toast.Error(209, TranslationData.ERROR, TranslationData.SENSOR_KEYPAD_BACK_LIGHT_DUTY_CYCLE_INVALID_WARNING);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the control's values into the reader's keypad config in place. It does nothing
        /// without OneConfigData. A missing keypadConfig is created and attached first, so the
        /// writes below land on the reader.
        /// </summary>
        public void ProcessData()
        {
            var oneConfigData = IReader.OneConfigData;
            
            if (oneConfigData == null)
                return;
            
            var config = oneConfigData.keypadConfig;
            if (config == null)
            {
                config = new KeypadConfig();
                IReader.OneConfigData.keypadConfig = config;
            }

            // A picker with no selection leaves the matching config field as it was instead of
            // resetting it.
            if (KeypadOutputFormatSelected != null)
            {
                config.outputFormat = (KeypadDataFormat)KeypadOutputFormatSelected.Value;
            }

            if (KeypadBackLightModeSelected != null)
            {
                config.backLightMode = (BackLightMode)KeypadBackLightModeSelected.Value;
            }

            if (KeypadOperatingModeSelected != null)
            {
                config.operatingMode = (KeypadConfig.OperatingMode)KeypadOperatingModeSelected.Value;
            }

            var intValue = convertFromString(PinMaxDigit);
            // A value that converts to null or exceeds 255 is not stored; the Reset call clears
            // the field instead, so emptying a text box removes the setting instead of keeping the
            // old one. For example, "42" stores 42, while "256" resets the field.
            if (intValue != null && isValidUbyte(intValue))
            {
                config.pinMaxDigit = (uint)intValue;
            }
            else
            {
                config.ResetpinMaxDigit();
            }

            intValue = convertFromString(PinEntryTimeout);
            if (intValue != null && isValidUbyte(intValue))
            {
                config.pinEntryTimeout = (uint)intValue;
            }
            else
            {
                config.ResetpinEntryTimeout();
            }

            intValue = convertFromString(PinRetentionTimeout);
            if (intValue != null && isValidUbyte(intValue))
            {
                config.pinRetentionTimeout = (uint)intValue;
            }
            else
            {
                config.ResetpinRetentionTimeout();
            }

            intValue = convertFromString(PinAckBeepDuration);
            if (intValue != null && isValidUbyte(intValue))
            {
                config.pinAckBeepDuration = (uint)intValue;
            }
            else
            {
                config.ResetpinAckBeepDuration();
            }

            intValue = convertFromString(BackLightDutyCycle);
            // Same pattern with a limit of 100: "100" stores 100, while "101" resets the field.
            if (intValue != null && intValue <= 100)
            {
                config.backLightDutyCycle = (uint)intValue;
            }
            else
            {
                config.ResetbackLightDutyCycle();
            }
        }

        /// <summary>
        /// Rebuilds the section from the current reader in this order: visibility, the three picker
        /// lists with their selections, then the five text fields. A reader without OneConfigData
        /// or keypadConfig gets no selections and empty text fields.
        /// </summary>
        private void initSection()
        {
            if (IReader == null)
                return;

            IsShowSection = IReader.IsSupportKeypad() && IReader.SensorVersion.IsSupportNewConfigurationData();
            KeypadConfig keypadConfig = IReader.OneConfigData?.keypadConfig;
            //outputFormat
            var keypadOutputFormatValues = new List<PickerValue>();
            foreach (KeypadDataFormat outputFormat in Enum.GetValues(typeof(KeypadDataFormat)).Cast<KeypadDataFormat>())
            {
                // Entries with the numeric value 0xFFFF, and PressAndRelease, are not offered; a
                // config holding PressAndRelease therefore finds no match and gets no preselected
                // entry.
                if ((int)outputFormat == 0xFFFF ||
                    outputFormat == KeypadDataFormat.PressAndRelease) continue;
                keypadOutputFormatValues.Add(
                    new PickerValue((int)outputFormat, outputFormat.ToTranslatedString()));
            }

            KeypadOutputFormatValues = keypadOutputFormatValues;
            if (keypadConfig?.outputFormat != null && (int)keypadConfig.outputFormat != 0xFFFF)
            {
                // Assigning the field bypasses the setter's equality check, and FirstOrDefault
                // yields null when the stored format is not in the list. The explicit notification
                // after the if/else is what makes the picker show the new selection.
                keypadOutputFormatSelected = KeypadOutputFormatValues.FirstOrDefault(arg =>
                    arg.Value == (int)keypadConfig.outputFormat);
            }
            else
            {
                // The field is cleared directly because the setter ignores null, so the previous
                // reader's choice does not remain selected.
                keypadOutputFormatSelected = null;
            }
            OnPropertyChanged(nameof(KeypadOutputFormatSelected));

            //backLightMode
            var keypadBackLightModeValues = new List<PickerValue>();
            foreach (var outputFormat in Enum.GetValues(typeof(BackLightMode)).Cast<BackLightMode>())
            {
                if ((int)outputFormat == 0xFFFF) continue;
                keypadBackLightModeValues.Add(
                    new PickerValue((int)outputFormat, outputFormat.ToTranslatedString()));
            }

            KeypadBackLightModeValues = keypadBackLightModeValues;
            // Backlight mode follows the same pattern as output format; only the 0xFFFF entry is
            // left out of its list.
            if (keypadConfig?.backLightMode != null && (int)keypadConfig.backLightMode != 0xFFFF)
            {
                keypadBackLightModeSelected = KeypadBackLightModeValues.FirstOrDefault(arg =>
                    arg.Value == (int)keypadConfig.backLightMode);
            }
            else
            {
                keypadBackLightModeSelected = null;
            }
            OnPropertyChanged(nameof(KeypadBackLightModeSelected));
            //operatingMode
            var keypadOperatingModeValues = new List<PickerValue>();
            foreach (var outputFormat in Enum.GetValues(typeof(KeypadConfig.OperatingMode)).Cast<KeypadConfig.OperatingMode>())
            {
                if ((int)outputFormat == 0xFFFF) continue;
                keypadOperatingModeValues.Add(
                    new PickerValue((int)outputFormat, outputFormat.ToTranslatedString()));
            }
            KeypadOperatingModeValues = keypadOperatingModeValues;
            if (keypadConfig?.operatingMode != null && (int)keypadConfig.operatingMode != 0xFFFF)
            {
                keypadOperatingModeSelected = KeypadOperatingModeValues.FirstOrDefault(arg =>
                    arg.Value == (int)keypadConfig.operatingMode);
            }
            else
            {
                keypadOperatingModeSelected = null;
            }
            // The text fields below are assigned through their setters, which raise their own
            // notifications. A field the config does not report as set through its ShouldSerialize
            // method is shown as an empty string.
            OnPropertyChanged(nameof(KeypadOperatingModeSelected));
            
            //pinMaxDigit
            if (keypadConfig?.ShouldSerializepinMaxDigit() ?? false)
                PinMaxDigit = convertFromUint(keypadConfig?.pinMaxDigit);
            else
                PinMaxDigit = String.Empty;
            
            //pinEntryTimeout
            if (keypadConfig?.ShouldSerializepinEntryTimeout() ?? false)
                PinEntryTimeout = convertFromUint(keypadConfig?.pinEntryTimeout);
            else
                PinEntryTimeout = String.Empty;
            
            //pinRetentionTimeout
            if (keypadConfig?.ShouldSerializepinRetentionTimeout() ?? false)
                PinRetentionTimeout = convertFromUint(keypadConfig?.pinRetentionTimeout);
            else
                PinRetentionTimeout = String.Empty;

            //pinAckBeepDuration
            if (keypadConfig?.ShouldSerializepinAckBeepDuration() ?? false)
                PinAckBeepDuration = convertFromUint(keypadConfig?.pinAckBeepDuration);
            else
                PinAckBeepDuration = String.Empty;

            //backLightDutyCycle
            if (keypadConfig?.ShouldSerializebackLightDutyCycle() ?? false)
                BackLightDutyCycle = convertFromUint(keypadConfig?.backLightDutyCycle);
            else
                BackLightDutyCycle = String.Empty;
        }

        /// <summary>
        /// Turns an optional config number into text for the entry fields: null gives an empty
        /// string, and 5 gives "5".
        /// </summary>
        private string convertFromUint(uint? value)
        {
            if (value == null || !value.HasValue)
                return String.Empty;
            return value.ToString();
        }

        private bool isValidUbyte(uint? value)
        {
            // Accepts null, so empty fields pass. Otherwise the value must be at most 255, because
            // a uint is never below zero: 255 passes, 256 fails.
            return value == null || !(value < 0 || value > 255);
        }
    }
}
