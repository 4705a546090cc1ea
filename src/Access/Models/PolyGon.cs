/*
 * Polygon area built from LatLng corners that tests whether a point is inside, comparing x with
 * Lat and y with Lng.
 */
using com.cyrodor.Access.Geometry;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
  public class PolyGon : IShape
  {
    public IList<LatLng> Points { get; set; }

    public PolyGon() { }

    /// <summary>
    /// Copies the caller's points into a new list, so later changes to that list do not reach this
    /// polygon; the parameterless constructor leaves Points null, so Add needs Points set first.
    /// </summary>
    public PolyGon(IList<LatLng> points)
    {
      Points = new List<LatLng>();
      foreach(var p in points)
      {
        Points.Add(p);
      }
    }

    public void Add(LatLng p)
    {
      Points.Add(p);
    }

    public int Count()
    {
      return Points.Count;
    }

    /// <summary>
    /// Is in polygon
    /// </summary>
    public bool FindPoint(double x, double y, double accuracy)
    {
      // Find by Ray-casting
      int i, j = Count() - 1;
      // Ray casting: each edge that the line at y crosses at a Lat below x flips this flag, so an
      // odd count means inside. A polygon with no points skips the loop and gives false.
      bool oddNodes = false;
      for (i = 0; i < Count(); i++)
      {
        if ((Points[i].Lng < y && Points[j].Lng >= y)
            || (Points[j].Lng < y && Points[i].Lng >= y))
        {
          if (Points[i].Lat + ((y - Points[i].Lng) / (Points[j].Lng - Points[i].Lng)) * (Points[j].Lat - Points[i].Lat) < x)
          {
            oddNodes = !oddNodes;
          }
        }

        // Check edge
        if (GeoMath.GetShortestDistance(x, y, Points[i].Lat, Points[i].Lng, Points[j].Lat, Points[j].Lng) < accuracy)
        {
          // A point within accuracy of any edge counts as outside, even when it lies inside.
          return false;
        }
        j = i;
      }
      return oddNodes;
    }
  }
}
