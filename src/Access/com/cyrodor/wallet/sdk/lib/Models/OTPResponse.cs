/*
 * OTP response pairing a code with a captcha key.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class OTPResponse
    {
        public string Code { get; set; }
        public long CaptchaKey { get; set; }
    }
}
