namespace Accounts
{
    /// <summary>
    /// The resource API's paths. GetAPIPath fills a path template with its arguments in order.
    /// </summary>
    public class Console
    {
        public const string API_GET_ACCOUNT_TOKEN = "accounts/{0}/token";
        public const string API_GET_USER_ACCOUNT_TOKEN = "accounts/{1}/users/{0}/token";

        private static readonly Console sInstance = new Console();

        public static Console GetInstance()
        {
            return sInstance;
        }

        public string GetAPIPath(string template, params string[] args)
        {
            return string.Format(template, args);
        }
    }
}
