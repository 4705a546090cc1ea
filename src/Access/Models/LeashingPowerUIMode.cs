namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The leashing (hands-free) BLE power level the user picks; LeashingPower maps it to and from
    /// the server values ULTRA_LOW, LOW, MEDIUM and HIGH.
    /// </summary>
    public enum LeashingPowerUIMode
    {
        ULTRA_LOW,
        LOW,
        MEDIUM,
        HIGH
    }
}
