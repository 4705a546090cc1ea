/*
 * MQTT link state: CONNECT is 0 and DISCONNECT is 1.
 */
namespace com.cyrodor.Access.Models
{
	public enum MqttConnectionStatus
	{
		CONNECT,
		DISCONNECT
	}
}
