/*
 * Holds the SDK version string.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class SdkInfo
    {
        public string Version { get; set; }
    }
}
