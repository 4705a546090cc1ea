/*
 * Four license states; APPROVE is first, so it is the default value 0.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public enum LicenseStatus
    {
        APPROVE,
        PENDING,
        DECLINE,
        UNKNOW
    }
}
