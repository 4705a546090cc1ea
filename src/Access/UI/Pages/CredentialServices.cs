using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Const;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Commons.CompanyPage;
using Platform;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// What the user service answers for an e-mail or phone: whether the server knows it and
    /// whether it can sign in now (false while its activation is pending).
    /// </summary>
    public class UserRegistrationStatus
    {
        public bool IsNewUser { get; set; }
        public bool CanLogin { get; set; }
    }

    /// <summary>
    /// The user look-ups of the sign-in page, handed on to the authentication manager and the
    /// profile store.
    /// </summary>
    public class UserService
    {
        public async Task<UserRegistrationStatus> CheckUserIfAlreadyRegistered(string emailPhone, string locale, CancellationToken cancellationToken = default(CancellationToken))
        {
            var existing = await ManagerRegistry.Authentication.Existing(emailPhone, cancellationToken);
            var pending = existing && await ManagerRegistry.Authentication.PendingActivation(emailPhone, cancellationToken);
            return new UserRegistrationStatus
            {
                IsNewUser = !existing,
                CanLogin = existing && !pending
            };
        }

        /// <summary>
        /// The organisations the account may sign in to (the ones it is linked to or invited by).
        /// </summary>
        public async Task<IList<Company>> LoadUserCompanies(long accountId, string locale, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().ListByAccount(accountId, cancellationToken, false);
        }
    }

    /// <summary>
    /// The server calls of the sign-in page: Base() is the authentication manager.
    /// </summary>
    public static class ServerHandler
    {
        public static com.cyrodor.Access.BL.Managers.AuthenticateManager Base()
        {
            return ManagerRegistry.Authentication;
        }
    }

    /// <summary>
    /// The UI choices of the build the sign-in page reads: the organisation step's actions
    /// (whether a single organisation is entered without asking).
    /// </summary>
    public interface IUIConfiguration
    {
        ICompanyPageAction CompanyPageAction { get; }
    }

    public class UIConfiguration : IUIConfiguration
    {
        public ICompanyPageAction CompanyPageAction { get; } = new CompanyPageAction();
    }

    /// <summary>
    /// The addresses of the host's documents the sign-in page links to.
    /// </summary>
    public interface ICyroDorHostService
    {
        string endUserTermAgreementUrl();
        string privacyPolicyUrl();
    }

    public class CyroDorHostService : ICyroDorHostService
    {
        // The same documents the wallet sign-in and privacy pages open.
        public string endUserTermAgreementUrl()
        {
            return "https://www.vendor.example/license";
        }

        public string privacyPolicyUrl()
        {
            return "https://www.wallet-vendor.example/walletprivacy";
        }
    }

    /// <summary>
    /// Google sign-in: the page hands it the callback that gets the sign-in result.
    /// </summary>
    public interface ILoginWithGoogleService
    {
        void AssignResult(Action<GoogleCredential> onResult);
        // Starts the sign-in (the Google button).
        void SignIn();
    }

    /// <summary>
    /// Stand-in for the Google sign-in of the device (a sign-in service is not rebuilt here): it
    /// keeps the callback; no Google account signs in on this machine, so it is not called.
    /// </summary>
    public class LoginWithGoogleService : ILoginWithGoogleService
    {
        public Action<GoogleCredential> OnResult { get; private set; }

        public void AssignResult(Action<GoogleCredential> onResult)
        {
            OnResult = onResult;
        }

        public void SignIn()
        {
            MService.log("Google sign-in is not available on this device");
        }
    }

    public enum AuthenticationProvider
    {
        GOOGLE,
        SAML
    }

    /// <summary>
    /// The account a wallet sign-in gives.
    /// </summary>
    public class WalletLabelAccount
    {
        public Account account { get; set; }
    }

    public class LoginRequestResult
    {
        public bool success { get; set; }
        public object account { get; set; }
    }

    /// <summary>
    /// Signs in on the server with a token an identity provider gave.
    /// </summary>
    public interface IAuthenticationV2Service
    {
        Task<LoginRequestResult> loginRequest(string accessToken, AuthenticationProvider provider, string hostname, string accountId);
    }

    public class AuthenticationV2Service : IAuthenticationV2Service
    {
        /// <summary>
        /// Authenticates the Google token through the authentication manager; a failure gives an
        /// unsuccessful result with an empty account.
        /// </summary>
        public async Task<LoginRequestResult> loginRequest(string accessToken, AuthenticationProvider provider, string hostname, string accountId)
        {
            try
            {
                var credential = new GoogleCredential(null, accessToken, null, null, 0, null) { hostname = hostname };
                var account = await ManagerRegistry.Authentication.Authenticate(credential);
                return new LoginRequestResult { success = account != null, account = new WalletLabelAccount { account = account } };
            }
            catch (Exception ex)
            {
                MService.log("loginRequest " + provider + ": " + ex.Message);
                return new LoginRequestResult { success = false, account = new WalletLabelAccount() };
            }
        }
    }

    /// <summary>
    /// The debug log of the wallet sign-in calls.
    /// </summary>
    public static class MService
    {
        public static void log(string message)
        {
            System.Diagnostics.Debug.WriteLine("MService: " + message);
        }

        /// <summary>
        /// Logs which account a token is sent for and the header that goes with it (the token
        /// itself is not written).
        /// </summary>
        public static void logAPICredential(string accessToken, string header, string headerValue, com.cyrodor.wallet.internalCore.entity.Account account)
        {
            log(string.Format("credential for account {0} ({1} characters), {2}: {3}", account?.id, accessToken?.Length ?? 0, header, headerValue));
        }
    }

    public static class WalletLabelUtil
    {
        /// <summary>
        /// The host name for the X-Forwarded-Host header: the host of a URL, else the text as it is.
        /// </summary>
        public static string bydPassXForwardedHost(string hostname)
        {
            if (!string.IsNullOrEmpty(hostname) && Uri.TryCreate(hostname, UriKind.Absolute, out Uri uri))
            {
                return uri.Host;
            }
            return hostname;
        }
    }

    /// <summary>
    /// The animation of the sign-in page's icon.
    /// </summary>
    public class IconAnimator
    {
        /// <summary>
        /// The app icon of the given size on its background; the icon is given out to animate.
        /// </summary>
        public View BgIcon(double size, out View icon)
        {
            icon = ScreenIcon.Create(size);
            return new Xamarin.Forms.StackLayout
            {
                WidthRequest = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width,
                Opacity = 0,
                Children = { icon }
            };
        }
    }

    public class GradientService
    {
        public IconAnimator Animator { get; } = new IconAnimator();
    }

    public static class Gradients
    {
        public static readonly Easing EASE_IN_OUT = Easing.CubicInOut;
    }

    /// <summary>
    /// The app's modules by their interface: created once, on first use (the services the sign-in
    /// page resolves).
    /// </summary>
    public class ServiceFactory
    {
        private static readonly Dictionary<Type, Func<object>> iFactories = new Dictionary<Type, Func<object>>
        {
            { typeof(IUIConfiguration), () => new UIConfiguration() },
            { typeof(ICyroDorHostService), () => new CyroDorHostService() },
            { typeof(ILoginWithGoogleService), () => new LoginWithGoogleService() },
            { typeof(IAuthenticationV2Service), () => new AuthenticationV2Service() },
        };
        private static readonly Dictionary<Type, object> iModules = new Dictionary<Type, object>();
        private static readonly GradientService iGradients = new GradientService();

        public static ServiceFactory Instance { get; } = new ServiceFactory();

        public T Resolve<T>() where T : class
        {
            return Module<T>();
        }

        public static T Module<T>() where T : class
        {
            lock (iModules)
            {
                if (!iModules.TryGetValue(typeof(T), out object module))
                {
                    module = iFactories.TryGetValue(typeof(T), out Func<object> factory) ? factory() : DependencyService.Get<T>();
                    if (module != null)
                    {
                        iModules[typeof(T)] = module;
                    }
                }
                return (T)module;
            }
        }

        public static GradientService Gradients()
        {
            return iGradients;
        }
    }

    /// <summary>
    /// The older module loader: resolves through ServiceFactory.
    /// </summary>
    public class ModuleLoaderLegacy
    {
        public static ModuleLoaderLegacy Instance { get; } = new ModuleLoaderLegacy();

        public T RootResolve<T>() where T : class
        {
            return ServiceFactory.Module<T>();
        }
    }

    /// <summary>
    /// The app's services by their interface (the app's UI service): the one registered with
    /// Xamarin.Forms' DependencyService, else the app's own class that implements it, created once.
    /// </summary>
    public static class Container
    {
        private static readonly Dictionary<Type, object> iServices = new Dictionary<Type, object>();

        public static T Resolve<T>() where T : class
        {
            var registered = DependencyService.Get<T>();
            if (registered != null)
            {
                return registered;
            }
            lock (iServices)
            {
                if (!iServices.TryGetValue(typeof(T), out object service))
                {
                    var type = typeof(T).Assembly.GetTypes().FirstOrDefault(t => typeof(T).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
                    service = type == null ? null : Activator.CreateInstance(type);
                    iServices[typeof(T)] = service;
                }
                return (T)service;
            }
        }
    }

    /// <summary>
    /// The app icon of the sign-in pages and the app name under it.
    /// </summary>
    public static class ScreenIcon
    {
        public static View Create()
        {
            return Create(CyrodorServerConfig.Instance.CommonConstant.ScreenIconSize);
        }

        public static View Create(double size)
        {
            return new Xamarin.Forms.Image
            {
                Source = RES.IMG_CYRODOR_LOGO,
                WidthRequest = size,
                HeightRequest = size,
                HorizontalOptions = LayoutOptions.Center
            };
        }

        public static View CreateWalletLabelStack()
        {
            return new Xamarin.Forms.StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children =
                {
                    new Xamarin.Forms.Image { Source = RES.IMG_APP_LOGO, HeightRequest = 40, HorizontalOptions = LayoutOptions.Center }
                }
            };
        }
    }
}
