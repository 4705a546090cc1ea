/*
 * Chooses between BLE (0) and Beacon (1) as the distance method.
 */
namespace com.cyrodor.Access.Models
{
	public enum DistanceMethod
	{
		BLE,
		Beacon
	}
}
