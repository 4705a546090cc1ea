/*
 * Two string constants; NO_SUPPORT is the hex text of ResponseCode.NO_SUPPORT (0x6D00).
 */
namespace com.cyrodor.Access.Models
{
    public struct IgnoreCode
    {
        public const string NO_SUPPORT = "6D00";
        public const string ALL = "ALL";
    }

}
