/*
 * Geofence read from the server as either a circle, with center and radius, or a boundary polygon.
 * fieldMap names the plain properties, and parseCustom handles the type text and builds
 * BoundaryPoints from a JSON array of LAT/LNG objects.
 */
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
	public class GeoFencing : Base
	{
		public const string BOUNDARY_POINS_API = "BOUNDARY_POINS";

		public const string CENTER_POINT_API = "CENTER_POINT";

		public const string RADIUS_API = "RADIUS";

		public const string TYPE_API = "TYPE";

		public LatLng CenterPoint { get; set; }
		public IList<LatLng> BoundaryPoints { get; set; } = new List<LatLng>();

		public double Radius { get; set; }

		public GeoFencingType Type { get; set; }

		private const string TYPE_BOUNDARY = "BOUNDARY";
		private const string TYPE_CIRCLE = "RADIUS";

		protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
		{			
			var final = base.fieldMap();
			final[CENTER_POINT_API] = "CenterPoint";
			// Keyed by TYPE_CIRCLE, whose text is the same as RADIUS_API.
			final[TYPE_CIRCLE] = "Radius";
			final[TYPE_API] = "Type";
			final[BOUNDARY_POINS_API] = "BoundaryPoints";
			return final;
		}

		protected override bool parseCustom(string serverKey, JSONObject jObj)
		{
			if (System.String.Equals(serverKey, TYPE_API))
			{
				// Only the exact text "BOUNDARY" gives Boundary; any other value, including an
				// empty one, gives Circle.
				Type = System.String.Equals(jObj.GetString(TYPE_API), TYPE_BOUNDARY) ? GeoFencingType.Boundary : GeoFencingType.Circle;
				return true;
			}

			if (System.String.Equals(serverKey, BOUNDARY_POINS_API))
			{
				JSONArray JSONArray = jObj.GetJSONArray(BOUNDARY_POINS_API, null);
				// A missing or empty array leaves the earlier points in place; a non-empty one
				// replaces them all.
				if (JSONArray != null && JSONArray.Length() > 0)
				{
					int length = JSONArray.Length();
					BoundaryPoints.Clear();

					for (int i = 0; i < length; i++)
					{
						LatLng item = new LatLng();
						JSONObject jSONObject = JSONArray.GetJSONObject(i);
						item.Parse(jSONObject);
						BoundaryPoints.Add(item);
					}
				}
			}
			// Reached for the boundary key too, after the list is filled, so the base class
			// decides the returned value.
			return base.parseCustom(serverKey, jObj);
		}
	}
}
