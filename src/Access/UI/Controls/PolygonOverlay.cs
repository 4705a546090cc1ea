/*
 * Describes a map polygon as an ordered array of points plus an Id from MapObject; the constructor
 * keeps the given array itself, not a copy. Test returns a sample six-point polygon.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class PolygonOverlay: MapObject
    {
        public Point[] Points { get; set; }

        public PolygonOverlay(Point[] points)
        {
            Points = points;
        }

        public static PolygonOverlay Test()
        {
            Point p1 = new Point(10.744527, 106.614962);
            Point p2 = new Point(10.744342, 106.614959);
            Point p3 = new Point(10.744315, 106.614772);
            Point p4 = new Point(10.744403, 106.614682);
            Point p5 = new Point(10.744501, 106.614715);
            Point p6 = new Point(10.744552, 106.614842);

            return new PolygonOverlay(new Point[] { p1, p2, p3, p4, p5, p6 });
        }
    }
}
