/*
 * Latitude and longitude pair that the base class reads from and writes to JSON under the LAT and
 * LNG keys; GeoFencing, Circle and PolyGon use it as a point.
 */
namespace com.cyrodor.Access.Models
{
  public class LatLng : Base
  {
    public const string LAT_API = "LAT";

    public const string LNG_API = "LNG";

    public double Lat { get; set; }

    public double Lng { get; set; }

    public LatLng() { }

    public LatLng(double lat, double lng)
    {
      Lat = lat;
      Lng = lng;
    }

    protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
    {
      var final = base.fieldMap();
      final[LAT_API] = "Lat";
      final[LNG_API] = "Lng";
      return final;
    }
  }
}
