/*
 * Each shared service key is mapped to its Android implementation in one guarded pass, and Resolve
 * then returns whatever DependencyService holds for the requested key type.
 */
using com.cyrodor.Access.Droid.Services;
using com.cyrodor.Access.UI.Utils;
using Cyteno.Core.Android.Services;
using Cyteno.Core.Services;
using Platform;
using Xamarin.Forms;

namespace com.cyrodor.Access.Droid.di
{
    /// <summary>
    /// Registers the app's Android services with DependencyService, and resolves services through
    /// it. Init runs once, in MainApplication.OnCreate, before anything is resolved.
    /// </summary>
    public static class ContextHelper
    {
        /// <summary>
        /// Set only after all thirteen registrations succeed, so an exception partway leaves it
        /// false and the next Init repeats them all.
        /// </summary>
        private static bool _isInitialized;

        public static void Init()
        {
            // Later calls return here, so each key keeps the implementation registered first.
            if (_isInitialized)
            {
                return;
            }

            DependencyService.Register<IDeviceServiceAndroid, DeviceServiceAndroidImpl>();
            DependencyService.Register<IContextMenuService, ContextManager>();
            DependencyService.Register<IPermissionService, PermissionDroid>();
            DependencyService.Register<IVibrationService, VibrationDroid>();
            DependencyService.Register<IRemoteNotificationService, NotificationDroid>();
            DependencyService.Register<IPlatformService, ShareAppServiceDroid>();
            DependencyService.Register<IBiometricService, BiometricServiceDroid>();
            DependencyService.Register<LocalizeService, LocalizeServiceDroid>();
            DependencyService.Register<IFCMService, FCMServiceDroid>();
            // Resolve must ask for the exact key registered: Resolve<DeviceService>() yields
            // DeviceServiceAndroid, while Resolve<IDeviceServiceAndroid>() yields
            // DeviceServiceAndroidImpl.
            DependencyService.Register<DeviceService, DeviceServiceAndroid>();
            DependencyService.Register<SecurityService, SecurityServiceAndroid>();
            DependencyService.Register<IToastNotificator, ToastNotificatorDroid>();
            DependencyService.Register<Timer, TimerAndroid>();
            _isInitialized = true;
        }

        /// <summary>
        /// Delegates straight to DependencyService.Get, so it sees only what Init registered.
        /// </summary>
        public static T Resolve<T>() where T : class
        {
            return DependencyService.Get<T>();
        }
    }
}
