namespace Cyrodor.ZalleRix
{
    /// <summary>
    /// The Wi-Fi link state a reader reports, one byte of its Wi-Fi status.
    /// </summary>
    public enum WIFI_STATE
    {
        UNKNOW = 0xFF,
        DISCONNECTED = 0,
        RECONNECTING = 1
    }

    /// <summary>
    /// The antenna a reader's Wi-Fi uses, one byte of its Wi-Fi status.
    /// </summary>
    public enum WIFI_ANTENNA_TYPE
    {
        UNKNOWN = 0xFF
    }

    /// <summary>
    /// Why the Wi-Fi of a reader with an Esp chip disconnected; NONE (0) means no reason was
    /// reported.
    /// </summary>
    public enum WIFI_ERROR_REASON
    {
        NONE = 0
    }

    /// <summary>
    /// Why the Wi-Fi of a reader with a Cypress chip disconnected.
    /// </summary>
    public enum CYPRESS_WIFI_ERROR_REASON
    {
        NONE = 0
    }

    /// <summary>
    /// The state of a reader's connection to the server, one byte of its Wi-Fi status.
    /// </summary>
    public enum SERVER_CONN_STATE
    {
        UNKNOWN = 0xFF
    }

    /// <summary>
    /// How a reader polls the server, one byte of its Wi-Fi status.
    /// </summary>
    public enum SERVER_POLLING_TYPE
    {
        UNKNOWN = 0xFF
    }
}
