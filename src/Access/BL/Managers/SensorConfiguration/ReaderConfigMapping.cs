namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// Ties a configuration tag to its property in the one-command payload and in the sensor model.
    /// </summary>
    public class ReaderConfigMapping
    {
        public CONFIGURATION_TAG ConfigurationTag { get; set; }
        public string ConfigurationPropertyName { get; set; }
        public string SensorPropertyName { get; set; }
    }
}
