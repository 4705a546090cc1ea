/*
 * The shape of a geofence: a boundary outline or a circle.
 */
namespace com.cyrodor.Access.Models
{
	public enum GeoFencingType
	{
        Boundary,
        Circle
	}
}
