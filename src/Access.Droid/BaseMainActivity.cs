/*
 * Hosts the Xamarin.Forms app and routes Android events into it. OnCreate sets the theme,
 * initializes Forms and the image libraries, pins font scale and day mode, loads App, subscribes
 * to push topics, handles notification extras on the launch intent, and registers the screen and
 * swipe-out receivers. OnNewIntent repeats the deep-link and notification handling for later
 * intents. Keyboard visibility is worked out on each layout pass and published both as events and
 * as local broadcasts. Back presses go to open popups first, otherwise to HardwareBackBtnHandle,
 * which navigation renderers replace.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Content.PM;
using Android.Runtime;
using Android.Util;
using Android.Content.Res;
using Xamarin.Forms.Platform.Android;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Droid.UI.Pages;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Services;
using com.cyrodor.Access.Droid.Services;
using com.cyrodor.Access.Server;
using Plugin.GoogleClient;
using Plugin.Permissions;
using com.cyrodor.Access.UI;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Cyteno.Core;
using Cyteno.Core.Services;
using Android.Views;
using Cyteno.Core.Extensions;
using Plugin.CurrentActivity;
using com.cyrodor.Access.CyroDor.UI.Pages;
using AndroidX.LocalBroadcastManager.Content;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Models;
using Android.Graphics;
using Android.Graphics.Drawables;
using com.cyrodor.Access.Droid.Utils;
using Platform;
using System.Reflection.Emit;

namespace com.cyrodor.Access.Droid
{
    public abstract class BaseMainActivity : FormsApplicationActivity
    {
        private const int NUMBER_SHAKE_THRESHOLD = 2;
        string iTag = "[com.cyrodor.Access.Droid]";
        /// <summary>
        /// Kept as fields so the same instances that were registered can be unregistered later.
        /// </summary>
        ScreenReceiver iScreenReceiver = new ScreenReceiver();
        ManualAppSwipedOutReceiver iAppManualSwipedOutReceiver = new ManualAppSwipedOutReceiver();
        /// <summary>
        /// Set after the first attachKeyboardListeners call even when no content view was found, so
        /// later calls never retry.
        /// </summary>
        bool iKeyboardListenersAttached = false;
        public event Action HideKeyboard;
        /// <summary>
        /// Raised from onGlobalLayoutListener with the keyboard height in pixels; HideKeyboard is
        /// raised from the same place.
        /// </summary>
        public event Action<int> ShowKeyboard;
        ViewGroup iRootLayout;

        protected abstract void InitializeForegroundServiceRestoration();

        /// <summary>
        /// Subscribes onGlobalLayoutListener to layout passes of the content view. The flag makes
        /// repeat calls no-ops, so the handler is never added twice and never fires twice per
        /// layout.
        /// </summary>
        protected void attachKeyboardListeners()
        {
            if (iKeyboardListenersAttached)
            {
                return;
            }

            iRootLayout = Window.DecorView.FindViewById(Android.Resource.Id.Content) as ViewGroup;
            if (iRootLayout != null)
            {
                iRootLayout.ViewTreeObserver.GlobalLayout += onGlobalLayoutListener;
            }
            iKeyboardListenersAttached = true;
        }

        public override void OnTrimMemory(TrimMemory level)
        {
            // Sensitive data is purged for the given trim level before the base class handles the
            // callback.
            AppCecurityInterface.SensativeApplicationDataPurge(level);
            base.OnTrimMemory(level);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The theme has to be set before base.OnCreate so the window is built with it.
            SetTheme(Resource.Style.Theme_MainTheme_NoShadow);

            base.OnCreate(savedInstanceState);
            global::App.Resources.ActivityHolder.Initialize(this);

            // Forms and the plugins have to be initialized before LoadApplication builds App
            // further down.
            XFInit(savedInstanceState);
            disableDardMode();

            // This is a static event, so it is unsubscribed again in Dispose; otherwise the
            // handler would keep this activity reachable.
            global::Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += onUnHnadledExceptionRaiser;

            initFontScale();

            // Copies each Forms view's StyleId into the native ContentDescription, exposing it
            // through accessibility. A null or empty StyleId leaves the description untouched.
            Forms.ViewInitialized += (object sender, ViewInitializedEventArgs e) =>
            {
                var viewId = e.View.StyleId;

                if (!viewId.IsNullOrEmpty() && e.NativeView != null)
                {
                    e.NativeView.ContentDescription = viewId;
                }
            };
            DependencyService.Get<IPermissionService>().requestReadUnKownAppPermission(null);
            LoadApplication(new App());

            RequestNotifications();
            // These calls run after LoadApplication, which has just created the App that
            // App.Instance returns.
            App.Instance.registerStorageLifeCycleEvents();
            App.Instance.registerBiometricsLifeCycleEvents();

            AppCenterPage.ThemAppPageRendererCallBack += AppCenterPage_ThemAppPageRendererCallBack;
            // The null-conditional skips subscribing when no FCM service is registered. The
            // returned tasks are not awaited, so start-up does not wait on the network.
            DependencyService.Get<IFCMService>()?.SubscribeToTopicAsync(GeneralTypes.CITIZEN_TOPIC_NAME);
            DependencyService.Get<IFCMService>()?.SubscribeToTopicAsync(GeneralTypes.BACKOFFICE_TOPIC_NAME);

            // Handles extras on the intent that started this activity; intents that arrive later
            // come through OnNewIntent.
            notificationReceived(Intent);

            registerReceivers();
            // Default back handler that reports the press as not handled, so OnBackPressed sends
            // the app to the home screen; CustomNavigationPageDroid swaps in the page's own
            // handler.
            HardwareBackBtnHandle = (_)=>{
                _.Invoke(false);
            };
        }

        async Task AppCenterPage_ThemAppPageRendererCallBack()
        {
            await App.Instance.SetAppThem();
        }

        protected virtual void XFInit(Bundle bundle)
        {
            Forms.Init(this, bundle);
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);
            FFImageLoading.ImageService.Instance.Initialize();
            Android.Glide.Forms.Init(false);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);
        }

        void initFontScale()
        {
            Configuration configuration = this.Resources.Configuration;
            configuration.FontScale = 1;//0.85 small size, 1 normal size, 1,15 big size,1,3 largest size
            DisplayMetrics metrics = new DisplayMetrics();
            this.WindowManager.DefaultDisplay.GetMetrics(metrics);
            // With FontScale forced to 1, scaled density equals density, so sp and dp match. For
            // example, density 3.0 gives scaled density 3.0, and 16sp text renders at 48px
            // whatever the system font size setting is.
            metrics.ScaledDensity = configuration.FontScale * metrics.Density;
            this.BaseContext.Resources.UpdateConfiguration(configuration,metrics);
        }

        void disableDardMode()
        {
            // API 31 and later set night mode per app through UiModeManager; older versions use
            // the AppCompat process-wide default.
            if ((int)Build.VERSION.SdkInt >= 31)
            {
                var modeManager = (UiModeManager)GetSystemService(UiModeService);
                modeManager?.SetApplicationNightMode(AndroidX.AppCompat.App.AppCompatDelegate.ModeNightNo);
            }
            else
            {
                AndroidX.AppCompat.App.AppCompatDelegate.DefaultNightMode = AndroidX.AppCompat.App.AppCompatDelegate.ModeNightNo;
            }
        }
        protected virtual void RequestBluetooth()
        {
            Utils.Utils.RequestBluetooth();
        }

        protected virtual void RequestNotifications()
        {
            ApplicationService.RequestNotifications();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Forwards every result, whatever its request code, so that Plugin.Permissions and
            // Xamarin.Essentials can complete their pending permission requests.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            global::Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// One-shot hook for OnActivityResult; it is cleared after its first call.
        /// </summary>
        public System.Action<int, Result, Intent> ActivityResultCallback { get; set; }
        /// <summary>
        /// Receives a continuation that the handler calls with true when it consumed the back
        /// press, or false to send the app to the home screen.
        /// </summary>
        public Action<Action<bool>> HardwareBackBtnHandle { get; set; }   

        void onCurrentDomainUnhandledHandler(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e?.ExceptionObject as System.Exception;
            if (ex != null)
            {
                System.Console.WriteLine("onCurrentDomainUnhandledHandler: " + ex.Message + " ==== " + ex.StackTrace);
            }
        }

        protected virtual void registerReceivers()
        {
            IntentFilter screenStatusIntentFilter = new IntentFilter(Intent.ActionScreenOn);
            screenStatusIntentFilter.AddAction(Intent.ActionScreenOff);
            // Screen on and off are system broadcasts, so they are registered on the activity
            // itself.
            this.RegisterReceiver(iScreenReceiver, screenStatusIntentFilter);

            // Manual Swipe Out

            IntentFilter manualAppSwiptOutReceiverFilter = new IntentFilter("com.cyrodor.ManualAppSwipedOutReceiver");
            iAppManualSwipedOutReceiver.ClosedAction = new Action(release);
            // The swipe-out receiver listens on LocalBroadcastManager, so only broadcasts from
            // inside this process reach it; when it fires, it calls release.
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(iAppManualSwipedOutReceiver, manualAppSwiptOutReceiverFilter);
        }

        protected virtual void unRegisterReceivers()
        {
            this.UnregisterReceiver(iScreenReceiver);
        }

        /// <summary>
        /// Stops the subclass's foreground service, then finishes the activity and removes its task
        /// from the recents list.
        /// </summary>
        void release()
        {
            Cyteno.Core.Services.Log.Debug(iTag, "release");
            StopForegroundService();
            this.FinishAndRemoveTask();
        }

        protected virtual void StopForegroundService()
        {

        }

        protected virtual void StartForegroundService()
        {

        }

        void onGlobalLayoutListener(object sender, EventArgs e)
        {
            // Root height minus content height covers the system bars plus any keyboard, and top
            // is the content's offset. For example, root 2400 and content 2300 with top 100 means
            // no keyboard; content 1500 gives a diff of 900, so the keyboard height is 800.
            var heightDiff = iRootLayout.RootView.Height - iRootLayout.Height;

            var top = this.Window.FindViewById(Android.Resource.Id.Content).Top;

            var localBroadcastManager = AndroidX.LocalBroadcastManager.Content.LocalBroadcastManager.GetInstance(this);
            if (heightDiff <= top)
            {
                if (HideKeyboard != null)
                {
                    HideKeyboard();
                }
                var intent = new Intent("KeyboardWillHide");
                // SendBroadcastSync delivers to the local receivers before returning, so listeners
                // react within this layout pass.
                localBroadcastManager.SendBroadcastSync(intent);
            }

            else
            {
                int keyboardHeight = heightDiff - top;
                if (ShowKeyboard != null)
                {
                    ShowKeyboard(keyboardHeight);
                }
                var intent = new Intent("KeyboardWillShow");
                intent.PutExtra("KeyboardHeight", keyboardHeight);
                localBroadcastManager.SendBroadcastSync(intent);
            }
        }

        /// <summary>
        /// The intent is passed on explicitly because the activity's Intent property still holds
        /// the one it was started with.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            if (intent != null)
            {
                openFromURL(intent);
            }

            base.OnNewIntent(intent);

            notificationReceived(intent);
        }

        void onUnobservedTaskExceptionsHandler(object sender, global::System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            var ex = e?.Exception;
            if (ex != null)
            {
                System.Console.WriteLine("onUnobservedTaskExceptionsHandler: " + ex.Message + " ==== " + ex.StackTrace);
            }
        }

        void notificationReceived(Intent intent)
        {
            if (intent != null)
            {
                var bundle = intent.Extras;

                if (bundle != null)
                {
                    // Missing keys come back as empty strings, and the notification is dispatched
                    // only when both TYPE and DATA are present.
                    var type = bundle.GetString("TYPE", string.Empty);
                    var data = bundle.GetString("DATA", string.Empty);

                    if (!type.IsNullOrEmpty() && !data.IsNullOrEmpty())
                    {
                        global::Platform.NotificationManager.OnNotificationReceived(
                            NotificationSerializer.Convert(type, data)
                        );
                    }

                    // We now write new firebase messages into standard locations. With this change it is possible
                    // to view them in OS start tray even if app in killed state. In the same time we want to inform
                    // WAlletPage (which may be alive at this moment) that we have new messages. For this purpose
                    // backend adds TARGET_TYPE key into the data that we fetch here on click and inform
                    // subscribers (in our case WalletPage)

                    var targetType = bundle.GetString("TARGET_TYPE");
                    if (!string.IsNullOrEmpty(targetType))
                    {
                        var data2 = new Dictionary<string, string>();

                        foreach (var key in bundle.KeySet())
                        {
                            // GetString returns null for values that are not strings, so those
                            // keys end up mapped to null in the dictionary.
                            string value = bundle.GetString(key);
                            data2.Add(key, value);
                        }

                        global::Platform.NotificationManager.OnRemoteNotificationReceived(targetType, data2, true);
                    }
                }
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // for google login
            GoogleClientManager.OnAuthCompleted(requestCode, resultCode, data);

            // The callback is cleared after it runs, so one registration serves one result. A new
            // callback set from inside the call is cleared too.
            if (ActivityResultCallback != null)
            {
                ActivityResultCallback(requestCode, resultCode, data);
                ActivityResultCallback = null;
            }
        }

        public override void OnBackPressed()
        {
            // When popups are open, the back press goes to the popup only; the page back handler
            // below runs when none is open.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                // The fallback passed here is the activity's own base back handling.
                Popup.SendBackPressed(() => base.OnBackPressed());
                return;
            }

            // HardwareBackBtnHandle is set in OnCreate and replaced by the navigation renderer.
            HardwareBackBtnHandle(result =>
            {
                if (!result)
                {
                    //try catch here to avoid error "unable to find root window container view" on some devices
                    try
                    {
                        // Starting the home screen moves the app to the background without
                        // finishing this activity.
                        Intent startMain = new Intent("android.intent.action.MAIN");
                        startMain.AddCategory("android.intent.category.HOME");
                        startMain.SetFlags(ActivityFlags.NewTask);
                        this.StartActivity(startMain);
                    }
                    catch (Exception e)
                    {

                    }
                }
            });
        }

        /// <summary>
        /// Logs the exception and sends a crash report, but does not mark it handled, so the
        /// runtime goes on with its usual unhandled-exception path.
        /// </summary>
        void onUnHnadledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            var ex = e?.Exception;
            if (ex != null)
            {
                System.Console.WriteLine("onUnobservedTaskExceptionsHandler: " + ex.Message + " ==== " + ex.StackTrace);

                CrashReporter.SendReport("Android crash", ex, ErrorLevel.Unhandle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            global::Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser -= onUnHnadledExceptionRaiser;

            base.Dispose(disposing);   
        }

        void openFromURL(Intent intent)
        {
            Android.Net.Uri uri = intent.Data;

            if (uri != null)
            {
                ManagerRegistry.Authentication.OpenFromUrlHost = uri.GetQueryParameter("host");
                // Convert.ToBoolean returns false for a missing parameter and accepts "true" or
                // "false" in any case; any other text throws FormatException.
                ManagerRegistry.Authentication.OpenFromUrlDemoMode = Convert.ToBoolean(uri.GetQueryParameter("demo"));

                var activeData = uri.GetQueryParameter("active");
                var changePassData = uri.GetQueryParameter("changePass");
                var inviteData = uri.GetQueryParameter("invite");
                var loginData = uri.GetQueryParameter("login");
                var otpLoginData = uri.GetQueryParameter("otplogin");

                // Only the first non-empty parameter, in this order, sets the link data. For
                // example, ?changePass=a&login=b gives ResetPassword with "a". When none is
                // present, the earlier data and type stay as they were.
                if (!string.IsNullOrEmpty(activeData))
                {
                    ManagerRegistry.Authentication.OpenFromUrlData = activeData;
                    ManagerRegistry.Authentication.OpenFromUrlType = LinkType.Active;
                }
                else if (!string.IsNullOrEmpty(changePassData))
                {
                    ManagerRegistry.Authentication.OpenFromUrlData = changePassData;
                    ManagerRegistry.Authentication.OpenFromUrlType = LinkType.ResetPassword;
                }
                else if (!string.IsNullOrEmpty(inviteData))
                {
                    ManagerRegistry.Authentication.OpenFromUrlData = inviteData;
                    ManagerRegistry.Authentication.OpenFromUrlType = LinkType.Invite;
                }
                else if (!string.IsNullOrEmpty(loginData))
                {
                    ManagerRegistry.Authentication.OpenFromUrlData = loginData;
                    ManagerRegistry.Authentication.OpenFromUrlType = LinkType.Login;
                }
                else if (!string.IsNullOrEmpty(otpLoginData))
                {
                    ManagerRegistry.Authentication.OpenFromUrlData = otpLoginData;
                    ManagerRegistry.Authentication.OpenFromUrlType = LinkType.OtpLogin;
                }

                if (ManagerRegistry.Authentication.ExistedLinkData())
                {
                    ManagerRegistry.Authentication.LastDeepLinkData = string.Empty;
                }
            }
        }

        protected override void OnPause()
        {
            // The foreground service starts only if ApplicationService reports the app as
            // backgrounded at the moment of pausing.
            if (ApplicationService.IsInBackground()) StartForegroundService();

            var appLock = SessionManager.GetInstance()?.GetAppLock();
            // The UTC pause time is stored on the app lock, if the session has one.
            appLock?.SetLastActiveTime(DateTime.UtcNow);
            
            base.OnPause();

        }

        protected override void OnStart()
        {
            base.OnStart();

            SessionManager.SetInForeground(true);
            SessionManager.SetInBackground(false);
        }

        public override ActionMode StartActionMode(ActionMode.ICallback callback)
        {
            var actionMode = base.StartActionMode(callback);
            // The live action mode is kept in ContextManager so code outside the activity can
            // reach it; it is cleared in OnActionModeFinished.
            ContextManager.LastActionMode = actionMode;
            return actionMode;
        }

        public override void OnActionModeFinished(ActionMode mode)
        {
            ContextManager.LastActionMode = null;
            base.OnActionModeFinished(mode);
        }

        public virtual string GetGoogleClientId()
        {
            return "YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com";
        }
    }
}
