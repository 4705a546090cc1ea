/*
 * Tag numbers 0 to 3 for the user id, current time, expiry time and PIN.
 */
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public enum RelayAuthenticationTag
    {
        TAG_USER_ID = 0,
        TAG_CURRENT_TIME = 1,
        TAG_EXPIRE_TIME = 2,
        TAG_USER_PIN = 3
    }

}
