/*
 * Lets the user set a bound reader's OSDP serial speed and shows its device address. Binding a
 * reader to IReader fills the baud-rate picker from the supported rates, selects the stored speed
 * or 9600, and sets visibility from the reader's OSDP support. Picking a rate writes it straight
 * into the reader's OsdpConfiguration. ValidData checks the stored address and shows an error
 * toast when it is outside 0 to 127.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OsdpSection : ContentView
    {

        /// <summary>
        /// Highest accepted OSDP address; ValidData rejects anything above this or below zero.
        /// </summary>
        private const int MAX_DEVICE_ID = 127;
        private const string DEFAULT_DEVICE_ID = "0";
        /// <summary>
        /// Fallback speed when the reader has no positive serial speed stored.
        /// </summary>
        private const Int32 DEFAULT_SERIAL_BAUDRATE = 9600;

        /// <summary>
        /// Setting a reader raises OnPropertyChanged with the name IReader, and the override below
        /// then runs initSectionData.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(OsdpSection), null, BindingMode.OneWay);

        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        private IList<PickerValue> iSerialBaudrateValues;
        public IList<PickerValue> ISerialBaudrateValues
        {
            get => iSerialBaudrateValues;
            set
            {
                iSerialBaudrateValues = value;
                OnPropertyChanged();
            }
        }

        private PickerValue iSerialBaudrateSelected;
        public PickerValue ISerialBaudrateSelected
        {
            get => iSerialBaudrateSelected;

            set
            {
                // Null and repeated assignments are ignored, so when initSectionData finds no
                // matching rate the previous selection and the stored speed stay as they are.
                if (value == null || iSerialBaudrateSelected == value)
                    return;

                iSerialBaudrateSelected = value;
                if (IReader?.OsdpConfiguration != null)
                {
                    // The chosen rate is written into the reader model at once.
                    IReader.OsdpConfiguration.serialSpeed = (Int32)iSerialBaudrateSelected.Value;
                }
                OnPropertyChanged();
            }
        }

        private string osdpDeviceID;
        /// <summary>
        /// Unlike the other properties here, assigning this raises no change notification.
        /// </summary>
        public string OsdpDeviceID { get => osdpDeviceID; set => osdpDeviceID = value; }

        private bool isShowBaudrate = true;
        public bool IsShowBaudrate
        {
            get => isShowBaudrate;
            set
            {
                isShowBaudrate = value;
                OnPropertyChanged();
            }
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

        public OsdpSection()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // Only an IReader change re-initialises the section; other notifications go straight
            // to the base class.
            if (propertyName == nameof(IReader))
            {
                initSectionData();
            }
            base.OnPropertyChanged(propertyName);
        }

        private void initSectionData()
        {
            if (IReader == null)
            {
                return;
            }

            IList<Int32> iSerialBaudrateDefaultVal = UtilsHelper.GetBaudrateSupportValues();

            // Each supported rate becomes an entry whose value and label are the same number, e.g.
            // 9600 becomes (9600, "9600").
            ISerialBaudrateValues = iSerialBaudrateDefaultVal.Select(v => new PickerValue(v, v.ToString())).ToList();
            // A stored speed of zero or less counts as unset and falls back to 9600.
            int iCurrentVal = (IReader?.OsdpConfiguration != null && IReader.OsdpConfiguration.serialSpeed > 0) ?
                IReader.OsdpConfiguration.serialSpeed : DEFAULT_SERIAL_BAUDRATE;

            // Selecting goes through the setter, so a fallback is written back: a stored speed of
            // 0 selects 9600 and sets serialSpeed to 9600, if 9600 is among the supported rates.
            ISerialBaudrateSelected = ISerialBaudrateValues.FirstOrDefault(s => s.Value == iCurrentVal);

            // An address of 0 or less shows "0"; address 5 shows "5".
            OsdpDeviceID = (IReader?.OsdpConfiguration != null && IReader.OsdpConfiguration.Address > 0) ? IReader.OsdpConfiguration.Address.ToString() : DEFAULT_DEVICE_ID;
            IsShowSection = IReader.IsSupportOSDP();
        }

        public async System.Threading.Tasks.Task<bool> ValidData()
        {
            // With no OSDP configuration there is nothing to check, and validation passes.
            if (IReader.OsdpConfiguration != null)
            {
                Int32 iDeviceID = IReader.OsdpConfiguration.Address;
                // Accepts 0 to 127 inclusive; an address of 128 or -1 shows the error toast and
                // returns false.
                if (iDeviceID < 0 || iDeviceID > MAX_DEVICE_ID)
                {
                    await com.cyrodor.Access.UI.Utils.Toast.Error(227, TranslationData.SENSOR_MAP_SAVE, TranslationData.SENSOR_ERROR_OSDP_ADDRESS_INVALID, true, true);
                    return false;
                }
            }
            return true;
        }
    }
}
