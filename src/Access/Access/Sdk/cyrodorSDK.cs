using System;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using Platform;

namespace Access.Sdk
{
    /// <summary>
    /// The SDK's own state: initialize points it at the credential manager's server and starts it,
    /// a session can start only after that, and no active user means signed out.
    /// </summary>
    internal static class cyrodorSDK
    {
        private static bool initialized;

        public static void initialize(string credentialManagerServiceUrl, string applicationUUID, string sdkUUID, string logLevelName, Action<string> completion)
        {
            if (!string.IsNullOrEmpty(credentialManagerServiceUrl))
            {
                Configuration.Get().ServerUrl = credentialManagerServiceUrl;
            }

            if (Enum.TryParse<Cyteno.Core.Services.LogLevel>(logLevelName, true, out var level))
            {
                Configuration.Get().LogLevel = (int)level;
            }

            initialized = true;
            completion?.Invoke(new DataBody { Data = (int)SWDKErrorCode.SUCCESS }.toJson());
        }

        public static void startSession(Action<string> completion)
        {
            var body = new DataBody();
            if (initialized)
            {
                body.Data = (int)SWDKErrorCode.SUCCESS;
            }
            else
            {
                body.Error = new ErrorDetail { Code = ((int)SWDKErrorCode.APP_NEEDS_TO_BE_INITIALIZED).ToString() };
            }

            completion?.Invoke(body.toJson());
        }

        public static bool isLogOut()
        {
            return ManagerRegistry.Users.GetActiveUser(false) == null;
        }

        public static string getUDID()
        {
            return Cyteno.Core.Services.Device.Info?.UDID;
        }

        public static void terminate()
        {
            initialized = false;
        }
    }
}
