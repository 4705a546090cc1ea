namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Field numbers of the reader configuration message (Cyrodor.ZalleRix.CardSimLib.Proto.Configuration)
    /// as a reader lists them in its ConfigSupportTags. TAG_WIFI_CONFIG is the wifiConfig field of
    /// the Wi-Fi application configuration.
    /// </summary>
    public enum TagCommand : uint
    {
        TAG_WIFI_CONFIG = 1,
        TAG_BEACON_WAKEUP_CONFIGURATION = 39,
        TAG_TRANSPORT_KEY = 42,
        TAG_LEASHING_V3 = 54,
        TAG_HELPER_LEASHING_CONFIG11 = 57,
        TAG_ACCESS_GRANT = 59,
        TAG_LEASHING_V3_CONTINUED_AUTHENTICATION = 60,
        TAG_UNIVERSAL_SENSOR = 65,
        TAG_CONFIG_TAMPER = 79
    }
}
