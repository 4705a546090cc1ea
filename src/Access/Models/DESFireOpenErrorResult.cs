/*
 * Holds two string constants that name error status codes.
 */
namespace com.cyrodor.Access.Models
{
    public class DESFireOpenErrorResult
    {
        public const string APP_ID_NOT_FOUND = "91a0";
        public const string AUTHENTICATE_FAILED = "91ae";

    }
}
