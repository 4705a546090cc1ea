/*
 * Shows and edits the basic identity of the bound Reader: sensor type, name, friendly name,
 * description, serial, altitude, and the tamper and universal-identity toggles. Setting IReader
 * runs initSectionData, which fills the type picker, copies reader values into the properties and
 * sets the altitude unit and range from the UI language. Most setters write straight back to the
 * Reader or its OneConfigData, so edits reach the model as soon as they are made. Choosing another
 * sensor type regenerates the name and description only when the name still equals the generated
 * name for the previous type. The page type hides the type, altitude, tamper and universal
 * controls for facilities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib;
using Cyteno.Core.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SensorType = com.cyrodor.Access.Models.SensorType;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SensorInformationSection : ContentView
    {
        /// <summary>
        /// Two-way bindable Reader. A change arrives in the OnPropertyChanged override as "IReader"
        /// and reloads every field.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create("IReader",
            typeof(Reader),
            typeof(RelaySection),
            null,
            BindingMode.TwoWay,
            null);

        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        SensorConfigurePageType currentSensorConfigurePageType;
        /// <summary>
        /// On FACILITY pages both the type and the altitude are hidden. The IsSensorTypeVisible
        /// setter's notification makes the OnPropertyChanged override recompute universal and
        /// tamper visibility. IsAltitudeVisible is a plain auto-property, so its change is raised
        /// by hand here.
        /// </summary>
        public SensorConfigurePageType CurrentSensorConfigurePageType
        {
            get => currentSensorConfigurePageType;
            set
            {
                currentSensorConfigurePageType = value;
                IsSensorTypeVisible = currentSensorConfigurePageType != SensorConfigurePageType.FACILITY;
                IsAltitudeVisible = currentSensorConfigurePageType != SensorConfigurePageType.FACILITY;
                OnPropertyChanged("IsAltitudeVisible");
            }
        }

        /// <summary>
        /// Upper altitude limit in metres; initSectionData scales it into maxValueSupport in the
        /// display unit.
        /// </summary>
        const double MAX_ALTITUDE_VALUE_IN_METER = 10000;
        string unit;
        /// <summary>
        /// Stays 0 until initSectionData runs, so before then the Altitude setter accepts only 0.
        /// </summary>
        double maxValueSupport;

        string sensorInformationHeader;
        public string SensorInformationHeader
        {
            get => sensorInformationHeader;
            set
            {
                sensorInformationHeader = value;
                OnPropertyChanged("SensorInformationHeader");
            }
        }

        bool isSensorTypeVisible = true;
        public bool IsSensorTypeVisible
        {
            get => isSensorTypeVisible;
            set
            {
                isSensorTypeVisible = value;
                OnPropertyChanged("IsSensorTypeVisible");
            }
        }

        bool isSerialNumberVisible = true;
        public bool IsSerialNumberVisible
        {
            get => isSerialNumberVisible;
            set
            {
                isSerialNumberVisible = value;
                OnPropertyChanged("IsSerialNumberVisible");
            }
        }

        public bool IsAltitudeVisible { get; set; }

        bool isTamperVisible = true;
        public bool IsTamperVisible
        {
            get => isTamperVisible;
            set
            {
                isTamperVisible = value;
                OnPropertyChanged(nameof(IsTamperVisible));
            }
        }

        bool isEnableSensorTamper = true;
        /// <summary>
        /// Notifies, and writes to OneConfigData.enableTamperDetect, only on an actual change. When
        /// there is no OneConfigData, only the view state changes.
        /// </summary>
        public bool IsEnableSensorTamper
        {
            get => isEnableSensorTamper;
            set
            {
                if (isEnableSensorTamper != value)
                {
                    isEnableSensorTamper = value;
                    if (IReader?.OneConfigData != null)
                    {
                        IReader.OneConfigData.enableTamperDetect = value;
                    }
                    OnPropertyChanged(nameof(IsEnableSensorTamper));
                }              
            }
        }

        IList<PickerValue> sensorTypeValues;
        public IList<PickerValue> SensorTypeValues
        {
            get => sensorTypeValues;
            set
            {
                sensorTypeValues = value;
                OnPropertyChanged("SensorTypeValues");
            }
        }

        PickerValue sensorTypeSelected;
        /// <summary>
        /// Null or the same instance is ignored. The old type is read before IReader.SensorType is
        /// overwritten, so updateSensorType can compare the current name with the name generated
        /// for the old type. IReader must be set.
        /// </summary>
        public PickerValue SensorTypeSelected
        {
            get => sensorTypeSelected;
            set
            {
                if (value == null || value == sensorTypeSelected)
                {
                    return;
                }

                sensorTypeSelected = value;

                var oldSensorType = IReader.SensorType;
                IReader.SensorType = (SensorType)sensorTypeSelected.Value;
                updateSensorType(oldSensorType);

                OnPropertyChanged("SensorTypeSelected");
            }
        }

        string sensorName;
        /// <summary>
        /// Writes the value into IReader.Name and then reads it back, so the displayed name is
        /// whatever the Reader holds after its own setter.
        /// </summary>
        public string SensorName
        {
            get => sensorName;
            set
            {
                IReader.Name = value;
                sensorName = IReader.Name;
                OnPropertyChanged("SensorName");
            }
        }

        string sensorFriendlyName;
        public string SensorFriendlyName
        {
            get => sensorFriendlyName;
            set
            {
                sensorFriendlyName = value;
                IReader.FriendlyName = SensorFriendlyName;
                OnPropertyChanged("SensorFriendlyName");
            }
        }

        string serialNumber;
        public string SerialNumber
        {
            get => serialNumber;
            set
            {
                serialNumber = value;
                OnPropertyChanged("SerialNumber");
            }
        }

        string sensorDescription;
        public string SensorDescription
        {
            set
            {
                sensorDescription = value;
                IReader.Description = sensorDescription;
                OnPropertyChanged("SensorDescription");
            }
            get => sensorDescription;
        }

        string altitudePlaceHolder;
        public string AltitudePlaceHodlder
        {
            get => altitudePlaceHolder;
            set
            {
                altitudePlaceHolder = value;
                OnPropertyChanged("AltitudePlaceHodlder");
            }
        }

        double altitude;
        /// <summary>
        /// Values outside 0 to maxValueSupport are not stored, yet the change is still raised so a
        /// bound entry reads back the previous value. With English units the limit is 10000 × 3.281
        /// = 32810, so 40000 is rejected and the old altitude is shown again.
        /// </summary>
        public double Altitude
        {
            get => altitude;
            set
            {
                if (value == altitude)
                    return;

                if (value >= 0 && value <= maxValueSupport)
                {
                    altitude = value;

                    IReader.LocationAltitude = altitude;
                }

                OnPropertyChanged(nameof(Altitude));
            }
        }

        bool isVisibleUniversal;
        public bool IsVisibleUniversal
        {
            get => isVisibleUniversal;
            set
            {
                isVisibleUniversal = value;
                OnPropertyChanged("IsVisibleUniversal");
            }
        }

        bool isEnableToggleUniveral;
        public bool IsEnableToggleUniversal
        {
            get => isEnableToggleUniveral;
            set
            {
                isEnableToggleUniveral = value;
                OnPropertyChanged(nameof(IsEnableToggleUniversal));
            }
        }

        bool isEnableUniversal;
        /// <summary>
        /// The flag is always kept locally, but it is copied into
        /// OneConfigData.enableUniversalIdentity only when that config exists and the reader
        /// supports universal identity.
        /// </summary>
        public bool IsEnableUniversal
        {
            get => isEnableUniversal;          
            set
            {
                isEnableUniversal = value;
                if (IReader?.OneConfigData != null 
                    && IReader.IsSupportUniversal())
                {
                    IReader.OneConfigData.enableUniversalIdentity = value;
                }
                OnPropertyChanged(nameof(IsEnableUniversal));
            }
        }

        /// <summary>
        /// IReader is still unset here, so this initSectionData call returns at once; real loading
        /// happens when IReader is assigned.
        /// </summary>
        public SensorInformationSection()
        {
            initSectionData();
            InitializeComponent();
        }

        /// <summary>
        /// Runs before the base notification. A new IReader reloads all data, and a change in type
        /// visibility recomputes the universal and tamper toggles, which show only while the type
        /// is visible and the reader supports them.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(IReader))
            {
                initSectionData();
            }
            else if (propertyName == nameof(IsSensorTypeVisible))
            {
                IsVisibleUniversal = IsSensorTypeVisible && IReader != null && IReader.IsSupportUniversal();
                IsTamperVisible = IsSensorTypeVisible && IReader != null && IReader.IsSupportConfigTamper();
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Refreshes name and description from the Reader; both setters write the values back to
        /// IReader.
        /// </summary>
        public void bindingSensorName()
        {
            SensorName = IReader.Name;
            SensorDescription = IReader.Description;
        }

        void initSectionData()
        {
            if (IReader == null)
            {
                return;
            }

            // The starting type is DOOR. A new reader that is an IoT USB G4 sensor starts as
            // COMPUTER, and an existing reader uses its saved type, with NOT_SET mapped to DOOR.
            var currentType = (int)SensorType.DOOR;
            if (IReader.IsNewReader() && IReader.IsIotUsbSensorG4())
            {
                currentType = (int)SensorType.COMPUTER;
            }
            else
            {
                currentType = IReader.SensorType == SensorType.NOT_SET ? (int)SensorType.DOOR : (int)IReader.SensorType;
            }

            SensorTypeValues = new List<PickerValue>
            {
                new PickerValue((int) SensorType.COMPUTER, TranslationData.SENSOR_TYPE_COMPUTER),
                new PickerValue((int) SensorType.DOOR, TranslationData.SENSOR_TYPE_DOOR),
                new PickerValue((int) SensorType.DOOR_WITH_RELAY, TranslationData.SENSOR_TYPE_DOOR_WITH_RELAY),
                new PickerValue((int) SensorType.ELEVATOR, TranslationData.SENSOR_TYPE_ELEVATOR),
                new PickerValue((int) SensorType.GATE, TranslationData.SENSOR_TYPE_GATE),
                new PickerValue((int) SensorType.PRINTER, TranslationData.SENSOR_TYPE_PRINTER),
                new PickerValue((int) SensorType.WORKSTATION, TranslationData.SENSOR_TYPE_WORKSTATION),
                new PickerValue((int) SensorType.VIRTUAL_WALLETS, TranslationData.SENSOR_TYPE_VIRTUAL_WALLETS),
                new PickerValue((int) SensorType.MEETING_SPACE, TranslationData.SENSOR_TYPE_MEETING_SPACE),
                new PickerValue((int) SensorType.DOOR_STRIKE, TranslationData.SENSOR_TYPE_DOOR_STRIKE)
             };
            // Going through the setter writes the type into IReader.SensorType, so a NOT_SET
            // reader becomes DOOR here and may get a regenerated name. If the type is not in the
            // list, FirstOrDefault gives null and the setter ignores it.
            SensorTypeSelected = SensorTypeValues.FirstOrDefault(s => s.Value == currentType);

            IsTamperVisible = IsSensorTypeVisible && IReader.IsSupportConfigTamper();
            // Tamper detection shows as off when the reader has no OneConfigData.
            IsEnableSensorTamper = IReader.OneConfigData != null && IReader.OneConfigData.enableTamperDetect;

            bindingSensorName();

            SensorFriendlyName = IReader.FriendlyName;

            SerialNumber = IReader.Serial;
            IsSerialNumberVisible = !(string.Equals(IReader.Serial, "0000000000000000"));

            // An English UI shows feet (factor 3.281) and any other language shows metres, so the
            // placeholder reads "0 - 32810 ft" or "0 - 10000 m".
            bool isEnglish = TranslatorUtils.Translator.Language == "en";
            unit = isEnglish ? 
                "ft" : 
                "m";

            double factor = isEnglish ? 
                3.281 : 
                1;

            maxValueSupport = MAX_ALTITUDE_VALUE_IN_METER * factor;

            AltitudePlaceHodlder = $"0 - {maxValueSupport} {unit}";

            // Must come after the range calculation, because the Altitude setter checks against
            // maxValueSupport. A stored altitude above the limit is not shown, and the field keeps
            // its former value.
            Altitude = IReader.LocationAltitude;

            //Visible universal toggle
            IsVisibleUniversal = IsSensorTypeVisible && IReader.IsSupportUniversal();
            // The toggle is enabled whenever EnableAuthenWithUniversal holds a value, whether true
            // or false.
            IsEnableToggleUniversal = IReader.EnableAuthenWithUniversal.HasValue;

            if (IReader?.OneConfigData != null)
            {
                IsEnableUniversal = IReader.OneConfigData.enableUniversalIdentity;
            }
        }

        /// <summary>
        /// Regenerates the name and description for the new type only when the current name equals
        /// the name generated for oldSensorType; a name that differs from that generated text is
        /// left unchanged. For example, a name generated for DOOR becomes the COMPUTER form after
        /// switching. Both setters write the new texts to IReader.
        /// </summary>
        void updateSensorType(SensorType oldSensorType)
        {
            var chipType = IReader.GetChipType();
            var advertisedName = IReader.FullAdvertisedName;
            if (!string.Equals(IReader.Name, global::Platform.ReaderHelper.GenerateReaderName(advertisedName, chipType, true, oldSensorType)))
            {
                return;
            }

            SensorName = global::Platform.ReaderHelper.GenerateReaderName(advertisedName, chipType, true, IReader.SensorType);
            SensorDescription = global::Platform.ReaderHelper.GenerateReaderName(IReader.FullAdvertisedName, chipType, false, IReader.SensorType);
        }
    }
}
