/*
 * The ways reader state is polled: three API variants or MQTT.
 */
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public enum ReaderPollingType
    {
        POLLING_API,
        POLLING_API_V2,
        POLLING_API_DEFAULT,
        POLLING_MQTT
    }
}
