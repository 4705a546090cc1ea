namespace App.Logging
{
    /// <summary>
    /// The service behind AccessService: sign-out requests and the credential check go to
    /// UserSignoutService; the reads of the native SDK's state, which this build does not hold,
    /// report FAIL.
    /// </summary>
    public class AccessServiceImpl
    {
        private static AccessServiceImpl instance;

        public static AccessServiceImpl GetInstance()
        {
            if (instance == null)
                instance = new AccessServiceImpl();
            return instance;
        }

        public void SendRequest(string username, string password, string token, string reason, System.Action<string> callback)
        {
            UserSignoutService.GetInstance().RequestSignOut(username, password, token, reason, callback);
        }

        public void ReadFlag(System.Action<string> callback)
        {
            global::App.Access.SdkResponses.SendError(global::App.Access.ErrorCodeExtensions.ToCodeString(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.FAIL), callback);
        }

        public bool IsConnected()
        {
            return UserSignoutService.GetInstance().HasValidCredential();
        }

        public void ReadLatest(System.Action<string> callback)
        {
            global::App.Access.SdkResponses.SendError(global::App.Access.ErrorCodeExtensions.ToCodeString(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.FAIL), callback);
        }

        public string ReadDefault()
        {
            return null;
        }

        public void Reset()
        {
        }
    }
}
