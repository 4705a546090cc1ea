/*
 * Sensor change kinds: Update is 0 and Offline is 1.
 */
namespace com.cyrodor.Access.Models
{
    public enum SensorChangeStatus
    {
        Update,
        Offline
    }
}
