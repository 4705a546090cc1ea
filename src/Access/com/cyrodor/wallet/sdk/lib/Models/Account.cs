/*
 * Account record with an identifier and a bypass flag, false by default.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class Account
    {
        public string Id { get; set; }
        public bool IsByPassActive { get; set; } = false;
    }
}
