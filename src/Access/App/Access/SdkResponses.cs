namespace App.Access
{
    public static class SdkResponses
    {
        public const string exceptionKey = "SDK_EXCEPTION";
        private const string resultKey = "SDK_RESULT";
        private const string okValue = "ok";
        private static IExceptionMatcher responseSink;

        private static void Log(string tag, string message)
        {
            AccessHelpers.LogDebug(tag, message);
        }

        /// <summary>
        /// Builds a JSON body that carries only the error code, with no data.
        /// </summary>
        public static string ErrorJson(string code)
        {
            var error = new com.cyrodor.wallet.sdk.lib.Models.ErrorDetail
            {
                Code = code
            };
            var response = new com.cyrodor.wallet.sdk.lib.Models.DataBody
            {
                Error = error
            };
            return response.toJson();
        }

        public static void SetResponseSink(IExceptionMatcher sink)
        {
            responseSink = sink;
        }

        /// <summary>
        /// Wraps data in a JSON body for the callback. Logging runs even when callback is null, and
        /// a null data value is logged as empty.
        /// </summary>
        public static void SendResult(object data, System.Action<string> callback, string tag = "SDK_RESULT", bool log = true)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            if (log)
            {
                Log(tag, methodName + Resources.StringTable.GetString26() + data?.ToString());
            }
            if (callback != null)
            {
                var response = new com.cyrodor.wallet.sdk.lib.Models.DataBody
                {
                    Data = data
                };
                callback(response.toJson());
            }
        }

        /// <summary>
        /// Always logs the code. The JSON is built even when there is no callback to receive it.
        /// </summary>
        public static void SendError(string code, System.Action<string> callback = null, string tag = "SDK_EXCEPTION")
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            Log(tag, methodName + Resources.StringTable.GetString27() + code);
            string errorString = ErrorJson(code);
            if (callback != null)
            {
                callback(errorString);
            }
        }
    }
}
