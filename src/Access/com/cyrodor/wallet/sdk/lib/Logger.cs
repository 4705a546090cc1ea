namespace com.cyrodor.wallet.sdk.lib
{
    /// <summary>
    /// The SDK's debug log, written through the app's log.
    /// </summary>
    public class Logger
    {
        public void d(string tag, string message)
        {
            Cyteno.Core.Services.Log.Debug(tag, message);
        }

        public static void printDebugMessages(string message)
        {
            Cyteno.Core.Services.Log.Debug(nameof(Logger), message);
        }
    }
}
