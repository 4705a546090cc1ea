namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// Values shared by the reader configuration.
    /// </summary>
    public static class SensorConfiguration
    {
        /// <summary>
        /// The identifier the reader engine reports for the help sensor, whose silent-mode changes
        /// are kept on the phone and not sent to the server (ReaderManager.UpdateSilentMode). The
        /// engine names a reader by parseUuid of its address; no value for the help sensor stands
        /// anywhere in the code, so it is the blank one, the UUID of the address 00:00:00:00:00:00.
        /// </summary>
        public const string HELP_SENSOR_SERIAL = "00000000-0000-0000-0000-000000000000";
    }
}
