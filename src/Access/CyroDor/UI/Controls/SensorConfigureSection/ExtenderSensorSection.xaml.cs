/*
 * Shows a picker of extender readers for the bound reader and, when one is chosen, copies the
 * matching building system's domain and leashing configs onto that reader. Assigning IReader
 * triggers initSection through OnPropertyChanged, which sets the section's visibility, loads
 * extender readers from the reader service and rebuilds the picker. Rebuilding a non-empty list
 * selects its first entry, and that entry's setter looks the reader up by ID and applies it. The
 * refresh command runs a timed scan, then reloads the list the same way.
 */
using com.cyrodor.Access.BL;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Access.Sdk;
using AccessUtilities;
using ErrorHandler = AccessUtilities.TaskRunner;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{/// <summary>
 /// An extender sensor section
 /// </summary>
    public partial class ExtenderSensorSection : ContentView
    {public static readonly BindableProperty IReaderProperty =
            BindableProperty.Create(nameof(IReader), typeof(Reader),
                typeof(ExtenderSensorSection), null, BindingMode.OneWay);

        /// <summary>
        /// This is the reader being configured, and assigning it reloads the whole section.
        /// ApplyExtenderSensor only changes properties of this same object, so applying a system
        /// does not reload the section.
        /// </summary>
        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);     set => SetValue(IReaderProperty, value);
        }private IList<Reader> iExtenderReaderList;
        private readonly Action<BuildingSystem> OnApplyExtenderSensor;

        private bool isShowSection;

        public bool IsShowSection
        {
            // Raises its own change notification. Because the name is not IReader, the override
            // does not call initSection again.
            get => isShowSection; set
            {
                isShowSection = value;
                OnPropertyChanged();
            }
        }
        private IList<PickerValue> extendReaderValues;                //picker data source

        public IList<PickerValue> ExtendReaderValues
        {
            get => extendReaderValues; set
            {
                extendReaderValues = value;
                OnPropertyChanged();
            }
        }

        private PickerValue extendReaderSelected;                     //selected value

        public PickerValue ExtendReaderSelected     //auto refresh base value
        {
            get => extendReaderSelected; set
            {
                extendReaderSelected = value;
                if (ExtendReaderValues == null || extendReaderSelected == null) return;
                // Runs only once a list has been built and a value is chosen. The first match by
                // ID is applied; an unmatched ID gives null, and ApplyExtenderSensor then returns
                // without changes.
                var reader = iExtenderReaderList.FirstOrDefault(rd => rd.ID == extendReaderSelected.Value);
                // ApplyExtenderSensor runs before OnPropertyChanged, so the reader's Domain and
                // LeashingConfigs are already updated when the selection change is announced.
                ApplyExtenderSensor(reader);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public ExtenderSensorSection()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Calls when a property is changed
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Only a change of IReader reloads the section. The base call still runs for every
            // property, so bindings are notified.
            if (propertyName is nameof(IReader))
            {
                initSection();
            }
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// When the view is initialised
        /// </summary>
        protected virtual async void initSection()
        {
            await ErrorHandler.RunAndHandleError(async () =>
            {
                // A null reader gives false and hides the section.
                IsShowSection = IReader?.IsExtender() ?? false;
                // A null result becomes an empty list, so RefreshExtenderPicker can still
                // enumerate it and ends with an empty picker.
                iExtenderReaderList = await ServiceLocator.get<IReaderService>().getExtenderReaders(IReader) ?? new List<Reader>();
                RefreshExtenderPicker();
            });
        }
        /// <summary>
        /// The base command to refresh current section
        /// </summary>
        public System.Windows.Input.ICommand refreshCommand => new Command(async () =>
        {
            // The scanner runs for five seconds before the reader list is queried, and it is
            // stopped only after the picker is rebuilt. Each step shows the scanning text while it
            // runs.
            await ScannerManager.GetInstance().GetScanner().StartScanner(false).RunWithLoadingText(TranslationData.SCANNING);
            await Task.Delay(5000).RunWithLoadingText(TranslationData.SCANNING);
            iExtenderReaderList = await ServiceLocator.get<IReaderService>().getExtenderReaders(IReader);
            RefreshExtenderPicker();
            await ScannerManager.GetInstance().GetScanner().StopScanner(false).RunWithLoadingText(TranslationData.SCANNING);
        });

        private void ApplyExtenderSensor(Reader extenderSensor)
        {
            if (extenderSensor == null) return;
            var systemId = ManagerLocator.GetOrganizationManager().GetBuildingSystemId(extenderSensor.CardSystemID);
            // long.MinValue is treated as no building system for the card system ID, and the
            // reader is then left unchanged.
            if (systemId == long.MinValue) return;
            var system = ManagerLocator.GetBuildingSystemManager().Get(systemId);
            if (system == null) return;
            // Domain and leashing configs are copied from the system onto the bound reader before
            // the callback is given the system.
            this.IReader.Domain = system.Domain;
            this.IReader.LeashingConfigs = system.GetAllLeashingConfigs();
            OnApplyExtenderSensor?.Invoke(system);
        }

        private void RefreshExtenderPicker()
        {
            // Each reader becomes a picker entry keyed by its ID, and the selection setter uses
            // that key to find the reader again.
            ExtendReaderValues = iExtenderReaderList.Select(rd => new PickerValue(rd.ID, rd.GetName(), false)).ToList();
            // Assigning the first entry goes through the ExtendReaderSelected setter, so that
            // reader is applied at once. An empty list leaves the previous selection in place.
            if (ExtendReaderValues.Count > 0) ExtendReaderSelected = ExtendReaderValues[0];
        }
    }
}
