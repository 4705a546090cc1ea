/*
 * Exposes the SDK version and logging setup to shared code, turning the config service's error
 * callbacks into awaitable Tasks of ErrorDetailV2 that are null on success.
 */
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Com.Cyrodor.Swdk.Authv2kit.Config;
using System;
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.Utils;

namespace com.cyrodor.wallet.authV2.Droid.Services.Implementations
{
    public class AuthV2ConfigDroid : IAuthV2Config
    {
        private const string TAG = "AuthV2ConfigDroid";

        private readonly ConfigService configService = new ConfigService();

        public string getVersion()
        {
            return configService.Version;
        }

        public void setBleOverDESFire(bool enabled)
        {
        }

        public Task<ErrorDetailV2> initLogger(bool forceSet, bool enableDebug, string logLevelName, Action<string> onLogger)
        {
            // Two callbacks are passed: the string callback feeds log output to onLogger, while
            // only the error callback completes the returned Task.
            return TaskUtil.asAsyncOnlyError(resume =>
                configService.InitLogger(forceSet, enableDebug, logLevelName,
                new SwdkCallbackString(
                    (response, errorDetail) =>
                    {
                        // On an error onLogger is still called, with an empty string in place of
                        // the null that SwdkCallbackString passes as the value.
                        if (errorDetail != null)
                        {
                            onLogger(String.Empty);
                            return;
                        }

                        onLogger(response);
                    }),
                new SwdkErrorCallback(swdkErrorDetailV2 => resume(swdkErrorDetailV2))));
        }

        public Task<ErrorDetailV2> enableDebugLog(bool enabled, string logLevelName)
        {
            // As in initLogger, the Task completes with null when the service reports success.
            return TaskUtil.asAsyncOnlyError(resume =>
                configService.EnableDebugLog(enabled, logLevelName,
                new SwdkErrorCallback(swdkErrorDetailV2 => resume(swdkErrorDetailV2))));
        }
    }
}
