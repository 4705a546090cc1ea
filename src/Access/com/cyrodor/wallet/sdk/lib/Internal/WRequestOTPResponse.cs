using com.cyrodor.wallet.sdk.lib.Models;

namespace com.cyrodor.wallet.sdk.lib.Internal
{
    /// <summary>
    /// The answer to a one-time code request: no captcha when the code was sent, else the
    /// captcha the user must solve before the request is made again.
    /// </summary>
    public class WRequestOTPResponse
    {
        public Captcha captcha { get; set; }
    }
}
