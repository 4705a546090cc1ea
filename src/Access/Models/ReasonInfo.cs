/*
 * Four reason codes, numbered 0 to 3 in declaration order.
 */
namespace com.cyrodor.Access.Models
{
    public enum ReasonInfo
    {
        NOT_SUPPORT,
        OVER_LIMIT_DEVICE,
        USER_NOT_MATCHED,
        APPLE_ACCESS_LICENSE_AGREEMENT_INVALID
    }
}
