/*
 * Binds a settings page's controls to properties that read and write the access-control
 * configuration and passcode state, both reached through ServiceLocator each time they are used.
 * OnAppearing builds the picker lists, reads the Bluetooth adapter state into updateBleUI, binds
 * wallet settings and runs CheckLocationCommand. OnDisappearing stops Bluetooth-driven refreshes
 * and uploads the device settings. Most picker setters persist a non-null choice at once, and the
 * overridden OnPropertyChanged adds follow-up work for a few property names, such as applying a
 * leashing power. Bluetooth state changes reach the page through BluetoothPowerHandle and refresh
 * it only while it is showing; the debug commands generate test sensors, share logs and raise
 * exceptions for crash reporting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using Access.Sdk;
using AccessControl;

using com.cyrodor.Access.BL.Managers.Helper;

using com.cyrodor.Access.Models;

using com.cyrodor.Access.Models.Exceptions;

using com.cyrodor.Access.UI.Pages;

using com.cyrodor.Access.UI.Utils;

using com.cyrodor.Access.Utils;

using com.cyrodor.Access.ViewModels;
using com.cyrodor.wallet.authV2;
using com.cyrodor.wallet.authV2.Services.Contracts;

using Cyteno.Core.Services;

using Xamarin.Forms;
using ErrorHandler = AccessUtilities.TaskRunner;
using ErrorReporter = Platform.CrashReporter;
using LocationHelper = Platform.ApplicationService;
using LoadingHelper = AccessUtilities.LoadingExtensions;
using WalletSettingsHelper = AccessUtilities.WalletSettingHelper;
using SettingsSyncManager = AccessControl.AccessManager2;
using AppState = com.cyrodor.Access.AppLifecycle;

namespace com.cyrodor.Access.CyroDor.UI.Pages {
	public partial class SettingPage : Base.BaseContentPage {

        /// <summary>
        /// While false, SensitiveValue only refreshes its label, and TapInValue and TapOutValue
        /// drop the new value entirely. Initial values can therefore be pushed into the bindings
        /// without being written back to the configuration.
        /// </summary>
        private bool iFinishedInit;
        private bool isPasscodeEnable;

        /// <summary>
        /// True unless the passcode service reports PasscodeType.NONE. It is recomputed in
        /// creatSecurityPickerValue and in updatePasscodeEnable.
        /// </summary>
        public bool IsPasscodeEnable {
            get => isPasscodeEnable;
            set {
                isPasscodeEnable = value;
                OnPropertyChanged(nameof(IsPasscodeEnable));
            }
        }

        private bool _isLeashingPowerEditAble;

		public bool IsLeashingPowerEditAble
		{ 
			get => _isLeashingPowerEditAble;
			set
			{
				_isLeashingPowerEditAble = value;
				OnPropertyChanged(nameof(IsLeashingPowerEditAble));
			}
		}
		
        private bool _isAutoStartNearSensorEditAble;
		
 	    public bool IsAutoStartNearSensorEditAble
        {
            get => _isAutoStartNearSensorEditAble;
            set
            {
                _isAutoStartNearSensorEditAble = value;
                OnPropertyChanged(nameof(IsAutoStartNearSensorEditAble));
            }
        }
		
		/// <summary>
		/// Constant false. In updateBleUI this leaves both IsShowAutoAuthNotAvailable and
		/// IsShowAutoAuth false whenever that block runs.
		/// </summary>
		public bool IsApplyDefaultSetting => false;
		
		private Xamarin.Forms.Color autoStartLabelColor;
        public Xamarin.Forms.Color AutoStartLabelColor
        {
            get => autoStartLabelColor;
            set
            {
                autoStartLabelColor = value;
                OnPropertyChanged(nameof(AutoStartLabelColor));
            }
        }

        private bool isLocationShowed = false;
        /// <summary>
        /// Setting this also greys the auto-start label: true gives Gray and false gives Black.
        /// </summary>
        public bool IsLocationShowed
        {
            get => isLocationShowed;
            set
            {
                isLocationShowed = value;
                AutoStartLabelColor = value ? Color.Gray : Color.Black;
                OnPropertyChanged(nameof(IsLocationShowed));
            }
        }

        private bool isHelperForceOn = false;
        /// <summary>
        /// The flag also picks the helper text: true shows the "can not be off" message and false
        /// the "can not be on" one.
        /// </summary>
        public bool IsHelperForceOn
        {
            get => isHelperForceOn;
            set
            {
                isHelperForceOn = value;
                HelperText = value ? TranslatorUtils.Resources.TranslationData.AUTO_START_NEAR_SENSOR_CAN_NOT_BE_OFF : TranslatorUtils.Resources.TranslationData.AUTO_START_NEAR_SENSOR_CAN_NOT_BE_ON;
                OnPropertyChanged(nameof(IsHelperForceOn));
            }
        }

        private string helperText;
        public string HelperText
        {
            get => helperText;
            set
            {
                helperText = value;
                OnPropertyChanged(nameof(HelperText));
            }
        }

        private bool isHelperForceOnShow = false;
        public bool IsHelperForceOnShow
        {
            get => isHelperForceOnShow;
            set
            {
                isHelperForceOnShow = value;
                OnPropertyChanged(nameof(IsHelperForceOnShow));
            }
        }

        private IList<PickerValue> timeoutPickerValues;
        public IList<PickerValue> TimeoutPickerValues
        {
            get => timeoutPickerValues;
            set
            {
                timeoutPickerValues = value;
                OnPropertyChanged(nameof(TimeoutPickerValues));
            }
        }


        private PickerValue timeoutPickerSelected;
        /// <summary>
        /// A null value is stored but neither persisted nor notified. A non-null value's long Value
        /// is cast to int and saved as the passcode timeout.
        /// </summary>
        public PickerValue TimeoutPickerSelected
        {
            get => timeoutPickerSelected;
            set 
            {
                timeoutPickerSelected = value;
                if (timeoutPickerSelected == null) return;
                passcodeService.changePasscodeTimeout((int)timeoutPickerSelected.Value);
                OnPropertyChanged(nameof(TimeoutPickerSelected));
            }
        }

        private IList<PickerValue> passcodePickerValues;
        public IList<PickerValue> PasscodePickerValues
        {
            get => passcodePickerValues;
            set
            {
                passcodePickerValues = value;
                OnPropertyChanged(nameof(PasscodePickerValues));
            }
        }

        private PickerValue passcodePickerSelected;
        /// <summary>
        /// Reselecting the current item or passing null only re-raises the notification, so the
        /// picker shows the stored item again. Any other item is stored and handed to
        /// updatePasscodeEnable, whose task is not awaited, so the setter returns before the update
        /// is applied.
        /// </summary>
        public PickerValue PasscodePickerSelected
        {
            get => passcodePickerSelected;
            set
            {
                if(passcodePickerSelected == value || value == null) {
                    OnPropertyChanged(nameof(PasscodePickerSelected));
                    return;
                }

                passcodePickerSelected = value;
                updatePasscodeEnable();
            }
        }

        /// <summary>
        /// Resolved from ServiceLocator on every access rather than cached in a field.
        /// </summary>
        private IAccessControlService configService => ServiceLocator.get<IAccessControlService>();

        /// <summary>
        /// Writes the chosen value, then reads back the passcode type the service actually holds.
        /// Both IsPasscodeEnable and the selection follow that stored type, not the requested one.
        /// Exceptions are handled by ErrorHandler.RunAndHandleError.
        /// </summary>
        private async Task updatePasscodeEnable()
        {
            await ErrorHandler.RunAndHandleError(async () =>
            {
                await UtilsHelper.UpdatePasscodeEnableValue(passcodePickerSelected.Value);
                var type = passcodeService.getPasscodeType();
                IsPasscodeEnable = type != HelperUtils.PasscodeType.NONE;

                // Assigns the backing field rather than the property, because the setter would
                // start updatePasscodeEnable again.
                passcodePickerSelected = PasscodePickerValues.FirstOrDefault(s => s.Value == (int)type);
                OnPropertyChanged(nameof(PasscodePickerSelected));
            });
        }
        private IPasscodeService passcodeService => ServiceLocator.get<IPasscodeService>();

		#region Locations
		

        public ICommand CheckLocationCommand
        {
            get => checkLocationCommand;
            set
            {
                checkLocationCommand = value;
                OnPropertyChanged(nameof(CheckLocationCommand));
            }
        }
        ICommand checkLocationCommand;

        /// <summary>
        /// Static, so it is shared by every instance. BluetoothPowerHandle sets it to true when the
        /// adapter turns off and false when it turns on.
        /// </summary>
        public static bool NeedRefresh { get; set; }

        public bool IsShowOrientation => false;

        private Xamarin.Forms.Color autoAuthenLabelColor;
        public Xamarin.Forms.Color AutoAuthenLabelColor
        {
            get => autoAuthenLabelColor;
            set
            {
                autoAuthenLabelColor = value;
                OnPropertyChanged(nameof(AutoAuthenLabelColor));
            }
        }

        private bool isScanningLocationShowed;
        /// <summary>
        /// Setting this also greys the auto-authentication label when true.
        /// </summary>
        public bool IsScanningLocationShowed
        {
            get => isScanningLocationShowed;
            set
            {
                isScanningLocationShowed = value;
                AutoAuthenLabelColor = value ? Color.Gray : Color.Black;
                OnPropertyChanged(nameof(IsScanningLocationShowed));
            }
        }

        /// <summary>
        /// Does nothing in doCheckLocation while null. createAccessSettingValues reads it without a
        /// null check, so it must be set before that method runs.
        /// </summary>
        private Configuration initConfig;
        /// <summary>
        /// Limits the beacon restart to once per change into the "location fine" state. It is
        /// cleared again whenever the location warning reappears.
        /// </summary>
        private bool isBeaconRestated;

		#endregion

		#region SqentytAuthen

		/// <summary>
		/// On Android the location warning depends only on the auth mode and the "always"
		/// permission. On other platforms it applies only when AutoStartBaseOnLocation is set.
		/// Example: always-location true and accuracy authorization true give IsLocationShowed
		/// false, and the beacon is restarted once.
		/// </summary>
		async Task doCheckLocation()
        {
            if (initConfig != null)
            {
                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                {
                    // Only SCANNING mode can show the warning, and only when location access is
                    // not "always". Every other mode hides it.
                    IsScanningLocationShowed = configService.getAuthMode() == AutoAuthMode.SCANNING ? !LocationHelper.IsLocationAlways() : false;
                }
                else
                {
                    if (initConfig.AutoStartBaseOnLocation)
                    {
                        var isLocationAlways = LocationHelper.IsLocationAlways();
                        // The accuracy check comes from the platform's IAuthV2Beacon
                        // implementation through DependencyService.
                        var supportAccuracyAuthorization = await DependencyService.Get<IAuthV2Beacon>().isEnableAccuracyAuthorization();

                        IsLocationShowed = !isLocationAlways || !supportAccuracyAuthorization;
                        if (!IsLocationShowed)
                        {
                            if (!isBeaconRestated)
                            {
                                isBeaconRestated = true;
                                // restart beacon service
                                await LeashingManager.GetBeaconDevice().Restart();
                            }
                        }
                        else
                        {
                            isBeaconRestated = false;
                        }
                    }
                    else
                    {
                        IsLocationShowed = false;
                    }
                }
            }
        }

		#endregion

		private void Close_Clicked(object sender, EventArgs e)
		{
            // Closes the page on the UI thread through the App instance held by
            // Application.Current.
            UIHelper.RunOnUIThread(async () => await ((App)Xamarin.Forms.Application.Current).CloseCurrentPage());
		}
		
		/// <summary>
		/// Builds both security pickers and selects the items that match the service's current
		/// timeout and passcode type. Assigning TimeoutPickerSelected goes through its setter, so
		/// the current timeout is written back to the passcode service.
		/// </summary>
		private void creatSecurityPickerValue()
		{
			TimeoutPickerValues = UtilsHelper.CreateTimeoutPickerValues();
			TimeoutPickerSelected = TimeoutPickerValues.FirstOrDefault(s => s.Value == passcodeService.getPasscodeTimeout());
			PasscodePickerValues = UtilsHelper.CreatePasscodeEnableValues();
            var passcodeType = passcodeService.getPasscodeType();
            passcodePickerSelected = PasscodePickerValues.FirstOrDefault(s => s.Value == (int)passcodeType);

            // The backing field already holds this item, so the setter takes its "same value"
            // branch. It only raises the notification and does not call updatePasscodeEnable.
            PasscodePickerSelected = passcodePickerSelected;
            IsPasscodeEnable = passcodeType != HelperUtils.PasscodeType.NONE;
        }
		
		/// <summary>
		/// Exposed as Func&lt;object, Task&gt; for binding; the argument is ignored.
		/// </summary>
		public Func<object, Task> ChangePasscode_Task => async unused => await changePassCode();
		
		async Task changePassCode()
		{
			// change passcode feature
			var error = await UtilsHelper.ChangePassCode();
			
			// if the passcode is cancel to be add, it will be set to none
			if(error == AuthResult.PasscodeNotSet)
			{
				// Picker values are long, so the none entry is matched as the long 0. If that
				// entry differs from the current one, the setter starts updatePasscodeEnable.
				long passcodeEnableIndex = 0;
				PasscodePickerSelected = PasscodePickerValues.FirstOrDefault(s => s.Value == passcodeEnableIndex);
			}
			// passcode enable must be base on pin code setting, so here, just always change it if being call
			passcodeService.getPasscode().Enabled = PasscodePickerSelected.Value != 0;
		}
		
		/// <summary>
		/// Bound debug action; the argument is ignored.
		/// </summary>
		public Func<object, Task> StacktraceTest_Task => async unused => await stacktraceTest();

		/// <summary>
		/// CrashApplication throws after one second. The catch hands the exception to
		/// ErrorReporter.SendReport, shows the SUCCESS toast and logs the message, so nothing
		/// escapes.
		/// </summary>
		async Task stacktraceTest()
		{
			try
			{
				await CrashApplication();
			}
			catch (Exception ex)
			{
                ErrorReporter.SendReport("Stacktrace Test", ex);

                global::com.cyrodor.Access.UI.Loading.Toast(TranslatorUtils.Resources.TranslationData.SUCCESS);
                Log.Error("Stacktrace Test", ex.Message);
            }
        }
		
		/// <summary>
		/// When this page is the navigation root, the bar gets the menu icon and no back button.
		/// Otherwise it gets a back button with an empty title.
		/// </summary>
		protected override void DoInitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
		{
			if (customNavigationPage.RootPage.GetType() == GetType())
			{
				Draritia.Core.UI.Pages.NavigationPage.SetBarMenuIcon(customNavigationPage, new FileImageSource { File = "action_menu.png" });
				NavigationPage.SetHasBackButton(customNavigationPage, false);
			}
			else
			{
				NavigationPage.SetHasBackButton(customNavigationPage, true);
				NavigationPage.SetBackButtonTitle(customNavigationPage, string.Empty);
			}
		}

		private bool isAdmin;
		public bool IsAdmin
		{
			get => isAdmin;
			set
			{
				isAdmin = value;
				OnPropertyChanged(nameof(IsAdmin));
			}
		}
		
		private IList<PickerValue> orientationPickerValues;
		public IList<PickerValue> OrientationPickerValues
		{
			get => orientationPickerValues;
			set
			{
				orientationPickerValues = value;
				OnPropertyChanged(nameof(OrientationPickerValues));
			}
		}

		/// <summary>
		/// Like the other pickers, null is stored but not persisted. A non-null value is cast to
		/// int and sent to changeAppOrientation.
		/// </summary>
		public PickerValue OrientationPickerSelected
		{
			get => orientationPickerSelected;
			set
			{
				orientationPickerSelected = value;
				if (orientationPickerSelected == null) return;
				configService.changeAppOrientation((int)value.Value);
				OnPropertyChanged(nameof(OrientationPickerSelected));
			}
		}
		private PickerValue orientationPickerSelected;
		
		/// <summary>
		/// Entries are listed out of numeric order (0, 3, 1, 2), so the number each one carries,
		/// not its position, is what changeAppOrientation receives. Selecting the item that matches
		/// the stored orientation writes that orientation back through the setter; with no match
		/// the selection is null and nothing is written.
		/// </summary>
		private void creatOrientationPickerValues()
		{
			var pickers = new List<PickerValue>
			{
				new PickerValue(0, TranslatorUtils.Resources.TranslationData.AUTO_ORIENTATION),
				new PickerValue(3, TranslatorUtils.Resources.TranslationData.PORTRAIT),
				new PickerValue(1, TranslatorUtils.Resources.TranslationData.LANDSCAPSE_LEFT),
				new PickerValue(2, TranslatorUtils.Resources.TranslationData.LANDSCAPSE_RIGHT)
			};
			
			var current = configService.getConfig().Orientation;
			OrientationPickerValues = pickers;
			OrientationPickerSelected = OrientationPickerValues.FirstOrDefault(s => s.Value == current);
		}

		/// <summary>
		/// Has no backing field. The getter reads the configuration on every access, and the setter
		/// goes to enableNotificationOnMeshAuthentication.
		/// </summary>
		public bool IsShowNotificationForHelper
		{
			get => configService.getConfig().ShowNotificationForHelper; 
			set
			{
				configService.enableNotificationOnMeshAuthentication(value);
				OnPropertyChanged(nameof(IsShowNotificationForHelper));
			}
		}
		
		private bool isShowAutoStart;
		public bool IsShowAutoStart
		{
			get => isShowAutoStart;
			set
			{
				isShowAutoStart = value;
				OnPropertyChanged(nameof(IsShowAutoStart));
			}
		}
		
        private bool isAutoStartBaseLocation;

        /// <summary>
        /// Writes to the configuration only on an actual change, so assigning the current value
        /// does not call enableBeaconAutoStart.
        /// </summary>
        public bool IsAutoStartBaseLocation
        {
            get => isAutoStartBaseLocation;
            set
            {
                if (isAutoStartBaseLocation != value)
                {
                    configService.enableBeaconAutoStart(value);
                    isAutoStartBaseLocation = value;
                    OnPropertyChanged(nameof(IsAutoStartBaseLocation));
                }
            }
        }
		
		private IList<PickerValue> accessFeedbackValues;
		public IList<PickerValue> AccessFeedbackValues
		{
			get => accessFeedbackValues;
			set
			{
				accessFeedbackValues = value;
				OnPropertyChanged(nameof(AccessFeedbackValues));
			}
		}

		/// <summary>
		/// A null value is ignored entirely, and the previous selection stays. Unlike the other
		/// pickers, nothing is stored.
		/// </summary>
		public PickerValue AccessFeedbackSelected
		{
			get => accessFeedbackSelected;
			set 
			{
				if (value == null) return;
				accessFeedbackSelected = value;
				configService.accessFeedback((int)value.Value);
				OnPropertyChanged(nameof(AccessFeedbackSelected));
			}
		}
		private PickerValue accessFeedbackSelected;

		private IList<PickerDoubleValue> antiPassBackValues;
		public IList<PickerDoubleValue> AntiPassBackValues
		{
			get => antiPassBackValues;
			set
			{
				antiPassBackValues = value;
				OnPropertyChanged(nameof(AntiPassBackValues));
			}
		}

		/// <summary>
		/// The getter reads antiPassBackSelected directly, so it needs a selection to exist. The
		/// setter needs an item with exactly that double value; with no match FirstOrDefault gives
		/// null and the selection setter ignores it.
		/// </summary>
		public double AntiPassBackBinding
		{
			get => antiPassBackSelected.DoubleValue;
			set => AntiPassBackSelected = AntiPassBackValues.FirstOrDefault(s => s.DoubleValue == value);
		}

		/// <summary>
		/// Raises both the double binding and the item, so controls bound to either stay in step
		/// after updateAntiPassback.
		/// </summary>
		public PickerDoubleValue AntiPassBackSelected
		{
			get => antiPassBackSelected;
			set
			{
				if (value == null) return;
				antiPassBackSelected = value;
				configService.updateAntiPassback(value.DoubleValue);
				OnPropertyChanged(nameof(AntiPassBackBinding));
				OnPropertyChanged(nameof(AntiPassBackSelected));
			}
		}
		private PickerDoubleValue antiPassBackSelected;


		private IList<PickerValue> leashingPowerValues;
		public IList<PickerValue> LeashingPowerValues
		{
			get => leashingPowerValues;
			set
			{
				leashingPowerValues = value;
				OnPropertyChanged(nameof(LeashingPowerValues));
			}
		}

		/// <summary>
		/// Write-only. It maps the enum's int value to the matching picker item; an unmatched value
		/// gives null, which the selection setter ignores.
		/// </summary>
		public LeashingPowerUIMode LeashingPowerLevelBinding
		{
			set => LeashingPowerSelected = LeashingPowerValues.FirstOrDefault(s => s.Value == (int)value);
		}

		/// <summary>
		/// Acts only on a real change. The notification it raises reaches the OnPropertyChanged
		/// override, which runs changeLeashingPower, so selecting a power is what applies it.
		/// </summary>
		public PickerValue LeashingPowerSelected
		{
			get => leashingPowerSelected;
			set
			{
				if (value == null) return;
				if (leashingPowerSelected != value)
				{
                    leashingPowerSelected = value;
                    OnPropertyChanged(nameof(LeashingPowerLevelBinding));
					OnPropertyChanged(nameof(LeashingPowerSelected));
				}
			}
		}
		private PickerValue leashingPowerSelected;

		/// <summary>
		/// Throws UIException when leashing is unsupported but BLE auth mode is supported. It
		/// returns early when leashing mode is off or the power already matches; example: stored
		/// power 2 and selection 2 means no restart. Otherwise it saves the power and restarts
		/// leashing under a loading text. Only UIException becomes a warning toast; anything else
		/// reaches the OnPropertyChanged override, which logs it.
		/// </summary>
		private async Task changeLeashingPower(PickerValue powerSelected)
		{
            try
            {
                if (!LeashingManager.IsSupportLeashing() && LeashingManager.isSupportBleAuthMode()) throw new UIException(-1, TranslatorUtils.Resources.TranslationData.SETTING_LEASHING_NOT_SUPPORT);
                var config = configService.getConfig();
                if (!config.LeashingMode || config.LeashingModePower == powerSelected.Value) return;

                configService.changeLeashingPower((int)powerSelected.Value);
                await LoadingHelper.RunWithLoadingText(LeashingManager.RestartLeashing(), TranslatorUtils.Resources.TranslationData.SETTING_APPLY_LEASHING_POWER, true);
            }
            catch (UIException ex)
            {
                await Toast.Warning(TranslatorUtils.Resources.TranslationData.WARNING, ex.ErrorMessageConstant);
            }
        }

		private bool isLeashing;
		public bool IsLeashing
		{
			get => isLeashing;
			set
			{
				isLeashing = value;
				OnPropertyChanged(nameof(IsLeashing));
			}
		}
		
		private bool isBleStatus;
		public bool IsBleStatus
		{
			get => isBleStatus;
			set
			{
				isBleStatus = value;
				OnPropertyChanged(nameof(IsBleStatus));
			}
		}
		
		private bool isShowAutoAuthNotAvailable;
		public bool IsShowAutoAuthNotAvailable
		{
			get => isShowAutoAuthNotAvailable;
			set
			{
				isShowAutoAuthNotAvailable = value;
				OnPropertyChanged(nameof(IsShowAutoAuthNotAvailable));
			}
		}
		
		private bool isShowAutoAuth;
		public bool IsShowAutoAuth
		{
			set
			{
				isShowAutoAuth = value;
				OnPropertyChanged(nameof(IsShowAutoAuth));
			}
			
			get => isShowAutoAuth;
		}
		
		private bool isShowActivationSensitivity;
		public bool IsShowActivationSensitivity
		{
			get => isShowActivationSensitivity;
			set
			{	
				isShowActivationSensitivity = value;
				OnPropertyChanged(nameof(IsShowActivationSensitivity));
			}
		}
		
		private bool isShowTapInTapOut;
		public bool IsShowTapInTapOut
		{
			get => isShowTapInTapOut;
			set
			{
				isShowTapInTapOut = value;
				OnPropertyChanged(nameof(IsShowTapInTapOut));
			}
		}
		
		private bool isShowLeashingOptionForAndroid;
		public bool IsShowLeashingOptionForAndroid
		{
			get => isShowLeashingOptionForAndroid;
			set
			{
				isShowLeashingOptionForAndroid = value;
				OnPropertyChanged(nameof(IsShowLeashingOptionForAndroid));
			}
		}
		
		/// <summary>
		/// Set in OnAppearing and cleared in OnDisappearing. BluetoothPowerHandle ignores adapter
		/// events while it is false.
		/// </summary>
		private bool isPageShowing;
		private IList<PickerValue> autoAuthenValues;
		public IList<PickerValue> AutoAuthenValues
		{
			get => autoAuthenValues;
			set
			{
				autoAuthenValues = value;
				OnPropertyChanged(nameof(AutoAuthenValues));
			}
		}

		/// <summary>
		/// The setter never stores the value itself. It starts changeAutoAuthMode without awaiting,
		/// and that method later selects the item for the mode the service actually accepted.
		/// </summary>
		public PickerValue AutoAuthenSelected
		{
			get => autoAuthenSelected;
			set
			{
				if (value != null && value != autoAuthenSelected) changeAutoAuthMode(value.Value);
			}
		}

		/// <summary>
		/// Requires initConfig. Tap values are negated for the sliders: a stored TapOut of 60 shows
		/// as -60, and the setter sends -(-60) = 60 back. While iFinishedInit is false the tap
		/// assignments are dropped and SensitiveValue only updates its label.
		/// </summary>
		private void createAccessSettingValues()
		{
			AccessFeedbackValues = new List<PickerValue>
			{
				new PickerValue(0, TranslatorUtils.Resources.TranslationData.SETTING_BACKGROUND_SILENT),
				new PickerValue(1, TranslatorUtils.Resources.TranslationData.SETTING_BACKGROUND_VIBRATES),
				new PickerValue(2, TranslatorUtils.Resources.TranslationData.SETTING_BACKGROUND_BUZZER)
			};
			// Going through the setter writes the current feedback value back through
			// accessFeedback.
			AccessFeedbackSelected = AccessFeedbackValues.FirstOrDefault(s => s.Value == initConfig.BackgroundAcessFeedback);

			AntiPassBackValues = UtilsHelper.BuildAntiPassbackValues(initConfig.ReopenDoor, false) as IList<PickerDoubleValue>;
			// Selects the entry the helper marked Selected instead of matching the stored value
			// here.
			AntiPassBackSelected = AntiPassBackValues.FirstOrDefault(s => s.Selected);

			SensitiveValue = initConfig.ProximityLevelToAutoActivateCredential;
			TapOutValue = -initConfig.TapOut;
			TapInValue = -initConfig.TapIn;

			// Only the list is built here; LeashingPowerLevelBinding chooses the selected item.
			LeashingPowerValues = new List<PickerValue>
			{
				new PickerValue(0, TranslatorUtils.Resources.TranslationData.SETTING_LEASHING_POWER_ULTRA_LOW),
				new PickerValue(1, TranslatorUtils.Resources.TranslationData.SETTING_LEASHING_POWER_LOW),
				new PickerValue(2, TranslatorUtils.Resources.TranslationData.SETTING_LEASHING_POWER_MEDIUM),
				new PickerValue(3, TranslatorUtils.Resources.TranslationData.SETTING_LEASHING_POWER_HIGH)
			};
		}

		/// <summary>
		/// Every notification goes to the base first. Three names then get extra work: a leashing
		/// power change, AuthV2 notifications turned off when AuthV2 is disabled, and a leashing
		/// restart when SAP advertising changes while Bluetooth is on and leashing is supported.
		/// Being async void, the code after the first await runs after the caller has moved on, and
		/// its exceptions are only logged.
		/// </summary>
		protected override async void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			try
			{
				switch (propertyName)
				{
					case nameof(LeashingPowerSelected):
						await changeLeashingPower(LeashingPowerSelected);
						break;
					case nameof(EnableAuthV2):
						if (!EnableAuthV2) EnableAuthV2Noti = false;
						break;
					case nameof(IsAdvertiseSapLocalName):
						if (IsBleStatus && LeashingManager.IsSupportLeashing())
						{
							await LoadingHelper.RunWithLoadingText(LeashingManager.RestartLeashing(), null, true);
						}
						break;
				}
			}
			catch (Exception ex)
			{
				Log.Exception("SettingPage", "OnPropertyChanged exception", ex);
			}
		}

		/// <summary>
		/// Without leashing support only the scanning and off entries are offered, with the literal
		/// values 1 and 3. The list is replaced only when it is missing or its entry count changes.
		/// Repeated calls with the same support keep the same instance and its item references.
		/// </summary>
		private void buildAutoAuthenValues()
		{
			var values = !LeashingManager.IsSupportLeashing()
				? new List<PickerValue>
				{
					new PickerValue(1, TranslatorUtils.Resources.TranslationData.SETTING_AUTO_AUTH_SCANNING),
					new PickerValue(3, TranslatorUtils.Resources.TranslationData.SETTING_AUTO_AUTH_OFF)
				}
				: new List<PickerValue>
				{
					new PickerValue((long) AutoAuthMode.LEASHING, TranslatorUtils.Resources.TranslationData.SETTING_AUTO_AUTH_LEASHING),
					new PickerValue((long) AutoAuthMode.SCANNING, TranslatorUtils.Resources.TranslationData.SETTING_AUTO_AUTH_SCANNING),
					new PickerValue((long) AutoAuthMode.LEASHING_SCANNING, TranslatorUtils.Resources.TranslationData.SETTING_AUTO_AUTH_LEASHING_SCANNING),
					new PickerValue((long) AutoAuthMode.OFF, TranslatorUtils.Resources.TranslationData.SETTING_AUTO_AUTH_OFF)
				};

			if (AutoAuthenValues == null || AutoAuthenValues.Count != values.Count)
			{
				AutoAuthenValues = values;
			}
		}
		private PickerValue autoAuthenSelected;
        private double tapInValue;
        private double tapOutValue;
        private bool isAllowUpdateUniversalBinding;
        private bool isAllowUpdateUniversal;
        private bool enableUniversalCredential;
        protected UserHolder iUserHolder;

        private long shortClickTime;
        private const double ShortClickDiff = 0.5;

        /// <summary>
        /// The service may settle on a different mode than the one requested. The picker is then
        /// set to the mode it returned.
        /// </summary>
        private async Task changeAutoAuthMode(long modeChange)
		{
			var mode = await updateMode((AutoAuthMode)modeChange);
			setAutoAuthMode((long)mode);
		}

		async Task<AutoAuthMode> updateMode(AutoAuthMode mode)
		{
			// Any warning the service reports while changing the mode is shown as a toast.
			var newValue = await configService.setBleAuthMode(mode, async (code, message) => { await Toast.Warning(TranslatorUtils.Resources.TranslationData.WARNING, message); });
			switchAutoAuthMode(newValue);

			return newValue;
		}

		/// <summary>
		/// Assigns the backing field so the AutoAuthenSelected setter does not start another mode
		/// change. If the mode is not in the current list, the selection becomes null.
		/// </summary>
		private void setAutoAuthMode(long modeChange)
		{
			autoAuthenSelected = AutoAuthenValues.FirstOrDefault(x => x.Value == modeChange);
			OnPropertyChanged(nameof(AutoAuthenSelected));
		}

		/// <summary>
		/// Example: with IsShowAccessSetting true, LEASHING hides both sensitivity and tap in/out,
		/// while SCANNING shows both. With IsShowAccessSetting false, sensitivity is always shown
		/// and tap in/out is always hidden.
		/// </summary>
		private void switchAutoAuthMode(AutoAuthMode mode)
		{
			IsLeashing = mode == AutoAuthMode.LEASHING || mode == AutoAuthMode.LEASHING_SCANNING;
			IsShowActivationSensitivity = !IsShowAccessSetting || mode != AutoAuthMode.LEASHING;
			IsShowTapInTapOut = IsShowAccessSetting && mode != AutoAuthMode.LEASHING;
		}

		/// <summary>
		/// The warning appears only while Bluetooth is reported off.
		/// </summary>
		public Func<object, Task> OnUnknowBlueTooth_Clicked => async unused =>
		{
			if (IsBleStatus) return;
			await Toast.Warning(TranslatorUtils.Resources.TranslationData.WARNING, TranslatorUtils.Resources.TranslationData.SETTING_AUTO_AUTH_UNKNOW_WARNING);
		};

		/// <summary>
		/// The getter reads the configuration, not the last assigned value. Before init, the
		/// control therefore keeps showing the stored level while the label follows the new value.
		/// </summary>
		public double SensitiveValue
		{
			get => configService.getConfig().ProximityLevelToAutoActivateCredential;
			set
			{
				if (iFinishedInit) {
					configService.changeScanningSensitive((int)value);
				}
				SensitiveStringValue = string.Format(TranslatorUtils.Resources.TranslationData.SETTING_SENSITIVE_LEVEL_TO_AUTO_ACTIVATE_CREDENTIAL, sensitivity(value));
				OnPropertyChanged(nameof(SensitiveStringValue));
				OnPropertyChanged(nameof(SensitiveValue));
			}
		}
		
		public string SensitiveStringValue { get; set; }
		
		/// <summary>
		/// Truncates to int before matching, so 4.7 becomes 4 and gives "Standard (Default)".
		/// Levels outside 1 to 7, such as 0 or 8, fall back to the same label.
		/// </summary>
		private string sensitivity(double isensitive = 4)
		{
			switch ((int)isensitive)
			{
				case 1:
					return "Lowest (-15dBm)";
				case 2:
					return "Lower (-10dBm)";
				case 3:
					return "Low (-5dBm)";
				case 4:
					return "Standard (Default)";
				case 5:
					return "High (+5dBm)";
				case 6:
					return "Higher (+10dBm)";
				case 7:
					return "Highest (+15dBm)";
			}
			return "Standard (Default)";
		}
		
		/// <summary>
		/// Applies only when the value changes after init. Example: -50 saves 50 through
		/// changeTapInValue, labels the slider -50 and sets TapOutMinValue to -45. The
		/// notifications are raised either way, so a dropped value shows the stored one again.
		/// </summary>
		public double TapInValue
		{
			get => tapInValue;
			set
			{
				if (tapInValue - value != 0 && iFinishedInit)
				{
					tapInValue = value;
					configService.changeTapInValue(-(int)tapInValue);
					TapInStringValue = string.Format(TranslatorUtils.Resources.TranslationData.SETTING_TAP_IN, (int)tapInValue);
					TapOutMinValue = tapInValue + 5;
				}
				OnPropertyChanged(nameof(TapInStringValue));
				OnPropertyChanged(nameof(TapInValue));
				OnPropertyChanged(nameof(TapOutMinValue));
			}
		}
		public string TapInStringValue { get; set; }
		
		/// <summary>
		/// Same pattern as TapInValue: -60 saves 60 through changeTapOutValue. TapOutMinValue is
		/// not changed here.
		/// </summary>
		public double TapOutValue
		{
			get => tapOutValue;
			set
			{
				if (tapOutValue - value != 0 && iFinishedInit)
				{
					tapOutValue = value;
					configService.changeTapOutValue(-(int)tapOutValue);
					TapOutStringValue = string.Format(TranslatorUtils.Resources.TranslationData.SETTING_TAP_OUT, (int)tapOutValue);
				}
				OnPropertyChanged(nameof(TapOutStringValue));
				OnPropertyChanged(nameof(TapOutValue));
			}
		}
		public string TapOutStringValue { get; set; }
		
		public double TapOutMinValue { get; set; }

        /// <summary>
        /// Mirrors into IsAllowUpdateUniversal. EnableUniversalCredential turns that one off while
        /// its service call is pending and back on afterwards.
        /// </summary>
        public bool IsAllowUpdateUniversalBinding
		{
			get => isAllowUpdateUniversalBinding;
			set
			{
				isAllowUpdateUniversalBinding = value;
				IsAllowUpdateUniversal = value;
				OnPropertyChanged(nameof(IsAllowUpdateUniversalBinding));
			}
		}
		
		public bool IsAllowUpdateUniversal
		{
			get => isAllowUpdateUniversal;
			set
			{
				isAllowUpdateUniversal = value;
				OnPropertyChanged(nameof(IsAllowUpdateUniversal));
			}
		}

		/// <summary>
		/// Acts only on a change, and clears the credential cache before turning the feature off.
		/// The field is updated before the service answers. The callback runs on the UI thread,
		/// re-syncs from configuration when obj is true and re-enables the control when allowed.
		/// </summary>
		public bool EnableUniversalCredential
		{
			get => enableUniversalCredential;
			set
			{
				if (enableUniversalCredential != value)
				{
					if (!value)
					{
						CredentialCachingHelper.clear();
					}
					enableUniversalCredential = value;
					if (IsAllowUpdateUniversalBinding) IsAllowUpdateUniversal = false;
					configService.enableUniversalCredential(value, false, obj =>
					{
						UIHelper.RunOnUIThread(() =>
						{
							if (obj)
							{	// Not allow Turn Off Universal Credential at the first stages, just show message warning
								enableUniversalCredential = configService.getConfig().EnableUniversalCredential;
								OnPropertyChanged(nameof(EnableUniversalCredential));
							}

							if (IsAllowUpdateUniversalBinding) IsAllowUpdateUniversal = true;
						});
					}, true);
					OnPropertyChanged(nameof(EnableUniversalCredential));
				}
			}
		}
		
		private bool isEnableDebug;
		public bool IsEnableDebug
		{
			get => isEnableDebug;
			set
			{
				isEnableDebug = value;
				OnPropertyChanged(nameof(IsEnableDebug));
			}
		}
		
		private bool isShowAccessSetting;
		public bool IsShowAccessSetting
		{
			get => isShowAccessSetting;
			set
			{
				isShowAccessSetting = value;
				OnPropertyChanged(nameof(IsShowAccessSetting));
			}
		}
		
		private bool isShowScanningSetting;
		public bool IsShowScanningSetting
		{
			get => isShowScanningSetting;
			set
			{
				isShowScanningSetting = value;
				OnPropertyChanged(nameof(IsShowScanningSetting));
			}
		}

		private IList<PickerValue> bleTimeoutValues;
		
		public IList<PickerValue> BleTimeoutValues
		{
			get => bleTimeoutValues;
			set
			{
				bleTimeoutValues = value;
				OnPropertyChanged(nameof(BleTimeoutValues));
			}
		}
		
		/// <summary>
		/// Null is stored but not persisted. A non-null value is cast to int and saved as the BLE
		/// connection timeout.
		/// </summary>
		public PickerValue BleTimeoutSelected
		{
			get => bleTimeoutSelected;
			set
			{
				bleTimeoutSelected = value;
				if (bleTimeoutSelected == null) return;
				configService.chagneBleConnectionTimeout((int)bleTimeoutSelected.Value);
				OnPropertyChanged(nameof(BleTimeoutSelected));
			}
		}
		private PickerValue bleTimeoutSelected;

		private IList<PickerValue> bleFailedAttempValues;
		
		public IList<PickerValue> BleFailedAttempValues
		{
			get => bleFailedAttempValues;
			set
			{
				bleFailedAttempValues = value;
				OnPropertyChanged(nameof(BleFailedAttempValues));
			}
		}
		
		/// <summary>
		/// Same pattern: a non-null value's Value is cast to int and saved as the failed-attempt
		/// count.
		/// </summary>
		public PickerValue BleFailedAttempSelected
		{
			get => bleFailedAttempSelected;
			set
			{
				bleFailedAttempSelected = value;
				if (bleFailedAttempSelected == null) return;
				configService.changeBleFailedAttempts((int)value.Value);
				OnPropertyChanged(nameof(BleFailedAttempSelected));
			}
		}
		private PickerValue bleFailedAttempSelected;
		
		/// <summary>
		/// Besides saving the flag, switches the statistic log file between INFO and OFF.
		/// </summary>
		public bool AnalyticLog
		{
			get => configService.getConfig().analyticLog;
			set
			{
				configService.enableAnalyticLog(value);
				Log.EnableStatisticLogFile(value ? LogLevel.INFO : LogLevel.OFF);
				OnPropertyChanged(nameof(AnalyticLog));
			}
		}

		private IList<PickerValue> bleLeashingMaxConnectionsValue;
		
		public IList<PickerValue> BleLeashingMaxConnectionsValues
		{
			get => bleLeashingMaxConnectionsValue;
			set
			{
				bleLeashingMaxConnectionsValue = value;
				OnPropertyChanged(nameof(BleLeashingMaxConnectionsValues));
			}
		}

		/// <summary>
		/// The first non-null assignment, made from createDebugValues, is only stored. Later ones
		/// go to changeLeashingMaxConnections without awaiting, and that method stores the value
		/// only if the change succeeds.
		/// </summary>
		public PickerValue BleLeashingMaxConnectionsSelected
		{
			get => bleLeashingMaxConnectionsSelected;
			set
			{
				if (value == null) return;
				if (bleLeashingMaxConnectionsSelected != null)
				{
					changeLeashingMaxConnections(value);
					return;
				}
				bleLeashingMaxConnectionsSelected = value;
				OnPropertyChanged(nameof(BleLeashingMaxConnectionsSelected));
			}
		}
		private PickerValue bleLeashingMaxConnectionsSelected;

		/// <summary>
		/// Compares the new count with the current selection. It returns when leashing mode is off
		/// or the count is unchanged, and stores the value only after setMaxLeashingConnection
		/// finishes. Example: current 3, choose 5 with leashing off, nothing changes and the final
		/// notification shows 3 again.
		/// </summary>
		async Task changeLeashingMaxConnections(PickerValue value)
		{
            await ErrorHandler.RunAndHandleError(async () =>
            {
                var maxConnections = value.Value;
                var connectionsSelected = BleLeashingMaxConnectionsSelected.Value;
                if (!LeashingManager.IsSupportLeashing() && LeashingManager.isSupportBleAuthMode()) throw new UIException(-1, TranslatorUtils.Resources.TranslationData.SETTING_LEASHING_NOT_SUPPORT);
                if (!configService.getConfig().LeashingMode || connectionsSelected == maxConnections) return;

                await LoadingHelper.RunWithLoadingText(configService.setMaxLeashingConnection((int)maxConnections), TranslatorUtils.Resources.TranslationData.START_LEASHING, true);
                bleLeashingMaxConnectionsSelected = value;
            }, async ex =>
            {
                // A UIException becomes a toast in the foreground or an alert in the background,
                // and true marks it handled. Any other exception returns false.
                if (ex is UIException)
                {
                    var message = ((UIException)ex).ErrorMessageConstant;
                    if (!AppState.IsInBackground())
                    {
                        await Toast.Warning(TranslatorUtils.Resources.TranslationData.WARNING, message);
                    }
                    else
                    {
                        await UIHelper.ShowAlert(TranslatorUtils.Resources.TranslationData.WARNING, message);
                    }
                    
                    return true;
                }
                return false;
            });
			OnPropertyChanged(nameof(BleLeashingMaxConnectionsSelected));
		}
		
		public IList<PickerValue> LogLevelValues
		{
			get => logLevelValues;
			set
			{
				logLevelValues = value;
				OnPropertyChanged(nameof(LogLevelValues));
			}
		}

		/// <summary>
		/// Read-only and set only in createDebugValues, without raising a notification.
		/// </summary>
		public PickerValue LogLevelSelected => logLevelSelected;
		
		private IList<PickerValue> logLevelValues;
		private PickerValue logLevelSelected;

		public bool LocalPushNotification
		{
			// Reads the configuration on each get; the setter only saves and notifies.
			get => configService.getConfig().LocalPushNotification;
			set
			{
				configService.enableLocalNotification(value);
				OnPropertyChanged(nameof(LocalPushNotification));
			}
		}
		
		public int LeashingV3Interval
		{
			get => configService.getConfig().LeashingV3Interval;
			set
			{
				configService.setLeashingV3Interval(value);
				OnPropertyChanged(nameof(LeashingV3Interval));
			}
		}
		
		public bool EnableAuthTime
		{
			get => configService.getConfig().EnableAuthTime;
			set
			{
				configService.enableAuthTime(value);
				OnPropertyChanged(nameof(EnableAuthTime));
			}
		}
		
		/// <summary>
		/// The notification raised by the setter makes the OnPropertyChanged override also turn
		/// AuthV2 notifications off when this becomes false.
		/// </summary>
		public bool EnableAuthV2
		{
			get => configService.getConfig().EnableAuthV2;
			set
			{
				configService.enableAuthV2(value);
				OnPropertyChanged(nameof(EnableAuthV2));
			}
		}
		
		public bool EnableAuthV2Noti
		{
			get => configService.getConfig().EnableAuthV2Noti;
			set
			{
				configService.enableAuthV2Notification(value);
				OnPropertyChanged(nameof(EnableAuthV2Noti));
			}
		}

		public bool IsAdvertiseSapLocalName
		{
			// Saves and notifies only on an actual change, so the leashing restart in
			// OnPropertyChanged runs only then.
			get => configService.getConfig().AdvertiseSapLocalName;
			set
			{
				if (configService.getConfig().AdvertiseSapLocalName != value)
				{
					configService.enableAdvertiseSapLocalName(value);
					OnPropertyChanged(nameof(IsAdvertiseSapLocalName));
				}
			}
		}
		
		public bool IsShowShareLog { get; set; }
		
		/// <summary>
		/// Timeouts run from 5 to 100 in steps of 5, 20 entries, so a stored timeout that is not a
		/// multiple of 5 gets no selection. Failed attempts run from 1 to 10. Each selection goes
		/// through its setter and writes the current value back. Any exception is logged and the
		/// remaining pickers stay unbuilt.
		/// </summary>
		private void createDebugValues()
		{
			try
			{
				List<PickerValue> values = new List<PickerValue>();
				for (var i = 5; i <= 100; i += 5)
				{
					values.Add(new PickerValue(i, i + " " + TranslatorUtils.Resources.TranslationData.SETTING_BLE_CONNECTION_TIMEOUT_SEC));
				}
				BleTimeoutValues = values;
				var timeoutSelected = configService.getConfig().BleConnectionTimeout;
				BleTimeoutSelected = BleTimeoutValues.FirstOrDefault(x => x.Value == timeoutSelected);

				values = new List<PickerValue>();
				for (var i = 1; i <= 10; i++)
				{
					values.Add(new PickerValue(i, i.ToString()));
				}
				var faileAtempSelected = configService.getConfig().BleFailedAttempts;
				BleFailedAttempValues = values;
				BleFailedAttempSelected = BleFailedAttempValues.FirstOrDefault(x => x.Value == faileAtempSelected);

				// The same list instance backs both the failed-attempt picker and the
				// max-connections picker.
				BleLeashingMaxConnectionsValues = values;
				var leashingMaxConnectionSelected = configService.getConfig().BleLeashingMaxConnections;
				BleLeashingMaxConnectionsSelected = values.FirstOrDefault(x => x.Value == leashingMaxConnectionSelected);

				LogLevelValues = new List<PickerValue>
				{
					new PickerValue((long) LogLevel.OFF, TranslatorUtils.Resources.TranslationData.SETTING_LOG_LEVEL_OFF),
					new PickerValue((long) LogLevel.INFO, TranslatorUtils.Resources.TranslationData.SETTING_LOG_LEVEL_INFO),
					new PickerValue((long) LogLevel.DEBUG, TranslatorUtils.Resources.TranslationData.SETTING_LOG_LEVEL_DEBUG)
				};
				logLevelSelected = LogLevelValues.FirstOrDefault(x => x.Value == configService.getConfig().LogLevel);
			}
			catch (Exception e)
			{
				Log.Exception("SettingPage", "createDebugValues()", e);
			}
		}

		
		// dev setting
		public ICommand OnSensorsClear_Clicked => new Command<BaseViewModel>(async unused => await clearSensors());
		/// <summary>
		/// Sends a test exception to ErrorReporter.SendReport by throwing and catching it in place,
		/// so it carries a stack trace. No sensor data is touched.
		/// </summary>
		async Task clearSensors()
		{
			try
			{
				throw new Exception(new AuthV2().callObfuscatedFunction());
			}
			catch (Exception e)
			{
				ErrorReporter.SendReport("Test Report Doggo Pawpawpaw", e);
			}
		}

		public ICommand OnCreateDummySensors_Clicked => new Command<BaseViewModel>(async unused => await createDummySensors());
		/// <summary>
		/// For admins, waits one second, deletes every sensor, then generates 300 with indexes 1 to
		/// 300. That is 1 + 99 + 100 + 100, each group with its own first argument and a fresh
		/// Guid. Non-admins get an alert instead.
		/// </summary>
		async Task createDummySensors()
		{
			await ErrorHandler.RunAndHandleError(async () =>
			{
				// Sensors are generated only on the admin's settings page. Otherwise an alert is
				// shown.
				if (isAdmin)
				{
					await Task.Delay(1000);
					var sensorService = ServiceLocator.get<IReaderService>();
					await sensorService.deleteAllAsync();
					await sensorService.generate(1507, 1, Guid.NewGuid());
					for (var i = 2; i < 101; i++)
					{
						await sensorService.generate(1508, i, Guid.NewGuid());
					}

					for (var i = 101; i < 201; i++)
					{
						await sensorService.generate(1509, i, Guid.NewGuid());
					}

					for (var i = 201; i < 301; i++)
					{
						await sensorService.generate(9999, i, Guid.NewGuid());
					}
				}
				else
				{
					await UIHelper.ShowAlert("Need to be Admin!", null);
				}
			}, ex =>
			{
				// Same handling as in changeLeashingMaxConnections: a UIException is shown as a
				// toast or an alert depending on whether the app is in the background, and counted
				// as handled.
				if (ex is UIException)
				{
					var message = ((UIException)ex).ErrorMessageConstant;
					if (!AppState.IsInBackground())
					{
						Toast.Warning(TranslatorUtils.Resources.TranslationData.WARNING, message);
					}
					else
					{
						UIHelper.ShowAlert(TranslatorUtils.Resources.TranslationData.WARNING, message);
					}

					return Task.FromResult(true);
				}
				return Task.FromResult(false);
			});
		}
		
		/// <summary>
		/// Asks the clear-log-file question and passes the yes or no answer to LogUtils.Share.
		/// </summary>
		public ICommand OnSharingLog_Clicked => new Command<BaseViewModel>(async unused =>
		{
			LogUtils.Share(
				await DisplayAlert(string.Empty, TranslatorUtils.Resources.TranslationData.DEVELOPER_CLEAR_LOG_FILE,
					TranslatorUtils.Resources.TranslationData.CONFIRM_YES, TranslatorUtils.Resources.TranslationData.CONFIRM_NO));
		});
		
		public ICommand OnCrashApp_Clicked => new Command<BaseViewModel>(async unused => await CrashApplication());
		/// <summary>
		/// Throws after one second. When started from its command, nothing catches the exception
		/// inside the async lambda.
		/// </summary>
		async Task CrashApplication()
		{
			await Task.Delay(1000);
			throw new Exception(new AuthV2().callObfuscatedFunction());
		}
		
		public ICommand OnCrashAppBackground_Clicked => new Command<BaseViewModel>(async unused => await CrashApplicationInBackground());
		/// <summary>
		/// Polls once a second until the app is in the background, then throws.
		/// </summary>
		async Task CrashApplicationInBackground()
		{
			while (!AppState.IsInBackground())
			{
				await Task.Delay(1000);
			}
			throw new Exception(new AuthV2().callObfuscatedFunction());
		}

		/// <summary>
		/// isPageShowing is set before the first await, so Bluetooth events that arrive during
		/// updateBleUI already refresh the page. CheckLocationCommand may be null, and then nothing
		/// runs.
		/// </summary>
		protected override async void OnAppearing()
		{
			base.OnAppearing();

			buildAutoAuthenValues();
			creatSecurityPickerValue();
			isPageShowing = true;
			await updateBleUI(getBluetoothStatus());
			bindingSettingWallet();
			CheckLocationCommand?.Execute(this);
		}

		private void bindingSettingWallet()
		{
			WalletSettingsHelper.Bind(this);
		}
		
		/// <summary>
		/// Each time the page disappears, Bluetooth refreshes stop and the device settings are
		/// uploaded through the settings manager's singleton.
		/// </summary>
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			isPageShowing = false;
			SettingsSyncManager.GetInstance().GetDeviceSettingsHandler().UploadDeviceSettings();
		}
		
		/// <summary>
		/// Virtual, so a subclass can supply the adapter state used on appearing.
		/// </summary>
		protected virtual bool getBluetoothStatus()
		{
			return configService.getBluetoothAdapterStatus();
		}
		
		/// <summary>
		/// Removes the handler before adding it, so a second call does not leave two subscriptions
		/// as long as the remove drops the first.
		/// </summary>
		protected virtual void RegisterBluetoothHandler()
		{
			AccessUtilities.BleScanningService.RemoveBluetoothStateHandler(BluetoothPowerHandle);				
			AccessUtilities.BleScanningService.AddBluetoothStateHandler(BluetoothPowerHandle);
		}

		protected virtual void RemoveBluetoothHandler()
		{
			AccessUtilities.BleScanningService.RemoveBluetoothStateHandler(BluetoothPowerHandle);
		}

		/// <summary>
		/// Runs on the finalizer thread, and unsubscribes only when the user is not an admin.
		/// </summary>
		~SettingPage()
		{
			if (!isAdmin)
			{
				RemoveBluetoothHandler();
			}
		}
		
		/// <summary>
		/// e is the new adapter state. While the page is showing, it marks NeedRefresh when
		/// Bluetooth turns off, rebuilds the auto-auth list and reapplies the visibility flags on
		/// the UI thread.
		/// </summary>
		void BluetoothPowerHandle(bool e)
		{
			if (isPageShowing)
			{
				UIHelper.RunOnUIThread(async () =>
				{
					base.OnAppearing(); // this is not a bug but it will trigger bottom bar change event
					NeedRefresh = !e;
					buildAutoAuthenValues();
					await updateBleUI(e);
				});
			}
		}

        /// <summary>
        /// The sensitivity and tap flags are recomputed on every call. Example: Bluetooth on,
        /// access settings shown and mode LEASHING hides both. The block below runs only when the
        /// Bluetooth state changed or no auto-auth item is selected.
        /// </summary>
        async Task updateBleUI(bool bleStatus)
		{
			IsEnableDebug = UtilsHelper.EnableDebugMode();
			IsShowActivationSensitivity = bleStatus && (!IsShowAccessSetting || configService.getAuthMode() != AutoAuthMode.LEASHING);
			IsShowTapInTapOut = IsShowAccessSetting && bleStatus && configService.getAuthMode() != AutoAuthMode.LEASHING;
			
			if (IsBleStatus != bleStatus || autoAuthenSelected == null)
			{
				IsBleStatus = bleStatus;

				if (!IsApplyDefaultSetting)
				{
					IsShowAutoAuthNotAvailable = false;
				}
				else
				{
					IsShowAutoAuthNotAvailable = !IsBleStatus;
				}
                IsShowAutoAuth = IsBleStatus && IsApplyDefaultSetting;

                if (!IsBleStatus)
				{
					IsLeashing = false;
					IsShowActivationSensitivity = false;
					IsShowTapInTapOut = false;
                    // Clearing the selection makes the next call enter this block again even if
                    // the Bluetooth state has not changed. No AutoAuthenSelected notification is
                    // raised here.
                    autoAuthenSelected = null;
                    IsShowScanningSetting = false;
					IsShowLeashingOptionForAndroid = false;
                        
                }
                else
				{
					var mode = configService.getAuthMode();
					IsLeashing = mode == AutoAuthMode.LEASHING || mode == AutoAuthMode.LEASHING_SCANNING;
					IsShowScanningSetting = WalletSettingsHelper.IsScanningEnable();
					// The Android-only leashing option follows the platform reported by the device
					// info service.
					IsShowLeashingOptionForAndroid = Cyteno.Core.Services.Device.Info.Platform == Xamarin.Forms.TargetPlatform.Android;
				}
			}
		}
	}

}
