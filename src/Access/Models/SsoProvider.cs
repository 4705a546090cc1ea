/*
 * Single sign-on providers with fixed numbers, with NONE at 0.
 */
namespace com.cyrodor.Access.Models
{
    public enum SsoProvider
    {
        NONE = 0,
        GOOGLE = 1,
        GENERIC = 2,
        SAML = 3
    }
}
