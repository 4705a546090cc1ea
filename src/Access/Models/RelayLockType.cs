/*
 * Relay lock modes with explicit numbers 0 to 7, so reordering the names keeps their values.
 */
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public enum RelayLockType
    {
        Relay_1s = 0,
        Relay_3s = 1,
        Relay_Toggle = 2,
        None = 3,
        NOT_SUPPORTED = 4,
        HOLD_CONTACT = 5,
        MOMENTARY = 6,
        NO_OUTPUT = 7
    }
}
