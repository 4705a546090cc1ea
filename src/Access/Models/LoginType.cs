
/*
 * The ways a user logged in, with NotLogin meaning no login.
 */
namespace com.cyrodor.Access.Models
{
    public enum LoginType
    {
        Basic,
        Certificate,
        Google,
        Otp,
        OAuth,
        NotLogin
    }
}
