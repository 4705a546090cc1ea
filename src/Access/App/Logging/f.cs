namespace App.Logging
{
    /// <summary>
    /// The service behind AccessService: sign-out requests and the credential check go to
    /// UserSignoutService; the reads of the native SDK's state, which this build does not hold,
    /// report FAIL.
    /// </summary>
    public class f
    {
        private static f instance;

        public static f a()
        {
            if (instance == null)
                instance = new f();
            return instance;
        }

        public void a(string username, string password, string token, string reason, System.Action<string> callback)
        {
            UserSignoutService.ReadFlag().RequestSignOut(username, password, token, reason, callback);
        }

        public void A(System.Action<string> callback)
        {
            global::App.Access.SdkResponses.SendError(global::App.Access.ErrorCodeExtensions.ToCodeString(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.FAIL), callback);
        }

        public bool B()
        {
            return UserSignoutService.ReadFlag().HasValidCredential();
        }

        public void a(System.Action<string> callback)
        {
            global::App.Access.SdkResponses.SendError(global::App.Access.ErrorCodeExtensions.ToCodeString(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.FAIL), callback);
        }

        public string b()
        {
            return null;
        }

        public void C()
        {
        }
    }
}
