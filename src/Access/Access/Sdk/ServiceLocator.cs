/*
 * Resolves service interfaces to singleton implementations by comparing the requested type against
 * a fixed chain of checks, each returning an instance() result. The access-control service is the
 * exception: it is cached in a static field, filled lazily on first request or set through
 * setDefaultInstance to a configuration-default implementation. Any type not in the chain throws.
 */
using AccessControl;
using Access.StringResources;
using com.cyrodor.wallet.core.Services.Implementations;
using com.cyrodor.wallet.core.Services.Implementations.Defaults;

namespace Access.Sdk
{
    public class ServiceLocator
    {
        /// <summary>
        /// Starts null. get only fills it while it is null; setDefaultInstance can overwrite it at
        /// any time.
        /// </summary>
        private static IAccessControlService accessControlService;

        public static void setDefaultInstance()
        {
            setInstance(new ConfigurationDefaultImpl());
        }

        /// <summary>
        /// The checks use exact type equality, so requesting a derived or unlisted interface falls
        /// through to the exception even if a listed implementation would fit.
        /// </summary>
        public static T get< T >() where T : ISessionService
        {
            var type = typeof(T);
            if (type == typeof(IWalletSdkService))
            {
                // Casting through object lets the concrete instance become the generic T. A
                // mismatched implementation would fail only at runtime with InvalidCastException.
                return (T)(object)WalletFacade.instance();
            }

            if (type == typeof(IAccountService))
            {
                return (T)(object)AccountClient.instance();
            }

            if (type == typeof(IBuildingAccessService))
            {
                return (T)(object)CredentialService.instance();
            }

            if (type == typeof(IOrganizationService))
            {
                return (T)(object)OrganizationService.instance();
            }

            if (type == typeof(IIdentityStore))
            {
                return (T)(object)DatabaseImpl.instance();
            }

            if (type == typeof(IUserService))
            {
                return (T)(object)UserRepository.instance();
            }

            if (type == typeof(IAccessControlService))
            {
                // If setDefaultInstance ran earlier, its configuration default is kept instead of
                // AccessControlService.instance().
                if (accessControlService == null)
                {
                    setInstance(AccessControlService.instance());
                }

                return (T)(object)accessControlService;
            }

            if (type == typeof(IPasscodeService))
            {
                return (T)(object)PasscodeService.instance();
            }

            if (type == typeof(IDeviceCapability))
            {
                return (T)(object)BiometricAuthService.instance();
            }

            if (type == typeof(IAccessReportService))
            {
                return (T)(object)AccessReportService.instance();
            }

            if (type == typeof(IAuthEventService))
            {
                return (T)(object)AuthenticationEventService.instance();
            }

            if (type == typeof(IScanningService))
            {
                return (T)(object)CredentialService2.instance();
            }

            if (type == typeof(IBleService))
            {
                return (T)(object)BleStateService.instance();
            }

            if (type == typeof(IReaderService))
            {
                return (T)(object)ReaderService.instance();
            }

            if (type == typeof(ICardFormatService))
            {
                return (T)(object)AccessService.instance();
            }

            if (type == typeof(ICardSystemService))
            {
                return (T)(object)DefaultCredentialService.instance();
            }

            // Unlisted types throw a plain Exception with a string-table message rather than
            // returning null.
            throw new System.Exception(LazyStringTable.Text00());
        }

        private static void setInstance(IAccessControlService value)
        {
            accessControlService = value;
        }
    }
}
