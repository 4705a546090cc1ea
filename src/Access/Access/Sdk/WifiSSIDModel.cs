namespace Access.Sdk
{
    /// <summary>
    /// A Wi-Fi network a reader found in its scan: the name and the signal strength.
    /// </summary>
    public class WifiSSIDModel
    {
        public string Ssid { get; set; }
        public int Rssi { get; set; }
    }

    /// <summary>
    /// Exchanges data with a reader under its AES key.
    /// </summary>
    public interface IPelririoAesExchanger
    {
    }
}
