/*
 * Lets the user pick the building (identity) system a reader belongs to and copies the chosen
 * system's domain and leashing configuration onto the bound reader. The owner supplies the list
 * through RefreshBuildingSystem, which fills the picker and selects an entry. The selection setter
 * then updates the reader, shows or hides the customer device number option, and raises
 * OnIdentitySystemChanged. The picker stays enabled only for a reader that IsNewReader reports as
 * new.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.Access.Models.ModelsExtension;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public partial class IdentitySystemSection : ContentView
    {
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create("IReader", typeof(Models.Reader), typeof(IdentitySystemSection), null, BindingMode.TwoWay);
        public static readonly BindableProperty ViewPagingProperty = BindableProperty.Create("ViewPaging", typeof(GenericObjectViewerPaging), typeof(SensorProfileSection), null, BindingMode.OneWay);

        public Action<Models.BuildingSystem> OnIdentitySystemChanged { get; set; }

        /// <summary>
        /// Starts empty, so selection lookups before RefreshBuildingSystem find nothing.
        /// RefreshBuildingSystem replaces it wholesale.
        /// </summary>
        private IList<Models.BuildingSystem> buildingSystems = new List<Models.BuildingSystem>();
        public Models.Reader IReader
        {
            get => (Models.Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        private bool isEnableCustomerDeviceNumber = true;
        public bool IsEnableCustomerDeviceNumber
        {
            get => isEnableCustomerDeviceNumber;
            set
            {
                isEnableCustomerDeviceNumber = value;
                // Skips the reader write while no reader is bound, keeping only the local flag.
                if (IReader != null) IReader.AllowSendDeviceNumber = value;
                OnPropertyChanged();
            }
        }

        private bool isVisibleCustomerDeviceNumber = true;
        public bool IsVisibleCustomerDeviceNumber
        {
            get => isVisibleCustomerDeviceNumber;
            set
            {
                isVisibleCustomerDeviceNumber = value;
                // Hiding the option also switches it off, which clears the reader's
                // AllowSendDeviceNumber. Showing it again does not turn it back on.
                if (!value) IsEnableCustomerDeviceNumber = false;
                OnPropertyChanged();
            }
        }

        private bool isVisibleIdentitySystem = true;

        public bool IsVisibleIdentitySystem
        {
            get => isVisibleIdentitySystem;
            set
            {
                isVisibleIdentitySystem = value;
                OnPropertyChanged();
            }
        }

        private bool isVisibleBuildingSystemPicker = true;
        public bool IsVisibleBuildingSystemPicker
        {
            get => isVisibleBuildingSystemPicker;
            set
            {
                isVisibleBuildingSystemPicker = value;
                OnPropertyChanged();
            }
        }

        private bool isEnableBuildingSystemPicker = true;
        public bool IsEnableBuildingSystemPicker
        {
            get => isEnableBuildingSystemPicker;
            set
            {
                isEnableBuildingSystemPicker = value;
                OnPropertyChanged();
            }
        }

        private IList<PickerValue> buildingSystemValues;
        public IList<PickerValue> BuildingSystemValues
        {
            get => buildingSystemValues;
            set
            {
                buildingSystemValues = value;
                OnPropertyChanged();
            }
        }

        public GenericObjectViewerPaging ViewPaging
        {
            get => (GenericObjectViewerPaging)GetValue(ViewPagingProperty);
            set => SetValue(ViewPagingProperty, value);
        }

        private PickerValue buildingSystemSelected;
        public PickerValue BuildingSystemSelected
        {
            get => buildingSystemSelected;
            set
            {
                // The field is stored even when null or when no reader is bound, but in those
                // cases no notification is raised and the reader is not touched.
                buildingSystemSelected = value;
                if (buildingSystemSelected == null) return;
                if (IReader == null) return;
                // Matches the picker's Value against building system IDs. An ID with no match
                // still raises the property change but leaves the reader and the callback
                // untouched.
                var bs = buildingSystems.FirstOrDefault(s => s.ID == buildingSystemSelected.Value);
                if (bs != null)
                {
                    IReader.Domain = bs.Domain;
                    IReader.LeashingConfigs = bs.GetAllLeashingConfigs();
                    IsVisibleCustomerDeviceNumber = bs.AllowCustomerDeviceNumberAllocation;
                    OnIdentitySystemChanged?.Invoke(bs);
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Exposes the XAML-named picker so the owning page can work with it directly.
        /// </summary>
        public PickerWithLabel getIdentitySystemNamePicker()
        {
            return identitySystemPicker;
        }

        public IdentitySystemSection()
        {
            InitializeComponent();
        }

        private void initIdentitySystemData()
        {
            // Resets to an empty picker with no selection, then reapplies the enable rule, which
            // reads IReader.
            BuildingSystemValues = new List<PickerValue>();
            BuildingSystemSelected = null;
            blockBSP();
        }
        public Models.BuildingSystem RefreshBuildingSystem(IList<Models.BuildingSystem> _buildingSystems, Models.BuildingSystem curBuildingSystem, GenericObjectViewerPaging viewerPaging)
        {
            // A null list changes nothing and returns null.
            if (_buildingSystems == null) return null;
            ViewPaging = viewerPaging;
            buildingSystems = _buildingSystems;
            // Each picker entry pairs a building system ID with its domain, shown as text.
            BuildingSystemValues = buildingSystems.Select(bs => new PickerValue(bs.ID, bs.Domain)).ToList();

            if (curBuildingSystem == null)
            {
                // With no current system the first entry is chosen, so the list must not be empty
                // here. For systems with IDs 5 and 9, this selects 5, updates the reader from it
                // and returns it.
                BuildingSystemSelected = BuildingSystemValues[0];
                curBuildingSystem = buildingSystems[0];
            }
            else
            {
                // If the current system's ID is absent, the selection becomes null, the reader
                // keeps its values, and the caller's object is still returned.
                BuildingSystemSelected = BuildingSystemValues.FirstOrDefault(bs => bs.Value == curBuildingSystem.ID);
            }
            if (curBuildingSystem != null) blockBSP();
            return curBuildingSystem;
        }

        private void blockBSP()
        {
            // Only a new reader may change its building system; for other readers the picker is
            // disabled.
            IsEnableBuildingSystemPicker = IReader.IsNewReader();
        }
    }
}
