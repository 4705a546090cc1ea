/*
 * Notification filter built on the monitoring filter, with a sensor choice of either every sensor
 * in the org or a chosen list.
 */
namespace com.cyrodor.Access.Models
{
    public class FilterNotificationInfo : FilterMonitoringInfo
    {
        public FilterNotificationInfo()
        {
        }

        public enum FilterNotificationSensor
        {
            EVERY_SENSOR_IN_ORG,
            BY_A_LIST_OF_SENSORS
        }

        /// <summary>
        /// Hides the inherited SensorType. Code that holds a FilterMonitoringInfo reference still
        /// sees the base property.
        /// </summary>
        public FilterNotificationSensor SensorType { get; set; }
    }
}
