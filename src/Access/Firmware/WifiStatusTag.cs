namespace Firmware
{
    /// <summary>
    /// The tags of the TLV items in a reader's Wi-Fi status, numbered in order from 1; the app
    /// ignores the last two (o, Q).
    /// </summary>
    public enum WifiStatusTag : byte
    {
        Ssid = 1,
        Band = 2,
        State = 3,
        AntennaType = 4,
        ErrorReason = 5,
        ServerConnState = 6,
        PollingType = 7,
        ChipInfo = 8,
        ConnectInfo = 9,
        InfoV2 = 10,
        o = 11,
        Q = 12
    }
}
