/*
 * Edits the PIR sensor inputs of a bound reader. Binding a reader takes a shallow snapshot of its
 * sensor input configuration, replaces that configuration with what the reader manager returns for
 * it, then reads back whether PIR is on and which sense type input lines one and three use.
 * Choosing a sense type asks the manager to rebuild the input list and swaps the new entries into
 * the reader's existing list. Turning PIR off removes the whole sensor input configuration from
 * the reader, and turning it on runs the same initialisation again. initPirConfig must replace the
 * configuration before the line selections read from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Force.DeepCloner;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Cyrodor.ZalleRix.CardSimLib.Proto.SensorInputConfig;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PirSection : ContentView
    {
        /// <summary>
        /// Binding a reader triggers the OnPropertyChanged override, which initialises the section.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(PirSection), null, BindingMode.OneWay);

        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        private const string TAG = "PirSection";
        /// <summary>
        /// Shallow clone of the sensor input configuration, captured each time a reader is bound.
        /// </summary>
        private SensorInputConfig oldSensorInoutConfig;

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

        private IList<PickerValue> senseTypeValues;
        public IList<PickerValue> SenseTypeValues
        {
            get => senseTypeValues;
            set
            {
                senseTypeValues = value;
                OnPropertyChanged();
            }
        }

        private PickerValue senseTypeLine1Selected;
        public PickerValue SenseTypeLine1Selected
        {
            get => senseTypeLine1Selected;
            set
            {
                // Null and repeated values are ignored; any other value rebuilds line one's input
                // before change notification is raised.
                if (value != null && value != senseTypeLine1Selected)
                {
                    senseTypeLine1Selected = value;
                    setSenseType1Data((SensorInputSenseType)value.Value);
                    OnPropertyChanged();
                }
            }
        }

        private PickerValue senseTypeLine3Selected;
        public PickerValue SenseTypeLine3Selected
        {
            get => senseTypeLine3Selected;
            set
            {
                if (value != null && value != senseTypeLine3Selected)
                {
                    senseTypeLine3Selected = value;
                    setSenseType3Data((SensorInputSenseType)value.Value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The getter builds a new Command on every read; it hands the toggle's parameter to
        /// onPirToggled.
        /// </summary>
        public ICommand OnPirToggledCommand => new Command(onPirToggled);
        /// <summary>
        /// Starts true; initPirConfig overwrites it from the configuration unless the change came
        /// from the user's toggle.
        /// </summary>
        private bool isEnablePir = true;
        public bool IsEnablePir
        {
            get => isEnablePir;
            set
            {
                isEnablePir = value;
                OnPropertyChanged();
            }
        }

        private string inputLineListString;
        public string InputLineListString
        {
            get => inputLineListString;
            set
            {
                inputLineListString = value;
                OnPropertyChanged();
            }
        }

        public PirSection()
        {
            InitializeComponent();
            // Entries are matched to sense types by their numeric value: 0 none, 1 low to high, 2
            // high to low.
            SenseTypeValues = new List<PickerValue>
            {
                new PickerValue(0, TranslationData.NONE, true),
                new PickerValue(1, TranslationData.LOW_TO_HIGH),
                new PickerValue(2, TranslationData.HIGH_TO_LOW)
            };
        }

        /// <summary>
        /// Asks the reader manager for a new input list carrying the given line's sense type.
        /// </summary>
        private void doSetSenseTypeData(SensorInputLine sensorInputLine, SensorInputSenseType sensorInputSenseType)
        {
            var newList = global::Platform.ManagerRegistry.Readers.buildSensorInputConfig(IReader.OneConfigData.sensorInputConfig.Inputs, sensorInputLine, sensorInputSenseType);
            Log.Debug(TAG, $"doSetSenseTypeData - input count: {newList?.Count}");
            // Clear followed by AddRange keeps the same Inputs collection instance and replaces
            // only its contents.
            IReader.OneConfigData.sensorInputConfig.Inputs.Clear();
            IReader.OneConfigData.sensorInputConfig.Inputs.AddRange(newList);
        }

        private PickerValue doGetSenseTypeDataAsPickerValue(SensorInputLine sensorInputLine)
        {

            // Starts at sense type 0, so an empty list or a line with no entry maps to the none
            // entry.
            SensorInputSenseType sensorInputSenseType = 0;
            var currentInputList = IReader.OneConfigData.sensorInputConfig.Inputs;
            if (currentInputList.Count > 0)
            {
                // A negative index means the line has no entry in the list.
                int index = global::Platform.ManagerRegistry.Readers.getInputIndex(currentInputList, sensorInputLine);
                if (index >= 0)
                {
                    sensorInputSenseType = currentInputList[index].senseType;
                }
            }
            // Compared as ints; a stored senseType of 2 selects the high-to-low entry.
            return SenseTypeValues.FirstOrDefault(s => (int)s.Value == (int)sensorInputSenseType);
        }

        private void setSenseType1Data(SensorInputSenseType sensorInputSenseType)
        {
            doSetSenseTypeData(SensorInputLine.LineOne, sensorInputSenseType);
        }

        private void setSenseType3Data(SensorInputSenseType sensorInputSenseType)
        {
            doSetSenseTypeData(SensorInputLine.LineThree, sensorInputSenseType);
        }

        private void initPirConfig(bool isUserEnable = false)
        {
            try
            {
                // The reader's configuration is replaced by the manager's result, and every later
                // read in this method uses that object.
                var clone = global::Platform.ManagerRegistry.Readers.checkAndGetSensorInputConfigDefaultVal(IReader.OneConfigData.sensorInputConfig);
                IReader.OneConfigData.sensorInputConfig = clone;
                global::Platform.ManagerRegistry.Readers.logDebugOneCommandData(IReader.OneConfigData, new List<string>() { "sensorInputConfig" }, "PirSection - initPirConfig");
                // On a user toggle IsEnablePir keeps its current value; otherwise PIR counts as
                // enabled only when some input has type Motion.
                if (!isUserEnable)
                {
                    Input motionInput = IReader.OneConfigData.sensorInputConfig.Inputs.FirstOrDefault((input) => input.Type == SensorInputType.Motion);
                    IsEnablePir = (motionInput != null);
                }

                // Assigning an entry other than the current selection also rebuilds that line
                // through doSetSenseTypeData; the same entry is ignored by the setters.
                if (IsEnablePir)
                {
                    SenseTypeLine1Selected = doGetSenseTypeDataAsPickerValue(SensorInputLine.LineOne);
                    SenseTypeLine3Selected = doGetSenseTypeDataAsPickerValue(SensorInputLine.LineThree);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the section can be left partly
                // initialised.
                Log.Exception(TAG, "initPirConfig exception", e);
            }

        }

        private void onPirToggled(object val)
        {
            // The command parameter must be a bool, or the cast throws.
            bool isEnable = (bool)val;
            if (isEnable)
            {
                initPirConfig(true);
            }
            else
            {
                // Turning PIR on again calls initPirConfig with this now-null configuration.
                IReader.OneConfigData.sensorInputConfig = null;
            }

        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == nameof(IReader) && IReader != null)
            {
                // The section is initialised only while a reader is bound.
                oldSensorInoutConfig = IReader.OneConfigData?.sensorInputConfig?.ShallowClone();
                initSectionData();
            }
            base.OnPropertyChanged(propertyName);
        }

        private void initSectionData()
        {
            initPirConfig();
            // Visibility depends only on the reader supporting PIR, not on whether PIR is
            // currently enabled.
            IsShowSection = CanShowSection();
        }

        private bool CanShowSection()
        {
            return IReader.isSupportPir();
        }
    }
}
