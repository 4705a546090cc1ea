using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The services the pages ask for by type; Resolve gives null for a type not listed.
    /// </summary>
    public static class PageServices
    {
        private static readonly IDictionary<Type, object> sServices = new Dictionary<Type, object>
        {
            { typeof(ITwoFaService), new TwoFaService() },
            { typeof(ILogService), new LogService() },
            { typeof(com.cyrodor.Access.Helper.ReaderLocalService), new com.cyrodor.Access.Helper.ReaderLocalService() }
        };

        public static T Resolve<T>(Page page) where T : class
        {
            object service;
            return sServices.TryGetValue(typeof(T), out service) ? service as T : null;
        }
    }

    /// <summary>
    /// The two-factor calls of the sign-in pages.
    /// </summary>
    public interface ITwoFaService
    {
        /// <summary>
        /// Asks the server to send the account a one-time code for these organisations.
        /// </summary>
        Task<bool> requestOtpFor2FA(long accountId, IList<long> organizationIds);
    }

    /// <summary>
    /// The app's log settings as the sign-in pages change them.
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// Logs from this level on (a remembered session's level is restored at sign-in).
        /// </summary>
        Task enableDebugLog(LogLevel logLevel);
    }

    class TwoFaService : ITwoFaService
    {
        public Task<bool> requestOtpFor2FA(long accountId, IList<long> organizationIds)
        {
            return global::App.Auth.ClientRegistry.GetOrRegisterMain().GetProfileStore().requestOtpFor2FA(accountId, organizationIds);
        }
    }

    class LogService : ILogService
    {
        public Task enableDebugLog(LogLevel logLevel)
        {
            return ((App)Application.Current).EnableDebugLog(logLevel);
        }
    }
}
