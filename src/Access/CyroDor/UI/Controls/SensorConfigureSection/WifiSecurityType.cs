namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The Wi-Fi security a reader is set to, as Reader.WifiType holds it (used by WifiSection,
    /// whose type picker offers 0 personal, 1 enterprise and 2 none).
    /// </summary>
    public enum WifiSecurityType
    {
        Personal = 0,
        Enterprise = 1,
        Open = 2
    }
}
