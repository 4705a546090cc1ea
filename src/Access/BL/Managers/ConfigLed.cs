namespace com.cyrodor.Access.BL.Managers
{
    public enum ConfigLed
    {
        /// <summary>
        /// NONE (zero) differs from OFF, which is a real LED value.
        /// </summary>
        NONE,
        OFF,
        RED,
        GREEN,
        BLUE,
        DEFAULT,
        /// <summary>
        /// ReaderService's name for NONE (its LED defaults).
        /// </summary>
        disable = NONE,
        /// <summary>
        /// The names the reader service pages use: Off (= OFF) and KeepCurrent (= NONE: the LED
        /// stays as it is), and the power / connected LED modes the LED page returns.
        /// </summary>
        Off = OFF,
        KeepCurrent = NONE,
        PowerOn = 6,
        PowerSolid = 7,
        PowerBlink = 8,
        PowerOnSolid = 9,
        PowerOnBlink = 10,
        PowerBlinkOnSolid = 11,
        PowerSolidOnSolid = 12
    }
}
