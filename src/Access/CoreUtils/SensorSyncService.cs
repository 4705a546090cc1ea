namespace com.cyrodor.Access.CoreUtils
{
    /// <summary>
    /// The sensor sync state a paging list reads: the serial number of the sensor being set up
    /// again after a factory reset.
    /// </summary>
    public class SensorSyncService
    {
        public string SerNoForFactoryReset { get; set; }
    }
}
