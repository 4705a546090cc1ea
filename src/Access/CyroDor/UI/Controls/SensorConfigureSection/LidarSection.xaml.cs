/*
 * Lets the user edit a reader's lidar (presence sensor) settings: whether it is enabled, which
 * detect actions it reports, background calibration, sensitivity and grid mode. Assigning IReader
 * drives everything. It snapshots the current sensor config, then initLidarConfig fills this
 * view's bindable properties from the reader's presentSensorConfig. Property setters, toggle
 * commands and the two modal pickers then write the user's choices straight back into that same
 * config object. Motions is the shared list between this view and the motion picker page, bound
 * two-way to the page's SelectedEnum, and it is read back when the page's Done command runs.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.CyroDor.ViewModels.EnumPage;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using Force.DeepCloner;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public partial class LidarSection : ContentView
    {
        private const string TAG = nameof(LidarSection);
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(AdvancedSection), default(Reader), BindingMode.TwoWay);
        private const bool BACKGROUND_CALIBRATE_DEFAULT = false;

        /// <summary>
        /// Gives the display text for each action type. It is also the source of the order used
        /// when the selected actions are joined for display.
        /// </summary>
        private IDictionary<Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType, string> motionModesTranslation = new Dictionary<Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType, string> {
            { Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType.DetectTypePRESENT, TranslationData.PRESENT },
            { Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType.DetectTypeENTER, TranslationData.ENTER },
            { Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType.DetectTypeEXIT, TranslationData.EXIT },
            { Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType.DetectTypeCONTINUOUSPRESENT, TranslationData.CONTINUOUS_PRESENT },
            { Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType.DetectTypeLEFTTORIGHT, TranslationData.LEFT_TO_RIGHT },
            { Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType.DetectTypeRIGHTTOLEFT, TranslationData.RIGHT_TO_LEFT },
        };

        public Reader IReader
        {
            get
            {
                return (Reader)GetValue(IReaderProperty);
            }
            set
            {
                SetValue(IReaderProperty, value);
            }
        }

        /// <summary>
        /// Shallow copy of the config taken when IReader was assigned, so nested objects are not
        /// copied. Turning the lidar off restores this copy instead of keeping the user's edits.
        /// </summary>
        private Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig? oldPresentSensorConfig;

        private bool isShowSection;
        public bool IsShowSection
        {
            get { return isShowSection; }
            set
            {
                isShowSection = value;
                OnPropertyChanged(nameof(IsShowSection));
            }
        }

        private IList<PickerValue> sensitiveValues;
        public IList<PickerValue> SensitiveValues
        {
            get { return sensitiveValues; }
            set
            {
                sensitiveValues = value;
                OnPropertyChanged(nameof(SensitiveValues));
            }
        }

        private PickerValue sensitiveSelected;
        /// <summary>
        /// Ignores null and re-selecting the same item. So when no picker entry matches, both the
        /// picker and the stored sensitivity keep their previous values. The picker's numeric value
        /// is cast to the sensor sensitivity enum.
        /// </summary>
        public PickerValue SensitiveSelected
        {
            get { return sensitiveSelected; }
            set
            {
                if (value != null && value != sensitiveSelected)
                {
                    sensitiveSelected = value;
                    IReader.OneConfigData.presentSensorConfig.sensorSensitive = (Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.SensorSensitive)(int)value.Value;
                    OnPropertyChanged(nameof(SensitiveSelected));
                }
            }
        }

        public ICommand OnLidarToggledCommand => new Command(onLidarToggled);

        private bool isEnableLidar = true;
        /// <summary>
        /// Writes Enabled into the reader config only when one exists. Before a reader is assigned,
        /// just the local flag changes.
        /// </summary>
        public bool IsEnableLidar
        {
            get { return isEnableLidar; }
            set
            {
                isEnableLidar = value;
                if (IReader?.OneConfigData?.presentSensorConfig != null)
                {
                    IReader.OneConfigData.presentSensorConfig.Enabled = value;
                }
                OnPropertyChanged(nameof(IsEnableLidar));
            }
        }

        private bool showMotionWithLed;
        public bool ShowMotionWithLed
        {
            get { return showMotionWithLed; }
            set
            {
                showMotionWithLed = value;
                OnPropertyChanged(nameof(ShowMotionWithLed));
            }
        }

        private bool backgroundCalibrate;
        public bool BackgroundCalibrate
        {
            get { return backgroundCalibrate; }
            set
            {
                backgroundCalibrate = value;
                if (IReader?.OneConfigData?.presentSensorConfig?.backgroundConfig != null)
                {
                    IReader.OneConfigData.presentSensorConfig.backgroundConfig.Enabled = value;
                }
                OnPropertyChanged(nameof(BackgroundCalibrate));
            }
        }

        private string mode;
        public string Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                OnPropertyChanged(nameof(Mode));
            }
        }

        public static readonly BindableProperty MotionsProperty = BindableProperty.Create(nameof(Motions), typeof(List<object>), typeof(LidarSection), new List<object>(), BindingMode.TwoWay);
        /// <summary>
        /// Holds the selected actions as boxed enum values, because the picker page binds to a list
        /// of objects.
        /// </summary>
        public List<object> Motions
        {
            get { return (List<object>)GetValue(MotionsProperty); }
            set { SetValue(MotionsProperty, value); }
        }

        private string motionListString;
        public string MotionListString
        {
            get { return motionListString; }
            set
            {
                motionListString = value;
                OnPropertyChanged(nameof(MotionListString));
            }
        }

        public ICommand OnShowMotionWithLedCommand => new Command(showMotionWithLedToggled);

        public ICommand BackgroundCalibrateCommand => new Command(backgroundCalibrateToggled);

        private EnumPage motionListPage;

        /// <summary>
        /// The picker page is built once and reused on every motion click. It lists every detect
        /// action type except unknown.
        /// </summary>
        public LidarSection()
        {
            InitializeComponent();

            SensitiveValues = new List<PickerValue>() {
                new PickerValue(1, TranslationData.NORMAL, true),
                new PickerValue(2, TranslationData.HIGH, false),
            };

            motionListPage = new EnumPage
            {
                ItemsSource = GetDetectActionTypeList().Select(s => new EnumViewModel
                {
                    EnumValue = s,
                    EnumName = getModeName(s)
                }).ToList(),
                DoneCommand = new Command(async obj =>
                {
                    // The modal is popped first. By then the two-way binding has already copied
                    // the page's selection into Motions, which is read next.
                    await Navigation.PopModalAsync();
                    if (Motions is not null)
                    {
                        var motionListSelected = Motions.Select(m => (Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType)m).ToList();
                        setMotionData(motionListSelected);
                        bindingMotion(motionListSelected);
                    }
                })
            };
            // Binding SelectedEnum to Motions is what carries the user's choice back into this
            // view.
            motionListPage.SetBinding(EnumPage.SelectedEnumProperty, new Binding(nameof(Motions), BindingMode.TwoWay, source: this));
        }

        /// <summary>
        /// Builds the display string by walking the translation table and keeping the entries that
        /// are selected. The result follows the table's order, not the selection order. For
        /// example, selecting [EXIT, PRESENT] gives the PRESENT text, a comma, then the EXIT text.
        /// Types missing from the table are left out, and a null or empty list gives an empty
        /// string.
        /// </summary>
        private void bindingMotion(IList<Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType> motionSelected)
        {
            if (motionSelected is not null && motionSelected.Count() > 0)
            {
                var s = motionModesTranslation.Where(m => motionSelected.Contains(m.Key)).Select(mStr => mStr.Value);
                MotionListString = string.Join(",", s.ToArray());
            }
            else
            {
                MotionListString = string.Empty;
            }
        }

        /// <summary>
        /// Replaces the reader's action list in place rather than assigning a new list. Clear runs
        /// before AddRange so that no earlier selection remains.
        /// </summary>
        private void setMotionData(IList<Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType> motionSelected)
        {
            IReader.OneConfigData.presentSensorConfig.detectActionConfig.actionTypes.Clear();
            IReader.OneConfigData.presentSensorConfig.detectActionConfig.actionTypes.AddRange(motionSelected);
        }

        /// <summary>
        /// First passes the reader's config through the registry's default-value check and stores
        /// the result, then logs it. The remaining fields are only loaded when the sensor is
        /// enabled, so a disabled sensor leaves the earlier values shown. Any exception is logged
        /// and swallowed, which can leave the view only partly filled in.
        /// </summary>
        private void initLidarConfig()
        {
            try
            {
                var presentSensorConfig = global::Platform.ManagerRegistry.Readers.checkAndGetPresentConfigDefaultVal(IReader.OneConfigData.presentSensorConfig);
                IReader.OneConfigData.presentSensorConfig = presentSensorConfig;
                global::Platform.ManagerRegistry.Readers.logDebugOneCommandData(IReader.OneConfigData, new List<string> { nameof(Cyrodor.ZalleRix.CardSimLib.Proto.Configuration.presentSensorConfig) }, $"{nameof(LidarSection)} - {nameof(initLidarConfig)}");
                IsEnableLidar = IReader.OneConfigData.presentSensorConfig.Enabled;

                if (IsEnableLidar)
                {
                    var motions = IReader.OneConfigData.presentSensorConfig.detectActionConfig.actionTypes;
                    bindingMotion(motions);
                    Motions = new List<object>(motions.Cast<object>());

                    BackgroundCalibrate = IReader.OneConfigData.presentSensorConfig.backgroundConfig.Enabled;

                    var sensitive = IReader.OneConfigData.presentSensorConfig.sensorSensitive;
                    // If the stored sensitivity is neither 1 nor 2, FirstOrDefault returns null
                    // and the setter ignores it.
                    SensitiveSelected = SensitiveValues.FirstOrDefault(s => s.Value == (long)sensitive);

                    // The grid array may be absent; bindingMode treats null the same as empty.
                    var grid = IReader.OneConfigData.presentSensorConfig?.gridConfig?.Grids;
                    bindingMode(grid);
                }
            }
            catch (Exception ex)
            {
                Log.Exception(TAG, $"initLidarConfig exception", ex);
            }
        }

        /// <summary>
        /// A non-empty grid is shown as its size. An empty or missing grid shows the default text
        /// and also sets gridConfig to null. That also undoes the empty gridConfig that
        /// lidarMode_Clicked creates when the user picks no mode.
        /// </summary>
        private void bindingMode(int[] grid)
        {
            if (grid is not null && grid.Length > 0)
            {
                Mode = getModeStr(grid.Length);
                Log.Debug(TAG, $"bindingMode - Length: {grid.Length}");
            }
            else
            {
                Mode = TranslationData.DEFAULT;
                IReader.OneConfigData.presentSensorConfig.gridConfig = null;
            }
        }

        /// <summary>
        /// Turning the toggle on reloads the config from the reader. Turning it off goes back to
        /// the snapshot taken when IReader was assigned, with Enabled forced to false. If the
        /// reader had no sensor config then, it is removed entirely.
        /// </summary>
        private void onLidarToggled(object val)
        {
            if ((bool)val)
            {
                initLidarConfig();
            }
            else
            {
                if (oldPresentSensorConfig == null)
                {
                    IReader.OneConfigData.presentSensorConfig = null;
                }
                else
                {
                    IReader.OneConfigData.presentSensorConfig = oldPresentSensorConfig;
                    IReader.OneConfigData.presentSensorConfig.Enabled = false;
                }
            }
        }

        private void showMotionWithLedToggled(object val)
        {
            var enable = (bool)val;
        }

        /// <summary>
        /// Replaces the whole background config with a new object that only has Enabled set. Other
        /// settings from the previous object are not carried over.
        /// </summary>
        private void backgroundCalibrateToggled(object val)
        {
            var enable = (bool)val;
            if (IReader?.OneConfigData?.presentSensorConfig != null)
            {
                IReader.OneConfigData.presentSensorConfig.backgroundConfig = new Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.BackgroundConfig
                {
                    Enabled = enable
                };
            }
        }

        /// <summary>
        /// IReader is a bindable property, so assigning it arrives here under its own name. The
        /// snapshot is taken before initLidarConfig replaces presentSensorConfig with the checked
        /// copy.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(IReader))
            {
                oldPresentSensorConfig = IReader?.OneConfigData?.presentSensorConfig?.ShallowClone();
                if (IReader != null)
                {
                    initSectionData();
                }
            }

            base.OnPropertyChanged(propertyName);
        }

        private void initSectionData()
        {
            initLidarConfig();
            IsShowSection = CanShowSection();
        }

        private bool CanShowSection()
        {
            return IReader.isSupportLidar();
        }

        /// <summary>
        /// Maps the number of grid cells to a label through its square root. 16 cells gives "4x4",
        /// 64 gives "8x8", and any other count, such as 36, gives the default text.
        /// </summary>
        private string getModeStr(int length)
        {
            var sqrt = Math.Sqrt(Convert.ToDouble(length));
            if (sqrt == 4 || sqrt == 8)
            {
                return $"{sqrt}x{sqrt}";
            }
            else
            {
                return TranslationData.DEFAULT;
            }
        }

        public static IList<Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType> GetDetectActionTypeList()
        {
            return Enum.GetValues(typeof(Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType)).Cast<Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType>().Where(t => t != Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType.DetectTypeUNKNOWN).ToList();
        }

        /// <summary>
        /// Types that are not in the translation table fall back to their enum name, with
        /// underscores turned into spaces.
        /// </summary>
        private string getModeName(Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType type)
        {
            if (motionModesTranslation.ContainsKey(type))
            {
                return motionModesTranslation[type];
            }
            return Enum.GetName(typeof(Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.DetectActionType), type).Replace("_", " ");
        }

        /// <summary>
        /// Motions is refreshed from the reader's current actions before the page opens, so the
        /// page starts with the saved selection rather than a stale one.
        /// </summary>
        public Func<object, Task> lidarMotion_Clicked => async obj =>
        {
            var motions = IReader.OneConfigData.presentSensorConfig.detectActionConfig.actionTypes;
            Motions = new List<object>(motions.Cast<object>());
            await Navigation.PushModalAsync(motionListPage);
        };

        /// <summary>
        /// Makes sure gridConfig exists before the selector receives the reader. The callback then
        /// updates the mode label from the grid array that was picked.
        /// </summary>
        public Func<object, Task> lidarMode_Clicked => async obj =>
        {
            if (IReader.OneConfigData.presentSensorConfig.gridConfig == null)
            {
                IReader.OneConfigData.presentSensorConfig.gridConfig = new Cyrodor.ZalleRix.CardSimLib.Proto.PresentSensorConfig.SensorGridConfig();
            }

            await LidarModes.LidarModeSelector.ShowAsync(IReader, (int[] modes) =>
            {
                bindingMode(modes);
            });
        };
    }
}
