/*
 * Circular area that tests whether a point lies inside it, kept as a center LatLng and a radius,
 * with the distance taken from GeoMath.
 */
using com.cyrodor.Access.Geometry;

namespace com.cyrodor.Access.Models
{
  public class Circle : IShape
  {
    public LatLng Center { get; set; }

    public double Radius { get; set; }

    public Circle() { }

    public Circle(double x, double y, double radius)
    {
      Center = new LatLng(x, y);
      Radius = radius;
    }

    /// <summary>
    /// A point is inside only when its distance plus accuracy is strictly less than Radius: with
    /// Radius 100 and accuracy 10, a distance of 95 gives 105, so the result is false.
    /// </summary>
    public bool FindPoint(double x, double y, double accuracy)
    {
      bool isInCircle = false;
      // Check distance
      if (GeoMath.GetShortestDistance(x, y, Center.Lat, Center.Lng) + accuracy < Radius)
      {
        isInCircle = true;
      }
      return isInCircle;
    }
  }
}
