/*
 * Adapts the native management (framing) service to the IAuthV2Management contract by turning each
 * callback-based Framing call into an awaitable Task. Every method passes a resume delegate from
 * TaskUtil into an SWDK callback, so the Task completes with the native result and error.
 * Overloads let callers address the exchanger either by uuid or by a mapped ManagementContextV2.
 */
using System.Threading.Tasks;
using Com.Cyrodor.Swdk.Authv2kit.Ble;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Utils;
using com.cyrodor.wallet.authV2.Droid.Services.Utils;

namespace com.cyrodor.wallet.authV2.Droid.Services.Implementations
{
    public class AuthV2ManagementDroid : IAuthV2Management
    {
        /// <summary>
        /// One native management service per instance, used by every method.
        /// </summary>
        readonly ManagementService _manageService = new ManagementService();

        #region =============IAuthV2 Methods ======
        public Task<ErrorDetailV2> initExchanger(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _manageService.FramingInitExchangerService(uuid, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        /// <summary>
        /// retry defaults to 4 and is passed to the native call as given, together with the mapped
        /// context; the uuid overload above passes no retry count.
        /// </summary>
        public Task<ErrorDetailV2> initExchanger(ManagementContextV2 managementContextV2, int retry = 4)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _manageService.FramingInitExchangerService(managementContextV2.map(), retry, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        public Task<ErrorDetailV2> startService(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _manageService.FramingStartService(uuid, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        public Task<byte[]> readCommandApdu(string uuid, int timeouts)
        {
            return TaskUtil.asAsync<byte[]>((resume) =>
            {
                // timeouts is multiplied by 1000 in int arithmetic before the native call, so 3
                // becomes 3000.
                _manageService.FramingReadCommandApdu(uuid, timeouts * 1000, new SwdkCallbackString((response, errorDetail) =>
                {
                    // The null-conditional leaves the result null when the native side returns no
                    // string, instead of calling toBytes on it.
                    resume(response?.toBytes(), errorDetail);
                }));
            });
        }

        public Task<ErrorDetailV2> stopService(string uuid)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _manageService.FramingStopService(uuid, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        public Task<ErrorDetailV2> sendResponseApdu(string uuid, byte[] responseAdpu)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _manageService.FramingSendResponseApdu(uuid, responseAdpu, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        /// <summary>
        /// There are two ways to send the init package: as a mapped context, or as a uuid with a
        /// raw byte package that is forwarded unchanged.
        /// </summary>
        public Task<ErrorDetailV2> sendInitPackage(ManagementContextV2 manageContext)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _manageService.FramingSendInitPackage(manageContext.map(), new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        public Task<ErrorDetailV2> sendInitPackage(string uuid, byte[] initPackage)
        {
            return TaskUtil.asAsyncOnlyError((resume) =>
            {
                _manageService.FramingSendInitPackage(uuid, initPackage, new SwdkErrorCallback((swdkErrorDetailV2) =>
                {
                    resume(swdkErrorDetailV2);
                }));
            });
        }

        /// <summary>
        /// Resolves with the long value that the native FramingGetLfDelay callback reports, paired
        /// with its error.
        /// </summary>
        public Task<long> getDelay()
        {
            return TaskUtil.asAsync<long>((resume) =>
            {
                _manageService.FramingGetLfDelay(new SwdkCallbackLong((result, errorDetail) =>
                {
                    resume(result, errorDetail);
                }));
            });
        }
        #endregion
    }
}
