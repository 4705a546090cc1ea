namespace Firmware
{
    /// <summary>
    /// The tags of the TLV items in a reader's Wi-Fi status: SSID (k), band (L), state (l), antenna
    /// type (M), error reason (N), server connection state (n), polling type (O), chip information
    /// (P), connection information (p), information V2 (q), and two tags the app ignores (o, Q).
    /// Numbered in that order from 1.
    /// </summary>
    public enum O : byte
    {
        k = 1,
        L = 2,
        l = 3,
        M = 4,
        N = 5,
        n = 6,
        O = 7,
        P = 8,
        p = 9,
        q = 10,
        o = 11,
        Q = 12
    }
}
