/*
 * Captcha data: image and voice as Base64 text, a code and numeric key.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class Captcha
    {
        public string Base64Image { get; set; }
        public string Code { get; set; }
        public long Key { get; set; }
        public string Base64Voice { get; set; }
    }
}
