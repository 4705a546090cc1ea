/*
 * Defines the partial application class that builds the app's startup state and answers app-wide
 * queries. Its constructor runs a fixed sequence: it fills the error-message table and loads the
 * style sheet, runs the overridable platform, handler and common-manager setup, then sets
 * translation and logging, the event routing and the service locator, and finally the validator,
 * device-settings, events and authentication handlers. Static fields hold screen metrics, platform
 * utilities, the common manager, the APDU timestamp and the StateChanged subscribers, so every
 * instance shares them. Version helpers compare the stored configuration's app and database
 * versions with the running build, and ChangeConfigurationAppVersion stores the current ones after
 * a first run.
 */
namespace A
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using com.cyrodor.Access.Models;
    using com.cyrodor.Access.TranslatorUtils;
    using com.cyrodor.Access.TranslatorUtils.Resources;
    using com.cyrodor.Access.UI.Commons;
    using com.cyrodor.Access.UI.Pages;
    using com.cyrodor.Access.UI.Themes;
    using com.cyrodor.Access.Utils;

    using Cyteno.Core.Extensions;
    using Cyteno.Core.JSON;

    using global::a;
    using global::B;
    using global::d;

    using Device = Cyteno.Core.Services.Device;
    using LogLevel = Cyteno.Core.Services.LogLevel;
    using Log = Cyteno.Core.Services.Log;

    /// <summary>
    /// Application class
    /// </summary>
    public partial class dc : Draritia.Core.Application
    {
        private const int THREAD_DELAY_MINUTES = 3;
        private const int THREAD_DELAY_SECONDS = 200;
        
        // Initialization Enable Mode Flag
        public const bool ENABLE_INIT_MODE = true;

        #region Attributes

        /// <summary>
        /// Shared Object SyncRoot
        /// </summary>
        private object _syncRoot = new object();

        /// <summary>
        /// LastReceivedApdus
        /// </summary>
        private static long _lastReceivedApdus;

        /// <summary>
        /// ResendEvents
        /// </summary>
        private Func<Task> _resendEvents;

        private bool _enabledEvents;

        private bool _StopReSend;

        private bool _InitContinuousAccess;

        private bool _InitContinuousAccessStopped = false;

        /// <summary>
        /// Created with an initial count of 1, so only one caller holds it at a time as long as
        /// each wait is paired with one release.
        /// </summary>
        private System.Threading.SemaphoreSlim _FvControlSemaphoreSlim = new System.Threading.SemaphoreSlim(1);

        /// <summary>
        /// Initialization mode
        /// </summary>
        private bool _initMode = true;

        private bool _RestartInitContinuousAccessStopped;

        private bool _enableSendMessage;

        private bool _flagAppStop;

        private bool _isInitialized;

        /// <summary>
        /// Completed by ChangeConfigurationAppVersion with its first-run flag; TrySetResult keeps
        /// only the first result, so awaiters see the value from the first call.
        /// </summary>
        private TaskCompletionSource<bool> _initCompleted = new TaskCompletionSource<bool>();

        private Task _taskLoadedFromServerOrCache;

        /// <summary>
        /// Reference of InitAppConfigTask
        /// </summary>
        private Task _initAppConfigTask;

        private LogLevel _logLevel;

        /// <summary>
        /// IsDebugFlag
        /// </summary>
        private bool _IsDebug;

        /// <summary>
        /// Reference of main page application
        /// </summary>
        private MainPage _MainPage;

        private readonly Validator _lstValidator;

        private readonly AppEventsHandler _appEventsHandler;

        /// <summary>
        /// Static, so handlers added through the instance StateChanged event are held once for the
        /// whole process and are shared by every dc instance.
        /// </summary>
        private static dd _stateChanged;

        /// <summary>
        /// Static screen metrics are shared by all instances; this file only stores and returns
        /// them, so any code that uses them must set them first.
        /// </summary>
        private static double _screenWidth;
        private static double _screenHeight;
        private static double _ratioScreen;
        /// <summary>
        /// Assigned by InitPlatformUtils from the constructor; it stays null until one dc has been
        /// constructed.
        /// </summary>
        private static IPlatformUtils _platformUtils;

        /// <summary>
        /// Assigned by InitCommonManager inside InitHandlersPolicy during construction;
        /// constructing another instance replaces it.
        /// </summary>
        private static ICommonManager _commonManager;
        private Action<Boolean> _loadingBusyNoBlock;

        private Action _resetTheme;

        /// <summary>
        /// Contains data dictionary by error code.
        /// </summary>
        private IDictionary<ErrorCode, ErrorMessageLog> _ErrorMessages;

        private bool _isDeletingApduCooldown;

        private ICommand _IsDeletingApduCooldownCommand;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets LastReceivedApdus
        /// </summary>
        public static long LastReceivedApdus
        {
            get
            {
                // Backed by a static field, so every instance reads and writes one timestamp; the
                // constructor seeds it, so it never starts at zero.
                return _lastReceivedApdus;
            }
            set
            {
                _lastReceivedApdus = value;
            }
        }

        /// <summary>
        /// Gets or sets CustomNavigationPage
        /// </summary>
        public CustomNavigationPage CustomNavigationPage
        {
            get
            {
                return bnj;
            }
            set
            {
                bnj = value;
            }
        }

        /// <summary>
        /// Gets MainPage
        /// </summary>
        public MainPage MainPage
        {
            get
            {
                return _MainPage;
            }
            private set
            {
                _MainPage = value;
            }
        }

        /// <summary>
        /// Gets LstValidator
        /// </summary>
        public Validator LstValidator
        {
            get
            {
                return _lstValidator;
            }
        }

        /// <summary>
        /// Gets DeviceSettingsHandler
        /// </summary>
        public IDeviceSettingsHandler DeviceSettingsHandler
        {
            get
            {
                return bnm;
            }
        }

        /// <summary>
        /// Gets EventsHandler
        /// </summary>
        public AppEventsHandler EventsHandler
        {
            get
            {
                return _appEventsHandler;
            }
        }

        /// <summary>
        /// Gets AuthenticationHandler
        /// </summary>
        public IAuthenticationHandler AuthenticationHandler
        {
            get
            {
                return bno;
            }
        }

        /// <summary>
        /// Gets or sets screenWidth
        /// </summary>
        public static double screenWidth
        {
            get
            {
                return _screenWidth;
            }
            set
            {
                _screenWidth = value;
            }
        }
        /// <summary>
        /// Gets or sets screenHeight
        /// </summary>
        public static double screenHeight
        {
            get
            {
                return _screenHeight;
            }
            set
            {
                _screenHeight = value;
            }
        }
        /// <summary>
        /// Gets or sets ratioScreen
        /// </summary>
        public static double ratioScreen
        {
            get
            {
                return _ratioScreen;
            }
            set
            {
                _ratioScreen = value;
            }
        }
        /// <summary>
        /// Gets or sets platformUtils
        /// </summary>
        public static IPlatformUtils platformUtils
        {
            get
            {
                return _platformUtils;
            }
            protected set
            {
                _platformUtils = value;
            }
        }
        /// <summary>
        /// Gets or sets commonManager
        /// </summary>
        public static ICommonManager commonManager
        {
            get
            {
                return _commonManager;
            }
            protected set
            {
                _commonManager = value;
            }
        }

        /// <summary>
        /// Gets or sets LoadingBusyNoBlock
        /// </summary>
        public Action<Boolean> LoadingBusyNoBlock
        {
            get
            {
                return _loadingBusyNoBlock;
            }
            set
            {
                _loadingBusyNoBlock = value;
            }
        }

        /// <summary>
        /// Gets or sets ResetTheme
        /// </summary>
        public Action ResetTheme
        {
            get
            {
                return _resetTheme;
            }
            set
            {
                _resetTheme = value;
            }
        }

        #endregion

        public event dd StateChanged
        {
            add
            {
                // Adds to the static delegate, so a subscription made through one instance is also
                // raised for every other instance.
                _stateChanged += value;
            }
            remove
            {
                _stateChanged -= value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the Application class.
        /// </summary>
        /// <param name="any">initialization mode</param>
        public dc(bool any = ENABLE_INIT_MODE)
        {
            // Keyed by ErrorCode, so each code maps to one entry; the PHONE_DATE_TIME_INCORRECT
            // entry is the only one marked Fatal, and the four open-app failures are not.
            _ErrorMessages = new Dictionary<ErrorCode, ErrorMessageLog>()
                                 {
                                     {
                                         ErrorCode.PHONE_DATE_TIME_INCORRECT,
                                         new ErrorMessageLog()
                                             {
                                                 ErrorCode =
                                                     ErrorCodes
                                                     .PHONE_DATE_TIME_INCORRECT,
                                                 ErrorMessage =
                                                     TranslationData
                                                     .PHONE_DATE_TIME_INCORRECT,
                                                 TheException =
                                                     new Exception(da.blt.A()),
                                                 Fatal=true
                                             }
                                     },
                                     {
                                         ErrorCode.ERROR_OPEN_APP_FAIL_EXPIRED_USER,
                                         new ErrorMessageLog()
                                             {
                                                 ErrorCode =
                                                     ErrorCodes
                                                     .ERROR_OPEN_APP_FAIL_EXPIRED_USER,
                                                 ErrorMessage =
                                                     TranslationData
                                                     .ERROR_OPEN_APP_FAIL_EXPIRED_USER,
                                                 TheException =
                                                     new Exception(da.blt.a()),
                                                 Fatal=false
                                             }
                                     },
                                     {
                                         ErrorCode.ERROR_OPEN_APP_FAIL_NOT_FOUND_ACTIVE_USER,
                                         new ErrorMessageLog()
                                             {
                                                 ErrorCode =
                                                     ErrorCodes
                                                     .ERROR_OPEN_APP_FAIL_NOT_FOUND_ACTIVE_USER,
                                                 ErrorMessage =
                                                     TranslationData
                                                     .ERROR_OPEN_APP_FAIL_NOT_FOUND_ACTIVE_USER,
                                                 TheException =
                                                     new Exception(da.blt.B())
                                                     ,Fatal=false
                                             }
                                     },
                                     {
                                         ErrorCode.ERROR_OPEN_APP_FAIL_NOT_LOGIN_USER,
                                         new ErrorMessageLog()
                                             {
                                                 ErrorCode =
                                                     ErrorCodes
                                                     .ERROR_OPEN_APP_FAIL_NOT_LOGIN_USER,
                                                 ErrorMessage =
                                                     TranslationData
                                                     .ERROR_OPEN_APP_FAIL_NOT_LOGIN_USER,
                                                 TheException =
                                                     new Exception(da.blt.b())
                                                     ,Fatal=false
                                             }
                                     },
                                     {
                                         ErrorCode.ERROR_OPEN_APP_FAIL,
                                         new ErrorMessageLog()
                                             {
                                                 ErrorCode =
                                                     ErrorCodes
                                                     .ERROR_OPEN_APP_FAIL,
                                                 ErrorMessage =
                                                     TranslationData
                                                     .ERROR_OPEN_APP_FAIL,
                                                 TheException =
                                                     new Exception(da.blt.C())
                                                     ,Fatal=false
                                             }
                                     },
                              };

            // Runs first so the style sheet is already in Resources when the later setup steps and
            // pages read it.
            LoadStyleSheet();
            bmn = true;

            //Init Mandatory class
            InitMandatoryClass();

            // Calls the virtual hooks CreateAccountHandler and InitCommonManager; a derived
            // class's overrides run before its own constructor body, so they must not rely on its
            // fields.
            InitHandlersPolicy();
            NotifyApplicationCreated();

            Translator.InitLanguage();

            // A log level of 0 disables the log file even in debug mode; for example debug on with
            // level 3 gives EnableLogFile true, but level 0 gives false.
            int logLevelValue = Configuration.Get().LogLevel;
            Configuration.Get().EnableLogFile = UtilsHelper.EnableDebugMode() && logLevelValue != 0;

            // Set the Log Level.
            LogLevel logLevel = EnumExtension.ConvertFrom(logLevelValue);
            SetLogLevel(logLevel);

            // Every event passed to EventNotifier goes to ApplicationEventHandler from here on,
            // including any that ServiceLocator's initialization on the next line raises.
            EventNotifier.Handler = new Func<EventType, object, bool>(ApplicationEventHandler);
            ServiceLocator.GetInstance().Initialize();

            UtilsHelper.MaintainSupportLogFiles();

            LogToFileInfo($"Application created, debug: {this is Wallet}");

            PlatformHelper.LogEssentialsInfo();

            // Seeds the shared timestamp with the startup time in the units DateTimes.ToJavaTicks
            // produces.
            LastReceivedApdus = DateTimes.ToJavaTicks(DateTime.UtcNow);

            // Stores the constructor argument, which defaults to ENABLE_INIT_MODE (true).
            SetInitMode(any);

            _lstValidator = new Validator();

            bnm = ServiceLocator.GetInstance().GetDeviceSettingsHandler();

            _appEventsHandler = new AppEventsHandler();

            // Must follow the assignment of _appEventsHandler: EventsHandler returns that field,
            // and making a delegate from a null instance would throw here.
            ServiceLocator.GetInstance().RegisterAppEventHandler(new Func<AppEvent, bool>(EventsHandler.HandleAppEvent));

            bno = ServiceLocator.GetInstance().GetAuthenticationHandler();

            // Turns off iOS accessibility scaling for named font sizes on
            // Xamarin.Forms.Application.Current, so those sizes stay fixed whatever text size the
            // user chooses.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Application.SetEnableAccessibilityScalingForNamedFontSizes(Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.iOS>(), false);
        }

        /// <summary>
        /// Customize: init platform utils.
        /// </summary>
        protected virtual void InitPlatformUtils()
        {
            // Override point: a derived application can supply its own IPlatformUtils; this
            // default is set before any other setup step runs.
            platformUtils = new PlatformUtils<PlatformInfo>();
        }

        /// <summary>
        /// Customize: init common manager.
        /// </summary>
        protected virtual void InitCommonManager()
        {
            commonManager = new CommonManager();
        }

        /// <summary>
        /// The account handler, validator and device utilities are set only when no AccountHandler
        /// exists yet, so a later instance keeps those of the first; ResetAction is reassigned on
        /// every construction.
        /// </summary>
        private void InitHandlersPolicy()
        {
            if (HandlersPolicy.GetInstance().AccountHandler == null)
            {
                HandlersPolicy.GetInstance().AccountHandler = CreateAccountHandler();
                HandlersPolicy.GetInstance().AccountLoadingValidator = new AccountManager();
                HandlersPolicy.GetInstance().DeviceUtils = new DeviceManager();
            }
            HandlersPolicy.GetInstance().ResetAction = aM;

            InitCommonManager();
            // Runs after InitCommonManager, so commonManager is already set when _initApplication
            // runs.
            _initApplication();
        }

        private User GetCurrentUser()
        {
            // Resolves the user through UserProvider with this application as the argument.
            return UserProvider.GetUser(this);
        }

        /// <summary>
        /// Customize: account handler.
        /// </summary>
        protected virtual IAccountHandler CreateAccountHandler()
        {
            // Override point used only when HandlersPolicy has no AccountHandler yet.
            return new AccountHandler();
        }

        /// <summary>
        /// Init mandatory class
        /// </summary>
        private void InitMandatoryClass()
        {
            InitPlatformUtils();
        }

        /// <summary>
        /// Empty hook called from the constructor after the handlers policy is set up, but before
        /// translation, log level and ServiceLocator are initialized, so overrides must not depend
        /// on those.
        /// </summary>
        protected virtual void OnApplicationCreated()
        {
        }

        private void NotifyApplicationCreated()
        {
            OnApplicationCreated();
        }

        /// <summary>
        /// ApplicationEventHandler
        /// </summary>
        /// <param name="p_EventType">p_EventType</param>
        /// <param name="p_Message">p_Message</param>
        private bool ApplicationEventHandler(EventType p_EventType, object p_Message)
        {
            // Events are forwarded only for wallet package types; otherwise they are dropped.
            if (Device.Info.AppPackageType.IsWalletApp())
            {
                switch (p_EventType)
                {
                    case EventType.NORMAL:
                        // NORMAL and LOCK events are posted; NORMAL_ERROR and NEW_EVENT go through
                        // summaryTag instead; USERCHANGE is posted to the user package.
                        Message.MessagePackage().post(p_Message);
                        break;
                    case EventType.NORMAL_ERROR:
                        Message.MessagePackage().summaryTag(p_Message);
                        break;
                    case EventType.NEW_EVENT:
                        Message.EventPackage().summaryTag(p_Message);
                        break;
                    case EventType.LOCK:
                        Message.EventPackage().post(p_Message);
                        break;
                    case EventType.USERCHANGE:
                        Message.UserPackage().post(p_Message);
                        break;
                }
            }
            // Returns true for every event type and package type, including those with no matching
            // case, so callers cannot tell whether anything was dispatched.
            return true;
        }

        /// <summary>
        /// Loads the embedded style sheet.
        /// </summary>
        protected virtual void LoadStyleSheet()
        {
            // If no embedded resource matches the name, GetManifestResourceStream returns null and
            // the StreamReader constructor throws, which fails the app's constructor.
            using (StreamReader reader = new StreamReader(typeof(dc).GetTypeInfo().Assembly.GetManifestResourceStream(da.blt.D())))
            {
                base.Resources.Add(Xamarin.Forms.StyleSheets.StyleSheet.FromReader(reader));
            }
        }

        #region Initialize Method

        /// <summary>
        /// InitAndroidClasses
        /// </summary>
        protected virtual void InitAndroidClasses()
        {
            // A failure to change orientation is logged with its stack trace and swallowed, so
            // startup goes on in the current orientation.
            try
            {

                // Change the view orientation
                PlatformHelper.ChangeOrientation(Configuration.Get().Orientation);

            }
            catch (Exception ex)
            {
                Log.Error(da.blt.d(), ex.StackTrace);
            }

        }

        /// <summary>
        /// Set Initialization Mode
        /// </summary>
        /// <param name="p_InitMode">p_InitMode</param>
        private void SetInitMode(bool p_InitMode)
        {
            _initMode = p_InitMode;
        }

        #endregion

        #region Static method

        /// <summary>
        /// Gets the current application
        /// </summary>
        /// <returns>Application</returns>
        public static dc GetCurrentApp()
        {
            // GetCurrent returns null when no dc is current; a fallback App is then created once,
            // kept in bne and reused on later calls.
            dc wallet = GetCurrent<dc>();

            if (wallet == null)
            {
                if (bne == null)
                {
                    bne = new App(true);
                }
                // The fallback instance is returned without calling recoverManager; only an
                // existing current application gets that call.
                return bne;
            }
            wallet.recoverManager();
            return wallet;
        }

        #endregion


        /// <summary>
        /// Init Account.
        /// </summary>
        /// <param name="p_Simulate">p_Simulate</param>
        /// <returns>Task</returns>
        public async Task<Account> InitAccount(JSONObject p_Simulate)
        {
            // Rejects a null JSON object before App.CreateAccount is awaited.
            Assert.ArgumentIsNotNull(p_Simulate, nameof(p_Simulate));

            var newAccount = await App.CreateAccount(p_Simulate);
            return newAccount;
        }

        /// <summary>
        /// Customize login view.
        /// </summary>
        /// <param name="phoneNumber">phone number</param>
        /// <param name="verificationLength">verification code length</param>
        /// <param name="strategy">authentication strategy</param>
        /// <returns></returns>
        public virtual LoginPage CreateWalletAuthenticationPage(string phoneNumber, long verificationLength,
            AuthenticationStrategy strategy)
        {
            // Override point so a derived app can provide its own verification page for the same
            // phone number, code length and strategy.
            return new WalletAuthVerificationPage(phoneNumber, verificationLength, strategy);
        }

        /// <summary>
        /// Starts the motion service when shaking in background is enabled.
        /// </summary>
        protected virtual void StartMotionService()
        {
            // Starts the motion service only when ShakeBackground is enabled in the configuration.
            if (Configuration.Get().ShakeBackground)
            {
                com.cyrodor.access.Motion.Services.Motion.Start();
            }
        }

        private bool IsRuntimePlatform()
        {
            // Compares Xamarin.Forms' runtime platform name with a fixed string from da.blt.E().
            return Xamarin.Forms.Device.RuntimePlatform == da.blt.E();
        }

        private void StopMotionService()
        {
            if (!Configuration.Get().ShakeBackground)
            {
                com.cyrodor.access.Motion.Services.Motion.Stop();
            }
        }

        private string GetAppVersion()
        {
            return Device.Info.AppVersion + "." + Device.Info.AppBuildNumber;
        }

        /// <summary>
        /// Is the stored application version different from the running one?
        /// </summary>
        /// <returns>true if the version changed</returns>
        private bool IsApplicationVersionOutdated()
        {
            // An empty stored version, as before any version has been saved, counts as not
            // outdated.
            string appVersionOnConfigurationFile = Configuration.Get().AppVersion;
            String currentAppVersion = GetAppVersion();

            LogToFileInfo("Checking Is Portal Data expired: " + appVersionOnConfigurationFile + " / " + currentAppVersion);

            return !appVersionOnConfigurationFile.IsNullOrEmpty() && !String.Equals(appVersionOnConfigurationFile, currentAppVersion);
        }

        private bool IsDataBaseVersionOutdated()
        {
            // Reads the database version stored by ChangeConfigurationAppVersion.
            string appVersionOnConfigurationFile = Configuration.Get().DBVersion;

            LogToFileInfo("Checking Is Database outdated: " + appVersionOnConfigurationFile + " / 1.88.0");

            // True only if a stored DB version exists and is not "1.88.0"; an empty value gives
            // false, and ChangeConfigurationAppVersion writes the same literal.
            return !appVersionOnConfigurationFile.IsNullOrEmpty() && !String.Equals(appVersionOnConfigurationFile, "1.88.0");
        }

        /// <summary>
        /// Is the stored application version newer than the running one?
        /// </summary>
        /// <returns>true if the stored version is newer</returns>
        private bool UpDateServerTrigger()
        {
            // Nothing stored means no newer version, so the method returns false before any
            // parsing.
            string appVersionOnConfigurationFile = Configuration.Get().AppVersion;
            if (appVersionOnConfigurationFile.IsNullOrEmpty())
            {
                return false;
            }

            // System.Version accepts two to four numeric parts and throws on anything else, so
            // both the stored string and GetAppVersion's result must fit that form.
            Version appVersionOnConfigurationFileV = new Version(appVersionOnConfigurationFile);
            Version currentAppVersionV = new Version(GetAppVersion());

            return appVersionOnConfigurationFileV.CompareTo(currentAppVersionV) > 0;

        }

        public bool flagAppStop()
        {
            return _flagAppStop;
        }

        private bool ChangeConfigurationAppVersion(bool _firstRun)
        {
            // Sets the init result before the check, so awaiters are released whether or not this
            // is a first run.
            _initCompleted.TrySetResult(_firstRun);
            if (_firstRun)
            {
                // On a first run the current app version and the DB version "1.88.0" are saved, so
                // the later version checks compare against them.
                Configuration.Get().AppVersion = GetAppVersion();
                Configuration.Get().DBVersion = "1.88.0";
            }
            return _firstRun;
        }

        /// <summary>
        /// Creates an empty page without navigation bar.
        /// </summary>
        protected virtual ContentPage CreateEmptyPage(bool p_Initialize = true)
        {
            // The page gets the theme's background color and an empty RelativeLayout that the
            // caller fills.
            ContentPage page = new ContentPage(p_Initialize)
            {
                BackgroundColor = Theme.ColorAppBackground,
                Content = new Xamarin.Forms.RelativeLayout()
            };
            // Hides the navigation bar, so a NavigationPage shows this page with no title bar.
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(page, false);
            return page;
        }

        protected override Draritia.Core.UI.Themes.Theme doInitializeTheme()
        {
            // Supplies this app's Theme to the base class's theme setup.
            return new Theme();
        }

        public void DisableResendEvents()
        {
            // Public entry point that only calls StopResendEvents.
            StopResendEvents();
        }

        private void RunPendingTask()
        {
            // Hands aO to TaskRunner with a null argument.
            TaskRunner.Run(aO, null);
        }
    }
}
