/*
 * Shows and edits a reader's activation settings. When IReader is assigned, initActivationData
 * copies the reader's values into bindable view properties. Most of their setters write a changed
 * value straight back to the Reader or its OneConfigData, so the Reader is edited live. The
 * activation distance list starts empty, and the host must call SetActivationSource to fill it; it
 * may later call SetActivationValue or RefreshTxPower. Setters that use SetProperty ignore null
 * and unchanged values, so assigning a value equal to the current field writes nothing to the
 * reader. ProcessData runs last: it checks the chosen distance and commits it together with the
 * transmit power.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Popup;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public partial class ActivationSection : ContentView
    {
        /// <summary>
        /// Readers whose Version.Build is below this reject activation value 10 with the
        /// touch-option error. When Version is null, the lifted comparison is false and the value
        /// is accepted.
        /// </summary>
        const int BUILD_SUPPORT_TOUCH = 130;
        /// <summary>
        /// Labels for tap in/out picker values 0, 1 and 2, in that order. The selected value is
        /// cast to int and written to TapInOutDistance.
        /// </summary>
        const string READER_TAP_IN_OUT_NEAR = "0'4\" (10 cm)";
        const string READER_TAP_IN_OUT_MID = "0'8\" (20 cm)";
        const string READER_TAP_IN_OUT_FAR = "1'0\" (30 cm)";


        /// <summary>
        /// Assigning a reader reaches the OnPropertyChanged override under this property's name,
        /// which reloads every view property from the new reader.
        /// </summary>
        public static readonly BindableProperty IReaderProperty =
            BindableProperty.Create("IReader", typeof(Reader), typeof(ActivationSection), null, BindingMode.TwoWay, null);

        public Reader IReader
        {
            set => SetValue(IReaderProperty, value);
            get => (Reader)GetValue(IReaderProperty);
        }


        //For Activation
        private string pushToOpenTitle;
        private IList<PickerValue> activationLengthValues;
        private PickerValue activationLengthSelected;

        private string sensorTxPower;
        private bool isSelfEnrollment;
        private bool isPushToOpen;

        private bool isShowLeashing;
        private bool isLeashingEnable;

        private IList<PickerDoubleValue> antiPassbackValues;
        private PickerDoubleValue antiPassbackSelected;

        private bool isShowTapInOut;
        private IList<PickerValue> tapInOutDistanceValues;
        private PickerValue tapInOutDistanceSelected;

        private bool isShowExternalAntenna;
        private bool isShowBeaconWakeup;

        //leashingV3
        private bool isShowLeashingV3;
        private bool isEnableLeashingV3;

        private bool isShowLeashingV3ContinuedAuthentication;
        private bool isEnableLeashingV3ContinuedAuthentication;

        private bool isShowLeashingV3HelperRange;
        private IList<PickerValue> leashingV3HelperRangeValues;
        private PickerValue leashingV3HelperRangeSelected;

        #region Universal Identity

        private bool isShowUniversalIdentity;
        private bool isEnableUniversalIdentity;

        #endregion

	    private bool isUseExternalAntenna;
        private bool isUseBeaconWakeup;

        #region [VIEWS PROPERTIES]

        public string PushToOpenTitle
        {
            set
            {
                pushToOpenTitle = value;
                OnPropertyChanged();
            }
            get => pushToOpenTitle;
        }
        public IList<PickerValue> ActivationLengthValues
        {
            set
            {
                activationLengthValues = value;
                OnPropertyChanged();
            }
            get => activationLengthValues;
        }

        /// <summary>
        /// Null is stored without a notification and without touching the reader;
        /// initActivationData uses this to clear the selection. Any non-null value runs
        /// onActivationLengthChanged before the change is raised.
        /// </summary>
        public PickerValue ActivationLengthSelected
        {
            set
            {
                activationLengthSelected = value;

                if (activationLengthSelected != null)
                {
                    onActivationLengthChanged();
                    OnPropertyChanged();
                }
            }
            get => activationLengthSelected;
        }

        public string SensorTXPower
        {
            set
            {
                sensorTxPower = value;
                OnPropertyChanged();
            }
            get => sensorTxPower;
        }

        /// <summary>
        /// Writes through to BLESelfEnrollment and, when OneConfigData exists, to its
        /// selfEnrollment. Like every write-through setter here, it requires IReader to be set.
        /// </summary>
        public bool IsSelfEnrollment
        {
            set
            {
                if (SetProperty(ref isSelfEnrollment, value))
                {
                    IReader.BLESelfEnrollment = value;

                    if (IReader.OneConfigData != null)
                    {
                        IReader.OneConfigData.selfEnrollment = value;
                    }
                }
            }
            get => isSelfEnrollment;
        }

        public bool IsPushToOpen
        {
            set
            {
                if (SetProperty(ref isPushToOpen, value))
                {
                    IReader.BLEPushToOpen = value;
                }
            }
            get => isPushToOpen;
        }

        public bool IsShowLeashing
        {
            set
            {
                isShowLeashing = value;
                OnPropertyChanged();
            }
            get => isShowLeashing;
        }

        public bool IsLeashingEnable
        {
            set
            {
                if (SetProperty(ref isLeashingEnable, value))
                {
                    IReader.LeashingEnable = value;
                }
            }
            get => isLeashingEnable;
        }

        public IList<PickerDoubleValue> AntiPassbackValues
        {
            set
            {
                antiPassbackValues = value;
                OnPropertyChanged();
            }
            get => antiPassbackValues;
        }

        /// <summary>
        /// Skips null and the current selection. Otherwise it copies DoubleValue into the reader's
        /// AntiPassBack.
        /// </summary>
        public PickerDoubleValue AntiPassbackSelected
        {
            set
            {
                if ((value != null) && (value != antiPassbackSelected))
                {
                    antiPassbackSelected = value;
                    IReader.AntiPassBack = antiPassbackSelected.DoubleValue;
                    OnPropertyChanged();
                }
            }
            get => antiPassbackSelected;
        }

        public bool IsShowTapInOut
        {
            set
            {
                isShowTapInOut = value;
                OnPropertyChanged();
            }
            get => isShowTapInOut;
        }
        public IList<PickerValue> TapInOutDistanceValues
        {
            set
            {
                tapInOutDistanceValues = value;
                OnPropertyChanged();
            }
            get => tapInOutDistanceValues;
        }

        /// <summary>
        /// Null clears the selection silently, for example when the reader's TapInOutDistance
        /// matches none of 0, 1 or 2. Otherwise Value is cast to int and written to the reader.
        /// </summary>
        public PickerValue TapInOutDistanceSelected
        {
            set
            {
                tapInOutDistanceSelected = value;

                if (tapInOutDistanceSelected != null)
                {
                    IReader.TapInOutDistance = (int)tapInOutDistanceSelected.Value;
                    OnPropertyChanged();
                }
            }
            get => tapInOutDistanceSelected;
        }

        public bool IsShowExternalAntenna
        {
            set => SetProperty(ref isShowExternalAntenna, value);
            get => isShowExternalAntenna;
        }

        public bool IsShowBeaconWakeup
        {
            set => SetProperty(ref isShowBeaconWakeup, value);
            get => isShowBeaconWakeup;
        }

        public bool IsShowLeashingV3
        {
            set => SetProperty(ref isShowLeashingV3, value);
            get => isShowLeashingV3;
        }


        /// <summary>
        /// Writes only when the reader supports leashing V3, and then assumes OneConfigData is
        /// non-null. It also refreshes whether the continued-authentication and helper-range
        /// options are shown. Because false is the field's default, setting false on a fresh
        /// control writes nothing.
        /// </summary>
        public bool IsEnableLeashingV3
        {
            set
            {
                if (SetProperty(ref isEnableLeashingV3, value))
                {
                    if (IReader.IsSupportLeashingV3())
                    {
	                    IReader.OneConfigData.enableLeashingV3 = value;

                        IsShowLeashingV3ContinuedAuthentication = IReader.IsSupportLeashingV3ContinuedAuthentication();
                        IsShowLeashingV3HelperRange = IReader.IsSupportLeashingV3HelperRange();
                    }
                }
            }
            get => isEnableLeashingV3;
        }

        public bool IsShowLeashingV3ContinuedAuthentication
        {
            set => SetProperty(ref isShowLeashingV3ContinuedAuthentication, value);
            get => isShowLeashingV3ContinuedAuthentication;
        }

        /// <summary>
        /// OneConfigData is written only when the reader supports continued authentication.
        /// </summary>
        public bool IsEnableLeashingV3ContinuedAuthentication
        {
            set
            {
                if (SetProperty(ref isEnableLeashingV3ContinuedAuthentication, value))
                {
                    if (IReader.IsSupportLeashingV3ContinuedAuthentication())
                    {
	                    IReader.OneConfigData.leashingV3ContinuedAuthentication = value;
                    }
                }
            }
            get => isEnableLeashingV3ContinuedAuthentication;
        }

        public bool IsShowLeashingV3HelperRange
        {
            set => SetProperty(ref isShowLeashingV3HelperRange, value);
            get => isShowLeashingV3HelperRange;
        }

        public IList<PickerValue> LeashingV3HelperRangeValues
        {
            set => SetProperty(ref leashingV3HelperRangeValues, value);
            get => leashingV3HelperRangeValues;
        }

        /// <summary>
        /// SetProperty rejects null, so a chosen range cannot be cleared through this setter. A
        /// non-null value creates helperLeashingConfig on first use and stores Value as its uint
        /// maxActivationRange.
        /// </summary>
        public PickerValue LeashingV3HelperRangeSelected
        {
            set
            {
                if (SetProperty(ref leashingV3HelperRangeSelected, value))
                {
                    if (IReader.IsSupportLeashingV3HelperRange() && value != null)
                    {
			            if (IReader.OneConfigData.helperLeashingConfig == null)
				            IReader.OneConfigData.helperLeashingConfig = new HelperLeashingConfig();

			            IReader.OneConfigData.helperLeashingConfig.maxActivationRange = (uint)value.Value;
                    }
                }
            }
            get => leashingV3HelperRangeSelected;
        }

        #region <Universal Identity>

        public bool IsShowUniversalIdentity
        {
            set => SetProperty(ref isShowUniversalIdentity, value);
            get => isShowUniversalIdentity;
        }

        /// <summary>
        /// Held only as view state. Unlike the other enable setters, it writes nothing to the
        /// reader.
        /// </summary>
        public bool IsEnableUniversalIdentity
        {
            set => SetProperty(ref isEnableUniversalIdentity, value);
            get => isEnableUniversalIdentity;
        }

        #endregion

        public bool IsUseExternalAntenna
        {
            set
            {
                if (SetProperty(ref isUseExternalAntenna, value))
                {
                    IReader.UseExternalAntenna = value;
                    // As with self-enrollment, OneConfigData is optional here.
                    if (IReader.OneConfigData != null)
                    {
                        IReader.OneConfigData.enableExternalMainBleAntenna = value;
                    }
                }
            }
            get => isUseExternalAntenna;
        }

        public bool IsUseBeaconWakeup
        {
	        set
	        {
		        if (SetProperty(ref isUseBeaconWakeup, value))
		        {
			        IReader.UseBeaconWakeup = value;
		        }
	        }
	        get => isUseBeaconWakeup;
        }

        #endregion
        /// <summary>
        /// initActivationData runs before IReader can be set, so it returns at its null check. The
        /// real load happens when IReader is assigned.
        /// </summary>
        public ActivationSection()
        {
            initActivationData();
            InitializeComponent();
        }

        /// <summary>
        /// Makes the XAML bindings resolve against this control's own properties instead of an
        /// inherited context.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            BindingContext = this;
            base.OnBindingContextChanged();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName == IReaderProperty.PropertyName)
            {
                initActivationData();
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Returns true only after storing a different, non-null value and raising the change under
        /// the caller's name. For bool fields the null check never applies, so only equality stops
        /// a write.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value) || value == null)
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        private void initActivationData()
        {
            // With no reader, all view properties keep their current values.
            if(IReader == null)
	            return;

            if (IReader.IsIotUsbSensorG4())
            {
                PushToOpenTitle = TranslationData.SENSOR_PUSH_TO_AUTHENTICATE;
            }
            else
            {
                PushToOpenTitle = TranslationData.SENSOR_PUSH_TO_OPEN;
            }

            // The distance list is emptied here and stays empty until SetActivationSource is
            // called. The null selection goes through the setter without a notification.
            ActivationLengthValues = new List<PickerValue>();
            ActivationLengthSelected = null;

            // int.MinValue marks an unset power. Unset or new readers get -68, which ProcessData
            // later copies into OneConfigData.
            if (IReader.TxPower == int.MinValue || IReader.IsNewReader())
            {
                IReader.TxPower = -68;
            }

            SensorTXPower = IReader.TxPowerText;

            var selfEnrollment = IReader.BLESelfEnrollment;

            // OneConfigData's value wins over BLESelfEnrollment only when OneConfigData exists and
            // HasSelfEnrollValue reports a value.
            if ((IReader.OneConfigData != null) && IReader.HasSelfEnrollValue())
            {
                selfEnrollment = IReader.OneConfigData.selfEnrollment;
            }

            IsSelfEnrollment = selfEnrollment;

            // Push-to-open is shown off for new G4 IoT USB sensors even if BLEPushToOpen is true.
            // The setter writes that false back only if the field was true before.
            IsPushToOpen = IReader.BLEPushToOpen && !(IReader.IsNewReader() && IReader.IsIotUsbSensorG4());

            IsShowLeashing = IReader.IsDecal();
            IsLeashingEnable = IReader.LeashingEnable;

            // The builder's result must be an IList<PickerDoubleValue>; with as, any other type
            // gives null, and the next line dereferences it. The selection is matched by exact
            // double equality with AntiPassBack.
            AntiPassbackValues = UtilsHelper.BuildAntiPassbackValues(IReader.AntiPassBack, true) as IList<PickerDoubleValue>;
            AntiPassbackSelected = AntiPassbackValues.FirstOrDefault(at => at.DoubleValue == IReader.AntiPassBack);

            IsShowTapInOut = IReader.IsUsb();
            TapInOutDistanceValues = new List<PickerValue>()
            {
                new PickerValue(0, READER_TAP_IN_OUT_NEAR),
                new PickerValue(1, READER_TAP_IN_OUT_MID),
                new PickerValue(2, READER_TAP_IN_OUT_FAR),
            };
            // Requires an exact match on the stored distance, so a value outside 0 to 2 leaves
            // nothing selected.
            TapInOutDistanceSelected = TapInOutDistanceValues.FirstOrDefault(distance => distance.Value == IReader.TapInOutDistance);

            IsShowExternalAntenna = IReader.IsRelayOrInline();
            IsUseExternalAntenna = IReader.UseExternalAntenna;

            IsShowBeaconWakeup = IReader.IsSupportBeaconWakeup();
            IsUseBeaconWakeup = IReader.UseBeaconWakeup;

            //Check Leashing V3
            IsShowLeashingV3 = IReader.IsSupportLeashingV3();
            // New G4 IoT USB sensors default to leashing V3 enabled. The setter writes this only
            // when the reader supports V3.
            IsEnableLeashingV3 = IReader.IsLeashingV3() ||
                                 (IReader.IsNewReader() && IReader.IsIotUsbSensorG4());

            IsShowLeashingV3ContinuedAuthentication = IReader.IsSupportLeashingV3ContinuedAuthentication();
            IsEnableLeashingV3ContinuedAuthentication = IReader.IsEnableLeashingV3ContinuedAuthentication();

            IsShowLeashingV3HelperRange = IReader.IsSupportLeashingV3HelperRange();
            // Like SetActivationSource, this keeps any existing selection, so a range picked
            // earlier stays selected when the reader changes.
            SetLeashingV3HelperRSSISource(IReader.getLeashingV3HelperRange());
        }

        /// <summary>
        /// Declared async void, so callers cannot await the toast. Example: value 10 on a reader
        /// with Build 120 shows error 217 and leaves ActivationDistance unchanged while the picker
        /// still shows 10. With Build 130, or with no Version, 10 is written.
        /// </summary>
        protected virtual async void onActivationLengthChanged()
        {
            if (activationLengthSelected?.Value == 10 && IReader.Version?.Build < BUILD_SUPPORT_TOUCH)
            {
                await Toast.Error(217, TranslationData.ERROR, TranslationData.SENSOR_TOUCH_OPTION_ERROR);
            }
            else if (activationLengthSelected != null)
            {
                IReader.ActivationDistance = activationLengthSelected.Value;
            }
            else
            {
                IReader.ActivationDistance = -1;
            }
        }

        /// <summary>
        /// Builds the helper-range choices from the same activation list as SetActivationSource,
        /// passing long.MinValue as the system distance argument. When nothing is selected yet, it
        /// picks the entry equal to the reader's stored helper range.
        /// </summary>
        private void SetLeashingV3HelperRSSISource(long selectedValue)
        {
            var supportList = global::Platform.ReaderHelper.GetActivationList(Translator.Language == "en", long.MinValue);

            if (supportList != null)
            {
                LeashingV3HelperRangeValues = supportList.Select(al => new PickerValue(al.Value, al.Description)).ToList();

                if (LeashingV3HelperRangeSelected == null)
                {
                    LeashingV3HelperRangeSelected = LeashingV3HelperRangeValues.FirstOrDefault(al => al.Value == selectedValue);
                }
            }
        }

        /// <summary>
        /// Only updates the displayed text; IReader.TxPower is not changed.
        /// </summary>
        public void RefreshTxPower(string txPowerText)
        {
            SensorTXPower = txPowerText;
        }

        /// <summary>
        /// Rebuilds the distance choices on each call and keeps any existing selection. With no
        /// selection, new G4 IoT USB sensors get 10, and other readers get the entry matching
        /// ActivationDistance, or nothing if none matches.
        /// </summary>
        public void SetActivationSource(long systemDistance)
        {
            var supportList = global::Platform.ReaderHelper.GetActivationList(Translator.Language == "en", systemDistance);

            if (supportList != null)
            {
                ActivationLengthValues = supportList.Select(al => new PickerValue(al.Value, al.Description)).ToList();

                if (ActivationLengthSelected == null)
                {
                    if (IReader.IsNewReader() && IReader.IsIotUsbSensorG4())
                    {
                        ActivationLengthSelected = ActivationLengthValues.FirstOrDefault(al => al.Value == 10);
                    }
                    else
                    {
                        ActivationLengthSelected = ActivationLengthValues.FirstOrDefault(al => al.Value == IReader.ActivationDistance);
                    }
                }
            }
        }

        /// <summary>
        /// If no entry matches, or SetActivationSource has not yet filled the list, this stores
        /// null and leaves the reader's distance untouched.
        /// </summary>
        public void SetActivationValue(long distance)
        {
            ActivationLengthSelected = ActivationLengthValues.FirstOrDefault(p => p.Value == distance);
        }


        /// <summary>
        /// Runs when saving. Example: no selection or -1 shows error 207, 10 on a build below 130
        /// shows error 217, and any other value is written to ActivationDistance. The task
        /// completes normally in every branch, so callers cannot tell from it whether the data was
        /// committed.
        /// </summary>
        public async Task ProcessData()
        {
            if (ActivationLengthSelected == null || ActivationLengthSelected.Value == -1)
            {
                await Toast.Error(207, TranslationData.SENSOR_MAP_SAVE, TranslationData.SENSOR_ERROR_CARDSYSTEM_INVALID);
            }
            else if (ActivationLengthSelected.Value == 10 && IReader.Version?.Build < BUILD_SUPPORT_TOUCH)
            {
                await Toast.Error(217, TranslationData.ERROR, TranslationData.SENSOR_TOUCH_OPTION_ERROR);
            }
            else
            {
                IReader.ActivationDistance = ActivationLengthSelected.Value;

                // Transmit power is copied only when OneConfigData exists and the power is not the
                // int.MinValue unset marker.
                if ((IReader.OneConfigData != null) && (IReader.TxPower != int.MinValue))
                {
                    IReader.OneConfigData.txPower = IReader.TxPower;
                }
            }
        }
    }
}
