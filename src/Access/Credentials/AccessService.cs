namespace Credentials
{
    /// <summary>
    /// Stand-in for the native SDK's card-data service (not rebuilt): it turns a card format, a
    /// facility and a card number into a credential's card data and Wiegand bits. The native SDK is
    /// not in this build and no file here describes a card format's layout, so every request fails
    /// and the credential that asked for it is not stored.
    /// </summary>
    public class AccessService
    {
        private static AccessService instance;

        public static AccessService GetInstance()
        {
            if (instance == null)
            {
                instance = new AccessService();
            }
            return instance;
        }

        public System.Threading.Tasks.Task<com.cyrodor.wallet.sdk.lib.Models.DataBody> SendRequestAsync(long cardFormatId, string facility, long cardNumber, long extra = 0)
        {
            throw new System.NotSupportedException("the native card-data service is not in this build");
        }
    }
}
