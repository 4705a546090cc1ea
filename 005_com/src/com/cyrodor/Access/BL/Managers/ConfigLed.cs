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
        /// 016 ReaderService's name for NONE (its LED defaults).
        /// </summary>
        disable = NONE
    }
}
