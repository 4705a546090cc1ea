/*
 * Wi-Fi security types; NONE is 2, so the default value 0 is WPA2_PERSONAL.
 */
namespace com.cyrodor.Access.Models
{
    public enum WifiType
    {
        NONE = 2,
        WPA2_PERSONAL = 0,
        WPA2_ENTERPRISE = 1
    }

}
