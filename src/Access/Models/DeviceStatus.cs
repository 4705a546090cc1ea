/*
 * Two login states for a device, with LOGGED_IN as 0.
 */
namespace com.cyrodor.Access.Models
{
	public enum DeviceStatus
	{
		LOGGED_IN,
		LOGGED_OUT
	}
}
